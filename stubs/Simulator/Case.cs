// Stand-in for the simulator's case file and its engine. A case is a plain text file, one item a
// line, fields separated by '|', '#' starting a comment:
//   Block|path|type            Stream|path            (a block's path names its hierarchy: H1.B2)
//   Variable|path|value|units|physical quantity|spec|lower|upper|description|type|valid values(;)
//   Units|from|to|factor|offset                        (to = from * factor + offset)
//   Equation|path|expression                           ([path] stands for a variable's value)
//   Port|block|port|label|min|max|legend|value type|units|variable path
//   Database|Profile/Tariff/Demand/Interface|file|scripts(;) run when the file does not exist
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace SimulatorStandIn
{
    internal class Conversion
    {
        public string From, To;
        public double Factor, Offset;
    }

    internal class Port
    {
        public string Block, Name, Label, Legend, ValueType, Units, VariablePath;
        public double Min, Max;
    }

    public class Case
    {
        internal readonly Dictionary<string, Node> Nodes = new Dictionary<string, Node>(StringComparer.OrdinalIgnoreCase);
        internal readonly Dictionary<string, Variable> Variables = new Dictionary<string, Variable>(StringComparer.OrdinalIgnoreCase);
        internal readonly List<Conversion> Conversions = new List<Conversion>();
        internal readonly List<KeyValuePair<string, string>> Equations = new List<KeyValuePair<string, string>>();
        internal readonly List<Port> Ports = new List<Port>();
        internal readonly Dictionary<string, string> Databases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        internal readonly List<string> Messages = new List<string>();
        internal readonly Node Flowsheet;
        internal readonly Node Global;

        internal Case(string file)
        {
            Flowsheet = new Node(this, "", "Flowsheet", "Flowsheet");
            Global = new Node(this, "Global", "Global", "Global") { Parent = Flowsheet };
            Nodes["Global"] = Global;
            var folder = Path.GetDirectoryName(Path.GetFullPath(file));
            foreach (var raw in File.ReadAllLines(file))
            {
                var line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                var f = line.Split('|');
                switch (f[0])
                {
                    case "Block":
                    case "Stream":
                        var node = new Node(this, f[1], f.Length > 2 ? f[2] : f[0], f[0]);
                        node.Parent = OwnerOf(f[1]);
                        Nodes[f[1]] = node;
                        break;
                    case "Variable":
                        AddVariable(f[1], f[2], f[3], f[4], f[5], Number(f[6]), Number(f[7]), f[8], f[9], f.Length > 10 && f[10].Length > 0 ? f[10].Split(';') : null);
                        break;
                    case "Units":
                        Conversions.Add(new Conversion { From = f[1], To = f[2], Factor = Number(f[3]).Value, Offset = Number(f[4]) ?? 0 });
                        break;
                    case "Equation":
                        Equations.Add(new KeyValuePair<string, string>(f[1], f[2]));
                        break;
                    case "Port":
                        Ports.Add(new Port { Block = f[1], Name = f[2], Label = f[3], Min = Number(f[4]).Value, Max = Number(f[5]).Value, Legend = f[6], ValueType = f[7], Units = f[8], VariablePath = f[9] });
                        break;
                    case "Database":
                        Databases[f[1]] = CreateDatabase(Path.Combine(folder, f[2]), f[3].Split(';').Select(s => Locate(folder, s)));
                        break;
                    default:
                        throw new FormatException("Unknown case line: " + line);
                }
            }
            Changed = false;
        }

        private static double? Number(string s) => string.IsNullOrWhiteSpace(s) ? (double?)null : double.Parse(s, CultureInfo.InvariantCulture);

        private Node OwnerOf(string path)
        {
            var i = LastDot(path);
            while (i > 0)
            {
                if (Nodes.TryGetValue(path.Substring(0, i), out var node)) return node;
                i = LastDot(path.Substring(0, i));
            }
            return Flowsheet;
        }

        /// <summary>
        /// The last dot outside parentheses, so B1.BVvalue("BV1.a") splits after B1.
        /// </summary>
        private static int LastDot(string path)
        {
            int depth = 0;
            for (int i = path.Length - 1; i >= 0; i--)
            {
                if (path[i] == ')') depth++;
                else if (path[i] == '(') depth--;
                else if (path[i] == '.' && depth == 0) return i;
            }
            return -1;
        }

        internal Variable AddVariable(string path, string value, string units, string quantity, string spec, double? lower, double? upper, string description, string type, string[] valid)
        {
            var variable = new Variable(this, path)
            {
                Units = units, PhysicalQuantity = quantity, Spec = spec, LowerBound = lower, UpperBound = upper,
                Description = description, TypeName = type, Valid = valid, Parent = OwnerOf(path)
            };
            variable.SetRaw(value);
            Variables[path] = variable;
            return variable;
        }

        internal void Log(string message) => Messages.Add(message);

        /// <summary>Set when a value changes; cleared when the case is saved.</summary>
        internal bool Changed;

        /// <summary>
        /// Writes the case back with each variable's current value, and the variables added since
        /// it was read.
        /// </summary>
        internal void Save(string file)
        {
            var written = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            var lines = File.ReadAllLines(file).Select(line =>
            {
                var f = line.Split('|');
                if (f[0] != "Variable" || !Variables.TryGetValue(f[1], out var variable)) return line;
                written.Add(f[1]);
                f[2] = Text(variable.Stored);
                return string.Join("|", f);
            }).ToList();
            lines.AddRange(Variables.Values.Where(v => !written.Contains(v.GetPath)).Select(v => string.Join("|", "Variable", v.GetPath, Text(v.Stored), v.Units, v.PhysicalQuantity, v.Spec,
                Text(v.LowerBound), Text(v.UpperBound), v.Description, v.TypeName, v.Valid == null ? "" : string.Join(";", v.Valid))));
            File.WriteAllLines(file, lines);
            Changed = false;
        }

        private static string Text(object value) => value is ValueList list ? string.Join(";", Enumerable.Range(1, list.Count).Select(i => list[i])) : Convert.ToString(value, CultureInfo.InvariantCulture);

        internal object ConvertUnits(object value, string from, string to)
        {
            // Only the linear conversions given by Units lines are known here, tried as written
            // and then inverted. A pair with no line throws ArgumentException, and values that are
            // not doubles pass through unchanged.
            if (!(value is double d) || string.Equals(from, to, StringComparison.OrdinalIgnoreCase) || string.IsNullOrEmpty(from) || string.IsNullOrEmpty(to)) return value;
            var direct = Conversions.FirstOrDefault(c => c.From.Equals(from, StringComparison.OrdinalIgnoreCase) && c.To.Equals(to, StringComparison.OrdinalIgnoreCase));
            if (direct != null) return d * direct.Factor + direct.Offset;
            var inverse = Conversions.FirstOrDefault(c => c.To.Equals(from, StringComparison.OrdinalIgnoreCase) && c.From.Equals(to, StringComparison.OrdinalIgnoreCase));
            if (inverse != null) return (d - inverse.Offset) / inverse.Factor;
            throw new ArgumentException($"Cannot convert {from} to {to}");
        }

        /// <summary>
        /// Evaluates the equations in order; false, with the error, when one has no finite value.
        /// </summary>
        internal bool Solve(out string error)
        {
            error = null;
            // Each equation is evaluated once, in the order of the case file. DataTable.Compute
            // runs on its text after each [path] is replaced by that variable's stored value. An
            // equation therefore sees only the results of equations listed above it, and no
            // simultaneous solution is sought.
            foreach (var equation in Equations)
            {
                var expression = Regex.Replace(equation.Value, @"\[([^\]]+)\]", m =>
                    Convert.ToString(Variables[m.Groups[1].Value].Stored ?? double.NaN, CultureInfo.InvariantCulture));
                double result;
                try
                {
                    result = Convert.ToDouble(new DataTable { Locale = CultureInfo.InvariantCulture }.Compute(expression, null), CultureInfo.InvariantCulture);
                }
                catch (Exception ex)
                {
                    result = double.NaN;
                    error = ex.Message;
                }
                if (double.IsNaN(result) || double.IsInfinity(result))
                {
                    error = $"Equation for {equation.Key} has no solution" + (error == null ? "" : ": " + error);
                    Log(error);
                    return false;
                }
                Variables[equation.Key].Stored = result;
                Changed = true;
            }
            return true;
        }

        private static string Locate(string folder, string script)
        {
            var here = Path.Combine(folder, script);
            return File.Exists(here) ? here : Path.Combine(Path.GetDirectoryName(typeof(Case).Assembly.Location), "schema", script);
        }

        internal static DbConnection Connect(string connectionString)
        {
            var provider = ConfigurationManager.AppSettings["DatabaseProvider"];
            var connection = DbProviderFactories.GetFactory(string.IsNullOrWhiteSpace(provider) ? "System.Data.SqlClient" : provider).CreateConnection();
            connection.ConnectionString = connectionString;
            connection.Open();
            return connection;
        }

        private static string CreateDatabase(string file, IEnumerable<string> scripts)
        {
            var connectionString = "Data Source=" + file;
            if (!File.Exists(file))
            {
                using (var connection = Connect(connectionString))
                using (var command = connection.CreateCommand())
                {
                    foreach (var script in scripts)
                    {
                        command.CommandText = File.ReadAllText(script);
                        command.ExecuteNonQuery();
                    }
                }
            }
            return connectionString;
        }
    }
}
