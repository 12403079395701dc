// Stand-in for the online program, which cannot be had here: a plain window. Run with --install
// it registers itself where the add-in looks for it (the key of its version, 38.0, with the
// folder it runs from as XeqDir); --uninstall removes that key.
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace OnLineStandIn
{
    public static class Program
    {
        public const string Key = @"SOFTWARE\BelneLia\Aspen OnLine\38.0";

        public static void Install()
        {
            using (var key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).CreateSubKey(Key))
            {
                key.SetValue("XeqDir", Path.GetDirectoryName(typeof(Program).Assembly.Location));
            }
        }

        public static void Uninstall() => RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).DeleteSubKeyTree(Key, false);

        [STAThread]
        public static int Main(string[] args)
        {
            if (Array.IndexOf(args, "--install") >= 0)
            {
                Install();
                return 0;
            }
            if (Array.IndexOf(args, "--uninstall") >= 0)
            {
                Uninstall();
                return 0;
            }
            Application.Run(new Form { Text = "Online program", Width = 400, Height = 200 });
            return 0;
        }
    }
}
