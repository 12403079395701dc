/*
 * Gives the add-in's callers a set of operations: rebuilding the costs and MP results sheets,
 * reading database locations and the period count from the active workbook's helpers, and
 * reporting messages. Sheet updates refresh content only after the sheet's AddSheet call succeeds.
 * Messages go out through an internal event, and error messages are also shown on Excel's status
 * bar.
 */
using System;
using Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;

namespace PriraRix
{
    public partial class AddInUtilities : IAddInUtilities
    {
        private dynamic _optControl;
        public bool IsOnline { get; set; }

        #region interface
        public AddInUtilities()
        {
        }

        public void CostsUpdate()
        {
            var costsSheet = new CostsSheet();
            // Refresh runs only when AddSheet(true) returns true; otherwise the method does
            // nothing further.
            if (costsSheet.AddSheet(true))
            {
                costsSheet.Refresh();
            }
        }

        public void GetDatabaseLocation(out string profileLoc, out string tariffLoc, out string demandLoc, out string interfaceLoc)
        {
            // Each location comes from a separate lookup of the same named entry, one call per
            // output.
            profileLoc = AUActiveWorkbook.ActiveAUHelper.AMApp["AUOptimiser.Oleinterface"].GetProfileDB();
            tariffLoc = AUActiveWorkbook.ActiveAUHelper.AMApp["AUOptimiser.Oleinterface"].GetTariffDB();
            demandLoc = AUActiveWorkbook.ActiveAUHelper.AMApp["AUOptimiser.Oleinterface"].GetDemandDB();
            interfaceLoc = AUActiveWorkbook.ActiveAUHelper.AMApp["AUOptimiser.Oleinterface"].GetInterfaceDB();
        }

        public int GetNumPeriods()
        {
            return AUActiveWorkbook.ActiveDatabaseManager.GetNumPeriods();
        }

        public void MPUpdate()
        {
            var mpSheet = new MPResultsSheet();
            if (mpSheet.AddSheet(true))
            {
                mpSheet.Refresh();
            }
        }

        #endregion

        #region event

        internal event Action<string> PrintMsgEvent;

        private void OnPrintMsg(string msg)
        {
            // With no subscribers the message is dropped without error.
            PrintMsgEvent?.Invoke(msg);
        }

        /// <summary>
        /// Reports an optimisation failure in the message window and the status bar.
        /// </summary>
        private void ShowErrorMsg(string message)
        {
            OnPrintMsg(message);
            // The status bar keeps this text until something else replaces it.
            Globals.ThisAddIn.Application.StatusBar = message;
        }

        #endregion
    }
}
