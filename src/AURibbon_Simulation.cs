/*
 * Enables or disables the case-dependent ribbon controls and handles the Simulation group.
 * SetRibbonState is called with false on load and after a close, and with true after a file opens.
 * It also syncs the Visible toggle and its bulb image with the helper. The link handlers work on
 * two sheets, Simulation Links and Model Input Summary. They create Simulation Links only when
 * neither sheet exists, and send or refresh both through shared helpers.
 */
using Microsoft.Office.Tools.Ribbon;
using System.Windows.Forms;
using System.Drawing;
using Excel = Microsoft.Office.Interop.Excel;
using PriraRix.Forms;
using Microsoft.Win32;
using Microsoft.Office.Tools.Excel;

namespace PriraRix
{
    public partial class AURibbon
    {
        public void SetRibbonState(bool enabled)
        {
            // Open Case is not in any of these lists, so it stays enabled to let a case be
            // attached.
            Visible.Enabled = RefreshAll.Enabled = CloseCase.Enabled = enabled;

            if (enabled)
            {
                AUHelper auHelper = AUActiveWorkbook.ActiveAUHelper;

                // The toggle is checked only when a helper exists, is valid and reports visible. A
                // case opened hidden therefore starts unchecked with the off bulb.
                if (auHelper != null && auHelper.IsValid && auHelper.Visible)
                {
                    Visible.Checked = true;
                    Visible.Image = Properties.Resources.LightON;
                }
                else
                {
                    Visible.Checked = false;
                    Visible.Image = Properties.Resources.LightOFF;
                }
            }
            else
            {
                // enabled is false on this branch, so the toggle is unchecked.
                Visible.Checked = enabled;
                Visible.Image = Properties.Resources.LightOFF;
            }

            SendSimLinks.Enabled = RefreshSimLinks.Enabled = LoadSimLinks.Enabled = RunSimulation.Enabled = enabled;
            SetPeriods.Enabled = LoadOptimizationEditors.Enabled = GetOptimizationResults.Enabled = OfflineOptimize.Enabled = ShowReport.Enabled = enabled;
            RefreshReconciliation.Enabled = LoadReconciliation.Enabled = RunReconciliation.Enabled = enabled;
            // The group's dialog launcher is disabled with the buttons, so the options dialog
            // cannot be opened without a case.
            SetupOnlineProfiles.Enabled = LoadTagDictionary.Enabled = IsCleared.Enabled = ImportTags.Enabled = LoadPlantData.Enabled = SetupOnlineModel.Enabled = TestOnlineModel.Enabled = GrpOnlineModelSetup.DialogLauncher.Enabled = ShowOnlineReport.Enabled = enabled;
            Export.Enabled = enabled;
            // Aspen OnLine also requires AOLHelper.IsInstalled. With a case open but no
            // installation, the button stays disabled.
            AspenOnLine.Enabled = enabled && AOLHelper.IsInstalled;
        }

        private void LoadSimLinks_Click(object sender, RibbonControlEventArgs e)
        {
            if (ExcelUtility.IsCellInEditMode())
                return;

            Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlWait;

            // Simulation Links is created only when neither sheet exists. If only Model Input
            // Summary exists, it is used instead.
            if (!ExcelUtility.IsSheetExist(AUActiveWorkbook.ActiveAUSheets.SimulationLinksSheet.Name) && !ExcelUtility.IsSheetExist(AUActiveWorkbook.ActiveAUSheets.ModelInputSummarySheet.Name))
                AUActiveWorkbook.ActiveAUSheets.SimulationLinksSheet.AddSheet(true);

            RefreshSimLinkSheets();

            // Activation prefers Simulation Links, and the task pane is shown only for it.
            // Otherwise Model Input Summary is activated if present.
            if (ExcelUtility.IsSheetExist(AUActiveWorkbook.ActiveAUSheets.SimulationLinksSheet.Name))
            {
                AUActiveWorkbook.ActiveAUSheets.SimulationLinksSheet.Sheet.Activate();
                Globals.ThisAddIn.ActiveCustomTaskPane.Visible = true;
            }
            else if (ExcelUtility.IsSheetExist(AUActiveWorkbook.ActiveAUSheets.ModelInputSummarySheet.Name))
            {
                AUActiveWorkbook.ActiveAUSheets.ModelInputSummarySheet.Sheet.Activate();
            }

            Globals.ThisAddIn.Application.StatusBar = false;
            Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlDefault;
        }

        private void SendSimLinkSheets()
        {
            // Simulation Links sends first, then Model Input Summary.
            AUActiveWorkbook.ActiveAUSheets.SimulationLinksSheet.SendData();
            AUActiveWorkbook.ActiveAUSheets.ModelInputSummarySheet.SendData();
        }

        private void SendSimLinks_Click(object sender, RibbonControlEventArgs e)
        {
            if (ExcelUtility.IsCellInEditMode())
                return;

            Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlWait;

            if (!ExcelUtility.IsSheetExist(AUActiveWorkbook.ActiveAUSheets.SimulationLinksSheet.Name) && !ExcelUtility.IsSheetExist(AUActiveWorkbook.ActiveAUSheets.ModelInputSummarySheet.Name))
                AUActiveWorkbook.ActiveAUSheets.SimulationLinksSheet.AddSheet(false);

            SendSimLinkSheets();

            Globals.ThisAddIn.Application.StatusBar = false;
            Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlDefault;
        }

        private void RefreshSimLinkSheets()
        {
            // Shared by the link handlers and RefreshWorksheets; Simulation Links refreshes before
            // Model Input Summary.
            AUActiveWorkbook.ActiveAUSheets.SimulationLinksSheet.Refresh();
            AUActiveWorkbook.ActiveAUSheets.ModelInputSummarySheet.Refresh();
        }

        private void RefreshSimLinks_Click(object sender, RibbonControlEventArgs e)
        {
            if (ExcelUtility.IsCellInEditMode())
                return;

            Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlWait;

            if (!ExcelUtility.IsSheetExist(AUActiveWorkbook.ActiveAUSheets.SimulationLinksSheet.Name) && !ExcelUtility.IsSheetExist(AUActiveWorkbook.ActiveAUSheets.ModelInputSummarySheet.Name))
                AUActiveWorkbook.ActiveAUSheets.SimulationLinksSheet.AddSheet(false);

            RefreshSimLinkSheets();

            Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlDefault;
        }

        private void RunSimulation_Click(object sender, RibbonControlEventArgs e)
        {
            if (ExcelUtility.IsCellInEditMode())
                return;

            // A false result from RunSimulation is reported as not converged; there is no separate
            // message for other failures.
            if (Globals.ThisAddIn.AddInUtilities.RunSimulation())
            {
                MessageBox.Show("Simulation Complete", "Run Simulation");
                return;
            }

            MessageBox.Show("Simulation Not Converged", "Run Simulation");
        }
    }
}
