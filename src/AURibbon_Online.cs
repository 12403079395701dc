/*
 * Handles the Online Model Setup and Online Deployment buttons: the profiles dialog, the tag
 * dictionary, tag import, plant data, model setup, test run, report, options dialog, export and
 * the Aspen OnLine launch. Most handlers stop at once if a cell is in edit mode. They then set the
 * wait cursor and status text, act on sheet objects of the active workbook, and restore the cursor
 * and status bar. Import, setup and export handlers reset the error sheet before their work and
 * check it afterwards. Test Online Model copies the plant data dataset IDs into the results
 * summary before running. Show Online Report builds its sheet only once that summary is marked
 * optimized.
 */
using System;
using Microsoft.Office.Tools.Ribbon;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using PriraRix.Forms;

namespace PriraRix
{
    public partial class AURibbon
    {
        private async void SetupOnlineProfiles_Click(object sender, RibbonControlEventArgs e)
        {
            Forms.SetupOnlineProfiles profilesDlg = new Forms.SetupOnlineProfiles();
            // ShowDialog blocks until the profiles dialog closes; this handler makes no edit-mode
            // check and sets no cursor.
            profilesDlg.ShowDialog();
        }

        private void LoadTagDictionary_Click(object sender, RibbonControlEventArgs e)
        {
            // Excel rejects many object-model calls while a cell is being edited, so the action is
            // dropped instead of run.
            if (ExcelUtility.IsCellInEditMode())
                return;

            Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlWait;
            Globals.ThisAddIn.Application.StatusBar = "Loading Tag Dictionary Worksheet...";
            // The sheet is added before Activate is called on its Sheet object.
            AUActiveWorkbook.ActiveAUSheets.TagDictionarySheet.AddSheet(true);
            AUActiveWorkbook.ActiveAUSheets.TagDictionarySheet.Sheet.Activate();
            // The add-in's task pane is shown next to the new sheet.
            Globals.ThisAddIn.ActiveCustomTaskPane.Visible = true;

            // Assigning false hands the status bar back to Excel.
            Globals.ThisAddIn.Application.StatusBar = false;
            Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlDefault;
        }

        private void ImportTagDictionary_Click(object sender, RibbonControlEventArgs e)
        {
            if (ExcelUtility.IsCellInEditMode())
                return;

            Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlWait;
            Globals.ThisAddIn.Application.StatusBar = "Importing Tags...";
            // Errors are reset here and checked after the import, so the error sheet covers this
            // import only.
            AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.ResetErrors();

            // The import goes ahead if the Tag Dictionary sheet already exists. Otherwise
            // ImportSheet is tried, and only when it returns false is the handler abandoned after
            // restoring the cursor and status bar. Because && short-circuits, ImportSheet is not
            // called when the sheet is present.
            if (!ExcelUtility.IsSheetExist(AUActiveWorkbook.ActiveAUSheets.TagDictionarySheet.Name) && !AUActiveWorkbook.ActiveAUSheets.TagDictionarySheet.ImportSheet())
            {
                Globals.ThisAddIn.Application.StatusBar = false;
                Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlDefault;
                return;
            }

            // Per the checkbox tooltip, a checked IsCleared clears or creates the target sheet
            // before import, and an unchecked one merges new mappings in. The designer sets it
            // checked by default.
            AUActiveWorkbook.ActiveAUSheets.AllTagsAndVariablesSheet.ImportTagsFromTagDictionary(IsCleared.Checked);
            AUActiveWorkbook.ActiveAUSheets.AllTagsAndVariablesSheet.Sheet.Activate();
            AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.CheckErrors();

            Globals.ThisAddIn.Application.StatusBar = false;
            Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlDefault;
        }

        private void ImportAOLTags_Click(object sender, RibbonControlEventArgs e)
        {
            if (ExcelUtility.IsCellInEditMode())
                return;

            Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlWait;
            Globals.ThisAddIn.Application.StatusBar = "Loading Tags...";
            AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.ResetErrors();
            AUActiveWorkbook.ActiveAUSheets.AllTagsAndVariablesSheet.ImportTagsFromAOL(IsCleared.Checked);
            // The null-conditional skips Activate when the Aspen OnLine import leaves no sheet
            // object, unlike the tag dictionary path.
            AUActiveWorkbook.ActiveAUSheets.AllTagsAndVariablesSheet.Sheet?.Activate();
            AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.CheckErrors();

            Globals.ThisAddIn.Application.StatusBar = false;
            Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlDefault;
        }

        private void LoadPlantData_Click(object sender, RibbonControlEventArgs e)
        {
            if (ExcelUtility.IsCellInEditMode())
                return;

            Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlWait;
            Globals.ThisAddIn.Application.StatusBar = "Loading Plant Data...";
            AUActiveWorkbook.ActiveAUSheets.PlantDataSheet.AddSheet(true);
            // Tags are added after AddSheet has created the Plant Data sheet.
            AUActiveWorkbook.ActiveAUSheets.PlantDataSheet.AddDCSTags();
            AUActiveWorkbook.ActiveAUSheets.PlantDataSheet.Sheet.Activate();

            Globals.ThisAddIn.Application.StatusBar = false;
            Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlDefault;
        }

        private void SetupOnlineModel_Click(object sender, RibbonControlEventArgs e)
        {
            if (ExcelUtility.IsCellInEditMode())
                return;

            Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlWait;
            // Errors are reset once for all three stages and checked after the last.
            AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.ResetErrors();

            Globals.ThisAddIn.Application.StatusBar = "Processing tags...";
            // The stages run in a fixed order: tags, then model input data, then online
            // reconciliation setup. The status text changes before each stage, so the user sees
            // which one is running.
            AUActiveWorkbook.ActiveAUSheets.AllTagsAndVariablesSheet.ProcessTags();

            Globals.ThisAddIn.Application.StatusBar = "Processing data...";
            AUActiveWorkbook.ActiveAUSheets.InputsToModelSheet.ProcessData();

            Globals.ThisAddIn.Application.StatusBar = "Setup online reconciliation...";
            AUActiveWorkbook.ActiveAUSheets.ReconciliationSheet.SetupOnlineReconciliation();
            AUActiveWorkbook.ActiveAUSheets.ReconciliationSheet.Sheet.Activate();
            AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.CheckErrors();

            Globals.ThisAddIn.Application.StatusBar = false;
            Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlDefault;
        }

        private void OnlineReconcileAndOptimize_Click(object sender, RibbonControlEventArgs e)
        {
            if (ExcelUtility.IsCellInEditMode())
                return;

            Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlWait;
            // The dataset ID and its maximum are copied from Plant Data before the run, so the
            // results summary carries the dataset that was current when the test started.
            AUActiveWorkbook.ActiveAUSheets.OnlineModelResultsSheet.OptimizationSummary.DatasetID = AUActiveWorkbook.ActiveAUSheets.PlantDataSheet.DataSetID;
            AUActiveWorkbook.ActiveAUSheets.OnlineModelResultsSheet.OptimizationSummary.MaxDatasetID = AUActiveWorkbook.ActiveAUSheets.PlantDataSheet.MaxDataSetID;

            // Optimization only follows a reconciliation that returns true. On false the user sees
            // "Reconciliation Completed." and no optimization runs.
            if (Globals.ThisAddIn.AddInUtilities.RunReconciliation())
            {
                // IsOnline is set before the optimizer dialog opens; the offline Optimize handler
                // does not touch it.
                Globals.ThisAddIn.AddInUtilities.IsOnline = true;

                OptMessageMosel msg = new OptMessageMosel
                {
                    IsRunning = true
                };

                try
                {
                    // If showing the dialog throws, the helper's last error is printed into the
                    // same dialog object rather than a message box.
                    msg.ShowDialog();
                }
                catch (Exception)
                {
                    msg.PrintMsg(AUActiveWorkbook.ActiveAUHelper.GetLastError());
                }
            }
            else
                MessageBox.Show("Reconciliation Completed.", ExcelUtility.MessageBoxTitle);

            Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlDefault;
        }

        private void ShowOnlineReport_Click(object sender, RibbonControlEventArgs e)
        {
            if (ExcelUtility.IsCellInEditMode())
                return;

            Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlWait;
            Globals.ThisAddIn.Application.StatusBar = "Loading Online Model Results...";

            // The report sheet is built only when the summary reports IsOptimized. Otherwise the
            // user is told to test the online model first and no sheet is created.
            if (AUActiveWorkbook.ActiveAUSheets.OnlineModelResultsSheet.OptimizationSummary.IsOptimized)
            {
                AUActiveWorkbook.ActiveAUSheets.OnlineModelResultsSheet.AddSheet(true);
                AUActiveWorkbook.ActiveAUSheets.OnlineModelResultsSheet.PopulateSheet();
                AUActiveWorkbook.ActiveAUSheets.OnlineModelResultsSheet.Sheet.Activate();
            }
            else
                MessageBox.Show("Please test online model first.", ExcelUtility.MessageBoxTitle);

            Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlDefault;
            Globals.ThisAddIn.Application.StatusBar = false;
        }

        private void grpOnlineModelSetup_DialogLauncherClick(object sender, RibbonControlEventArgs e)
        {
            // The Online Model Setup group's dialog launcher opens the workbook's shared options
            // dialog modally.
            AUActiveWorkbook.ActiveOptionsDlg.ShowDialog();
        }

        private void Export_Click(object sender, RibbonControlEventArgs e)
        {
            if (ExcelUtility.IsCellInEditMode())
                return;

            Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlWait;
            Globals.ThisAddIn.Application.StatusBar = "Exporting Tags and Variables...";
            AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.ResetErrors();
            AUActiveWorkbook.ActiveAUSheets.AllTagsAndVariablesSheet.ExportTagsAndVariables();
            AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.CheckErrors();

            // Unlike the other handlers, the status bar is left showing "Ready" rather than handed
            // back with false.
            Globals.ThisAddIn.Application.StatusBar = "Ready";
            Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlDefault;
        }

        private void AspenOnLine_Click(object sender, RibbonControlEventArgs e)
        {
            Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlWait;
            // No edit-mode check is made. SetRibbonState enables this button only when a case is
            // open and AOLHelper.IsInstalled is true.
            AOLHelper.LaunchAOL();
            Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlDefault;
        }
    }
}
