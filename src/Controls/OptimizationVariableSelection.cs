using System;
using System.Linq;
using System.Windows.Forms;

namespace PriraRix.Controls
{
    /// <summary>
    /// Pane of the MP Results sheet: picks the block ports the optimiser gave results for (contract
    /// tiers aside) and adds them to the sheet, one row a port.
    /// </summary>
    public partial class OptimizationVariableSelection : UserControl, IRefresh
    {
        private DatabaseManager _dm;

        public OptimizationVariableSelection()
        {
            InitializeComponent();
        }

        public void RefreshData()
        {
            variableSelector1.Blocks = _dm.InterfaceDataContext.OptResults.Where(x => x.ResultType != "Cntrct").Select(x => x.BlockName).Distinct().ToArray();
        }

        private void OptimizationVariableSelection_Load(object sender, EventArgs e)
        {
            _dm = AUActiveWorkbook.ActiveDatabaseManager;
            RefreshData();
            variableSelector1.LoadVariables = LoadPorts;
        }

        private string[] LoadPorts(string blockName)
        {
            return _dm.InterfaceDataContext.OptResults.Where(x => x.BlockName == blockName && x.ResultType != "Cntrct").Select(x => x.PortName).Distinct().ToArray();
        }

        private void AddVariables_Click(object sender, EventArgs e)
        {
            var sheet = AUActiveWorkbook.ActiveAUSheets.MPResultsSheet;
            foreach (var path in variableSelector1.SelectedVariablePaths)
            {
                var i = path.LastIndexOf(".");
                sheet.AddVariable(path.Substring(0, i), path.Substring(i + 1));
            }
            sheet.Refresh();
        }
    }
}
