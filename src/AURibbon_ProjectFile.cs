/*
 * Handles the Case group: opening a project file into the active helper, closing it, toggling its
 * window's visibility, and refreshing the worksheets. A successful open enables the ribbon through
 * SetRibbonState(true) and refreshes the sheets. A successful close disables the ribbon and hides
 * the task pane. RefreshWorksheets is shared by open and Refresh Data. It refreshes the simulation
 * link sheets before the reconciliation sheet.
 */
using System;
using Microsoft.Office.Tools.Ribbon;
using System.Windows.Forms;
using System.Drawing;
using Excel = Microsoft.Office.Interop.Excel;
using System.IO;

using PriraRix.Forms;
using Microsoft.Win32;

using Microsoft.Office.Tools.Excel;

namespace PriraRix
{
    public partial class AURibbon
    {
        #region Case Events
        private void OpenCase_Click(object sender, RibbonControlEventArgs e)
        {
            Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlWait;

            try
            {
                Globals.ThisAddIn.Application.StatusBar = "Opening File...";

                // A single file is picked; the pattern after the bar limits the dialog to .auf and
                // .aud files.
                OpenFileDialog fileDialog = new OpenFileDialog()
                {
                    Multiselect = false,
                    Filter = "Aspen Utilities Files(*.auf;*aud)|*.auf;*.aud",
                    RestoreDirectory = true
                };

                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    Globals.ThisAddIn.Application.StatusBar = "Opening File: " + fileDialog.FileName;
                    // The ribbon is enabled and sheets refreshed only after OpenFile returns. If
                    // it throws, the catch shows the message and the ribbon keeps its previous
                    // state.
                    AUActiveWorkbook.ActiveAUHelper.OpenFile(fileDialog.FileName);
                    SetRibbonState(true);
                    RefreshWorksheets();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "File not opened");
            }

            Globals.ThisAddIn.Application.StatusBar = false;
            Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlDefault;
        }

        private void CloseCase_Click(object sender, RibbonControlEventArgs e)
        {
            Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlWait;

            try
            {
                Globals.ThisAddIn.Application.StatusBar = "Closing Aspen Utilities...";
                // Disabling the ribbon and hiding the pane happen only if Close returns. An
                // exception from Close is swallowed and the ribbon stays as it was.
                AUActiveWorkbook.ActiveAUHelper.Close();
                Globals.ThisAddIn.Application.StatusBar = "Aspen Utilities closed";
                SetRibbonState(false);

                if (Globals.ThisAddIn.ActiveCustomTaskPane != null)
                    Globals.ThisAddIn.ActiveCustomTaskPane.Visible = false;
            }
            catch (Exception)
            {

            }

            Globals.ThisAddIn.Application.StatusBar = false;
            Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlDefault;
        }

        private void Visible_Click(object sender, RibbonControlEventArgs e)
        {
            // Checked already holds the state after the click, and the bulb image and the helper's
            // visibility both follow it.
            bool isVisible = (sender as RibbonToggleButton).Checked;

            if (isVisible)
                Visible.Image = Properties.Resources.LightON;
            else
                Visible.Image = Properties.Resources.LightOFF;

            AUActiveWorkbook.ActiveAUHelper.SetVisible(isVisible);
        }

        private void RefreshAll_Click(object sender, RibbonControlEventArgs e)
        {
            if (ExcelUtility.IsCellInEditMode())
                return;

            Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlWait;
            // Sheets are refreshed first and then the helper itself. After that the task pane's
            // control is refreshed only if it implements IRefresh; other pane controls are left
            // alone.
            RefreshWorksheets();

            AUActiveWorkbook.ActiveAUHelper.Refresh();

            if (Globals.ThisAddIn.ActiveCustomTaskPane != null)
            {
                IRefresh control = Globals.ThisAddIn.ActiveCustomTaskPane.Control as IRefresh;
                control?.RefreshData();
            }

            Globals.ThisAddIn.Application.StatusBar = false;
            Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlDefault;
        }

        /// <summary>
        /// Screen updating is off while both sheet groups refresh and on again after, also when a
        /// refresh throws.
        /// </summary>
        private void RefreshWorksheets()
        {
            ExcelUtility.DisableUpdate();
            try
            {
                RefreshSimLinkSheets();
                AUActiveWorkbook.ActiveAUSheets.ReconciliationSheet.Refresh();
            }
            finally
            {
                ExcelUtility.EnableUpdate();
            }
        }
        #endregion
    }
}
