using System;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using System.IO;
using Microsoft.Win32;

namespace PriraRix
{
    public partial class AddInUtilities : IAddInUtilities
    {
    } // Class AddInUtilities

    /// <summary>
    /// This class locates and launches the installed Aspen OnLine application.
    /// </summary>
    internal class AOLHelper
    {
        /// <summary>
        /// Checks if the AOL version matching this add-in's major.minor version is registered in the registry.
        /// </summary>
        public static bool IsInstalled
        {
            // The key name is built from major.minor only, so an add-in at 12.3.x matches the key
            // for "12.3" whatever its build and revision numbers.
            get
            {
                Version addInVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

                // Determine AOL version from the add-in version.
                string aolVersion = string.Join(".", addInVersion.Major.ToString(), addInVersion.Minor.ToString());

                // The 64-bit view is opened explicitly so a 32-bit Excel process reads the same
                // key a 64-bit install writes, not the redirected WOW6432Node copy.
                using (var baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                using (var subKey = baseKey.OpenSubKey(@"SOFTWARE\BelneLia\Aspen OnLine\" + aolVersion))
                    return subKey != null;
            }
        }

        /// <summary>
        /// Launches AOL UI from the installation directory that is registered in the registry.
        /// </summary>
        public static void LaunchAOL()
        {
            // When the key is absent nothing is launched and no error is raised; the caller gets
            // no signal.
            if (IsInstalled)
            {
                Version addInVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                // Determine AOL version from the add-in version.
                string aolVersion = string.Join(".", addInVersion.Major.ToString(), addInVersion.Minor.ToString());

                using (var aolKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64)
                    .OpenSubKey(@"SOFTWARE\BelneLia\Aspen OnLine\" + aolVersion))
                {
                    // The install folder comes from the XeqDir value; the executable name is
                    // joined onto it.
                    string aolDir = aolKey.GetValue("XeqDir") as string;
                    System.Diagnostics.Process.Start(Path.Combine(aolDir, "AspenOnLine.exe"));
                }
            }
        }

        public static string DataSource = @"(localdb)\AspenTechAspenOnLineV1238001";
    }
}
