#!/usr/bin/env bash
# Installs what is missing (Debian: Mono, Xvfb, SQLite; NuGet restore), builds everything and runs the tests.
set -euo pipefail
cd "$(dirname "$0")"
export DEBIAN_FRONTEND=noninteractive DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1 MONO_IOMAP=all
missing=""
for p in mono-complete xvfb xauth sqlite3; do dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"; done
if [ -n "$missing" ]; then
  apt-get update -qq
  apt-get install -y -qq $missing >/dev/null
fi

# The tests project builds the add-in and the stand-ins it references.
projects="tests/PriraRix.Tests.csproj"
for p in $projects; do dotnet build "$p" -nologo -v q -clp:ErrorsOnly; done

tests=$(ls bin/*.Tests.dll 2>/dev/null || true)
if [ -z "$tests" ]; then
  echo "No test assembly builds yet."
  echo "0 passed, 0 failed"
  exit 0
fi
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
set +e
rm -f bin/test-results.xml
xvfb-run -a mono "$runner" $tests -noshadow -xml bin/test-results.xml | tee bin/test-output.txt
status=${PIPESTATUS[0]}
set -e
python3 - <<'PY'
import xml.etree.ElementTree as ET
root = ET.parse("bin/test-results.xml").getroot()
passed = sum(int(a.get("passed", 0)) for a in root.iter("assembly"))
failed = sum(int(a.get("failed", 0)) + int(a.get("errors", 0) or 0) for a in root.iter("assembly"))
print(f"{passed} passed, {failed} failed")
PY
exit $status
