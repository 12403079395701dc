/*
 * Handles the Optimization group: the period definition dialog, the Availability, Demand and
 * Energy Cost Summary editors, the MP results sheet, running the optimizer and the summary report.
 * Loading the editors first sets the period range from 1 to the database period count and reads
 * property record info from the flowsheet. It then creates each editor only if its sheet is
 * missing. Optimize reads a modeler option from the 64-bit registry under a key built from the
 * assembly's major.minor version. It shows the optimizer dialog only when that option is MOSEL or
 * absent.
 */
using System;
using System.Data;
using System.Linq;
using Microsoft.Office.Tools.Ribbon;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using PriraRix.Forms;
using Microsoft.Win32;
using Microsoft.Office.Tools.Excel;

namespace PriraRix
{
    public partial class AURibbon
    {
        private void SetPeriods_Click(object sender, RibbonControlEventArgs e)
        {
            // The period count is entered through a modal dialog; unlike the other handlers, no
            // edit-mode check comes first.
            var periodDefinitionDialog = new OptimizationPeriodDefinition();
            periodDefinitionDialog.ShowDialog();
        }

        private void LoadOptimizationEditors_Click(object sender, RibbonControlEventArgs e)
        {
            if (ExcelUtility.IsCellInEditMode())
                return;

            try
            {
                Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlWait;
                Globals.ThisAddIn.Application.StatusBar = "Loading Optimization Sheets...";
                // The period window always starts at 1 and ends at the database period count, read
                // after CheckDatabases. For example, 24 periods in the database give periods 1 to
                // 24.
                AUActiveWorkbook.ActiveAUSheets.StartPeriod = 1;
                AUActiveWorkbook.ActiveDatabaseManager.CheckDatabases();
                AUActiveWorkbook.ActiveAUSheets.EndPeriod = AUActiveWorkbook.ActiveDatabaseManager.GetNumPeriods();
                Globals.ThisAddIn.Application.StatusBar = "Getting data from flowsheet...";
                AUActiveWorkbook.ActiveAUHelper.GetPropertyRecordInfo();

                // Each editor is created and populated only when its sheet is absent, so an
                // existing sheet and any edits on it are left as they are.
                if (!ExcelUtility.IsSheetExist(AUActiveWorkbook.ActiveAUSheets.AvailabilitySheet.Name))
                {
                    AUActiveWorkbook.ActiveAUSheets.AvailabilitySheet.AddSheet(true);
                    AUActiveWorkbook.ActiveAUSheets.AvailabilitySheet.PopulateSheet();
                }

                if (!ExcelUtility.IsSheetExist(AUActiveWorkbook.ActiveAUSheets.DemandSheet.Name))
                {
                    AUActiveWorkbook.ActiveAUSheets.DemandSheet.AddSheet(true);
                    AUActiveWorkbook.ActiveAUSheets.DemandSheet.PopulateSheet();
                }

                if (!ExcelUtility.IsSheetExist(AUActiveWorkbook.ActiveAUSheets.EnergyCostSummarySheet.Name))
                {
                    AUActiveWorkbook.ActiveAUSheets.EnergyCostSummarySheet.AddSheet(true);
                    AUActiveWorkbook.ActiveAUSheets.EnergyCostSummarySheet.PopulateSheet();
                }

                // Availability is activated even when all three sheets already existed.
                AUActiveWorkbook.ActiveAUSheets.AvailabilitySheet.Sheet.Activate();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ExcelUtility.MessageBoxTitle);
                // EnableUpdate is called so screen updating is on again even if the step that
                // threw had turned it off.
                ExcelUtility.EnableUpdate();
            }

            Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlDefault;
            Globals.ThisAddIn.Application.StatusBar = false;
        }

        private void GetOptimizationResults_Click(object sender, RibbonControlEventArgs e)
        {
            if (ExcelUtility.IsCellInEditMode())
                return;

            Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlWait;
            // The sheet is added and activated and the MP results pane shown before Refresh fills
            // the sheet.
            AUActiveWorkbook.ActiveAUSheets.MPResultsSheet.AddSheet(true);
            AUActiveWorkbook.ActiveAUSheets.MPResultsSheet.Sheet.Activate();
            AUActiveWorkbook.ActiveMPResultsPane.Visible = true;
            AUActiveWorkbook.ActiveAUSheets.MPResultsSheet.Refresh();

            Globals.ThisAddIn.Application.StatusBar = false;
            Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlDefault;
        }

        private void OfflineOptimize_Click(object sender, RibbonControlEventArgs e)
        {
            if (ExcelUtility.IsCellInEditMode())
                return;

            Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlWait;

            try
            {
                var version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                var versionKey = string.Join(".", version.Major.ToString(), version.Minor.ToString());
                // The 64-bit registry view is requested explicitly, so the same key is read
                // whatever the bitness of the Excel process.
                var baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                var subKey = baseKey.OpenSubKey(@"SOFTWARE\BelneLia\Aspen Utilities\" + versionKey + @"\Dash");
                // A missing key or value gives null and is then treated like MOSEL, the default.
                string modelerOption = subKey?.GetValue("ModelerOption")?.ToString();

                // Any other option value skips the dialog entirely, so the handler just restores
                // the cursor with nothing run.
                if (string.IsNullOrEmpty(modelerOption) || modelerOption.Equals("MOSEL")) // no modeler option, default mosel
                {
                    OptMessageMosel msg = new OptMessageMosel
                    {
                        IsRunning = true
                    };

                    try
                    {
                        msg.ShowDialog();
                    }
                    catch (Exception)
                    {
                        // A failure while the dialog is shown is reported inside that dialog with
                        // the helper's last error. Registry and other failures reach the outer
                        // catch as a message box.
                        msg.PrintMsg(AUActiveWorkbook.ActiveAUHelper.GetLastError());
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ExcelUtility.MessageBoxTitle);
            }

            Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlDefault;
        }

        private void ShowReport_Click(object sender, RibbonControlEventArgs e)
        {
            if (ExcelUtility.IsCellInEditMode())
                return;

            Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlWait;

            Globals.ThisAddIn.Application.StatusBar = "Loading Optimization Summary...";

            // The summary sheet is rebuilt only when IsOptimized is set. Otherwise the user is
            // asked to run optimization first and no sheet is created.
            if (AUActiveWorkbook.ActiveAUSheets.OptimizationSummarySheet.OptimizationSummary.IsOptimized)
            {
                AUActiveWorkbook.ActiveAUSheets.OptimizationSummarySheet.AddSheet(true);
                AUActiveWorkbook.ActiveAUSheets.OptimizationSummarySheet.PopulateSheet();
                AUActiveWorkbook.ActiveAUSheets.OptimizationSummarySheet.Sheet.Activate();
            }
            else
                MessageBox.Show("Please run optimization first.", ExcelUtility.MessageBoxTitle);

            Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlDefault;
            Globals.ThisAddIn.Application.StatusBar = false;
        }
    }
}
