using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using OfficeStandIn;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PriraRix.Tests
{
    /// <summary>
    /// Runs all work on one thread, as Excel runs the add-in on its UI thread.
    /// </summary>
    internal static class Ui
    {
        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();
        private static readonly Thread Thread;

        static Ui()
        {
            var thread = Thread = new Thread(() =>
            {
                System.Windows.Forms.Application.Idle += Dialogs.OnIdle;
                foreach (var action in Work.GetConsumingEnumerable()) action();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static T Run<T>(Func<T> work)
        {
            if (System.Threading.Thread.CurrentThread == Thread) return work();
            T result = default(T);
            ExceptionDispatchInfo error = null;
            using (var done = new ManualResetEventSlim())
            {
                Work.Add(() =>
                {
                    try { result = work(); }
                    catch (Exception ex) { error = ExceptionDispatchInfo.Capture(ex); }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            error?.Throw();
            return result;
        }

        public static void Run(Action work) => Run(() => { work(); return 0; });
    }

    /// <summary>
    /// Answers the modal dialogs the add-in shows, in the order queued; a message box the next
    /// answer does not take is closed with OK, any other dialog with Cancel once no answer waits,
    /// and every one's text is kept in Shown.
    /// </summary>
    internal static class Dialogs
    {
        private static readonly Queue<Func<Form, bool>> Answers = new Queue<Func<Form, bool>>();
        private static readonly HashSet<Form> Done = new HashSet<Form>();
        public static readonly List<string> Shown = new List<string>();

        public static void Answer(Func<Form, bool> answer) => Answers.Enqueue(answer);

        public static void Reset()
        {
            Answers.Clear();
            Shown.Clear();
        }

        /// <summary>Picks a file in the next file dialog as a user types its name and clicks Open.</summary>
        public static void File(string path) => Answer(form =>
        {
            if (!(form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) is FileDialog dialog)) return false;
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = path;
            typeof(FileDialog).GetMethod("OnClickOpenSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, EventArgs.Empty });
            return true;
        });

        /// <summary>Picks a folder in the next folder dialog.</summary>
        public static void Folder(string path) => Answer(form =>
        {
            if (!(form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) is FolderBrowserDialog dialog)) return false;
            dialog.SelectedPath = path;
            form.DialogResult = DialogResult.OK;
            return true;
        });

        /// <summary>Clicks the button with the given text in the next dialog that has one.</summary>
        public static void Click(string text) => Answer(form =>
        {
            var button = All(form).OfType<Button>().FirstOrDefault(b => b.Text == text);
            button?.PerformClick();
            return button != null;
        });

        /// <summary>Closes the next dialog with the given result.</summary>
        public static void Result(DialogResult result) => Answer(form => { form.DialogResult = result; return true; });

        public static string Text(Form form) =>
            form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) as string ?? form.Text;

        public static IEnumerable<Control> All(Control control) => new[] { control }.Concat(control.Controls.Cast<Control>().SelectMany(All));

        internal static void OnIdle(object sender, EventArgs e)
        {
            foreach (var form in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !Done.Contains(f)).ToArray())
            {
                if (Answers.Count > 0 && Answers.Peek()(form))
                {
                    Answers.Dequeue();
                }
                else if (form.GetType().Name.Contains("MessageBox"))
                {
                    form.DialogResult = DialogResult.OK;
                }
                else if (Answers.Count == 0)
                {
                    form.DialogResult = DialogResult.Cancel;
                }
                else continue;
                Done.Add(form);
                Shown.Add(Text(form));
            }
        }
    }

    /// <summary>
    /// One workbook in the Excel stand-in with the add-in loaded as the start program loads it,
    /// and, when asked, a fresh copy of the sample case opened through the ribbon.
    /// </summary>
    internal sealed class Session : IDisposable
    {
        private static LoadedAddIn _addIn;
        public readonly string Folder;
        public readonly Excel.Workbook Book;

        public Session(bool openCase = true)
        {
            Folder = Path.Combine(Path.GetTempPath(), "prirarix-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            var bin = Path.GetDirectoryName(typeof(Session).Assembly.Location);
            foreach (var file in Directory.GetFiles(Path.Combine(bin, "sample"))) System.IO.File.Copy(file, Path.Combine(Folder, Path.GetFileName(file)));
            Book = Ui.Run(() =>
            {
                Dialogs.Reset();
                if (_addIn == null)
                {
                    var application = new Excel.Application();
                    application.Workbooks.Add();
                    _addIn = Host.Load(application, Path.Combine(bin, "PriraRix.dll"));
                }
                // Each test starts as a user would after a fresh start, whatever an earlier one left.
                _addIn.Application.EnableEvents = true;
                _addIn.Application.ScreenUpdating = true;
                var book = _addIn.Application.Workbooks.Add();
                book.Activate();
                return book;
            });
            if (openCase)
            {
                Dialogs.File(Case);
                Click(Ribbon.OpenCase);
            }
        }

        public string Case => Path.Combine(Folder, "Sample.auf");
        public static Excel.Application App => _addIn.Application;
        public static AURibbon Ribbon => Globals.Ribbons.AURibbon;
        public static IAddInUtilities Macro => (IAddInUtilities)_addIn.AutomationObject;
        public static AUSheets Sheets => AUActiveWorkbook.ActiveAUSheets;
        public static AUHelper Helper => AUActiveWorkbook.ActiveAUHelper;
        public static DatabaseManager Databases => AUActiveWorkbook.ActiveDatabaseManager;

        public static void Click(Microsoft.Office.Tools.Ribbon.RibbonButton button) => Ui.Run(() =>
        {
            if (button is Microsoft.Office.Tools.Ribbon.RibbonToggleButton toggle) toggle.PerformClick();
            else button.PerformClick();
        });

        /// <summary>The control named so inside the pane the add-in shows for the active sheet.</summary>
        public static T InPane<T>(string name) where T : Control =>
            (T)Dialogs.All(Globals.ThisAddIn.ActiveCustomTaskPane.Control).First(c => c.Name == name);

        /// <summary>Selects a cell and types a value into it as a user does: the selection and sheet change events follow.</summary>
        public static void Type(string sheet, string address, object value) => Ui.Run(() =>
        {
            var cell = Sheet(sheet).Range[address];
            cell.Select();
            App.UserEdit(cell, value);
        });

        public static Excel.Worksheet Sheet(string name) => Ui.Run(() => (Excel.Worksheet)App.ActiveWorkbook.Worksheets[name]);

        /// <summary>Every value of the sheet's used range, as text.</summary>
        public static string[] Texts(string sheet) => Ui.Run(() =>
        {
            var values = Sheet(sheet).UsedRange.Value2;
            return values is object[,] block ? block.Cast<object>().Where(v => v != null).Select(v => v.ToString()).ToArray() : new[] { (object)values }.Where(v => v != null).Select(v => v.ToString()).ToArray();
        });

        public static object Cell(string sheet, string address) => Ui.Run(() => (object)Sheet(sheet).Range[address].Value2);

        public void Dispose()
        {
            Ui.Run(() =>
            {
                if (AUActiveWorkbook.ActiveAUHelper.IsValid) AUActiveWorkbook.ActiveAUHelper.Close();
            });
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
