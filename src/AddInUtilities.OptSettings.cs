/*
 * Copies optimisation settings from the simulation flowsheet's global values into the optimiser
 * control, sending doubles through SetDashDCV and integers through SetDashICV. The control is
 * fetched once from the active workbook's application and cached in _optControl, while every call
 * rereads all the global values.
 */
using Microsoft.Office.Interop.Excel;
using System.Xml.Serialization;

namespace PriraRix
{
    public partial class AddInUtilities: IAddInUtilities
    {
        public void SetOptSettings()
        {
            // Only the first call looks up the control; later calls reuse the cached one.
            if (_optControl==null)
            {
                _optControl= AUActiveWorkbook.ActiveAUHelper.AMApp["AUOptimiser.Oleinterface"].OptControl; 
            }
            double zTol = AUActiveWorkbook.ActiveAUHelper.AMApp.Simulation.Flowsheet.Global.ZeroTol.Value;
            _optControl.SetDashDCV("N_ZTOLZE", zTol);
            // The second tolerance is five times the first, so a zero tolerance of 1e-6 is sent as
            // 5e-6.
            _optControl.SetDashDCV("N_ZTOLIS", zTol * 5);

            double optCrVal = AUActiveWorkbook.ActiveAUHelper.AMApp.Simulation.Flowsheet.Global.OptCrValue.Value;
            _optControl.SetDashDCV("N_OPTCR", optCrVal);

            double cutOffVal = AUActiveWorkbook.ActiveAUHelper.AMApp.Simulation.Flowsheet.Global.CutOffValue.Value;
            _optControl.SetDashDCV("N_CUTOFF", cutOffVal);


            int maxNumNodes = AUActiveWorkbook.ActiveAUHelper.AMApp.Simulation.Flowsheet.Global.MaxNumNodes.Value;
            _optControl.SetDashICV("N_MAXNOD", maxNumNodes);

            // The cast drops any fractional part, so 12.9 is passed as 12.
            int maxTime = (int)AUActiveWorkbook.ActiveAUHelper.AMApp.Simulation.Flowsheet.Global.MaxTime.Value;
            _optControl.SetDashICV("N_MAXTIM", maxTime);

            int maxNumSolutions = AUActiveWorkbook.ActiveAUHelper.AMApp.Simulation.Flowsheet.Global.MaxNumSolutions.Value;
            _optControl.SetDashICV("N_MAXSOL", maxNumSolutions);

            int cutStrategy= AUActiveWorkbook.ActiveAUHelper.AMApp.Simulation.Flowsheet.Global.CutStrategy.Value;
            _optControl.SetDashICV("N_CUTSTRAT", cutStrategy);

            int presolve= AUActiveWorkbook.ActiveAUHelper.AMApp.Simulation.Flowsheet.Global.Presolve.Value;
            _optControl.SetDashICV("N_IFPRES", presolve);

        }
    }
}
