// The start: what Excel and the VSTO runtime do to load the add-in, and the program that opens the Excel stand-in's window.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Excel;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using ExcelApplication = Microsoft.Office.Interop.Excel.Application;

namespace OfficeStandIn
{
    public sealed class LoadedAddIn
    {
        internal LoadedAddIn(AddInBase addIn, ApplicationFactory factory) { AddIn = addIn; Factory = factory; }
        public AddInBase AddIn { get; }
        public ApplicationFactory Factory { get; }
        public ExcelApplication Application => Factory.Application;
        public Microsoft.Office.Tools.Ribbon.RibbonBase[] Ribbons => AddIn.Ribbons;
        public System.Collections.Generic.IEnumerable<CustomTaskPane> TaskPanes => Factory.TaskPaneCollections.SelectMany(c => c.Items);

        /// <summary>The add-in's automation object, as a workbook macro reaches it through COMAddIn.Object.</summary>
        public object AutomationObject => AddIn.AutomationObject;

        public void Shutdown()
        {
            foreach (var ribbon in AddIn.Ribbons) ribbon.OnClose();
            AddIn.RunShutdown();
        }
    }

    public static class Host
    {
        /// <summary>Loads the add-in assembly as the VSTO runtime does: the class marked [StartupObject] is created with the
        /// factory, initialised, its ribbons are created and loaded, and it is started.</summary>
        public static LoadedAddIn Load(ExcelApplication application, string assemblyPath)
        {
            var assembly = Assembly.LoadFrom(assemblyPath);
            var type = assembly.GetTypes().First(t => t.GetCustomAttribute<StartupObjectAttribute>() != null && typeof(AddInBase).IsAssignableFrom(t));
            var factory = new ApplicationFactory(application);
            var addIn = (AddInBase)Activator.CreateInstance(type, factory, (IServiceProvider)null);
            addIn.RunInitialize();
            addIn.LoadRibbons();
            addIn.RunStartup();
            return new LoadedAddIn(addIn, factory);
        }

        public static string DefaultAddInPath => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PriraRix.dll");
    }

    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            var application = new ExcelApplication();
            application.Workbooks.Add();
            var loaded = Host.Load(application, args.FirstOrDefault(a => a.EndsWith(".dll", StringComparison.OrdinalIgnoreCase)) ?? Host.DefaultAddInPath);
            using (var window = new ExcelWindow(loaded))
            {
                System.Windows.Forms.Application.Run(window);
            }
            loaded.Shutdown();
            return 0;
        }
    }
}
