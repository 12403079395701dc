using System;
using System.Linq;
using System.Windows.Forms;
using PriraRix.LinqToSQL.TariffData;

namespace PriraRix.Controls
{
    /// <summary>
    /// Pane of the Energy Cost Summary sheet: shows a contract of the tariff database with its
    /// tiers, lets them be edited, and keeps the sheet's selected contract and its own in step.
    /// </summary>
    public partial class ContractDefinition : UserControl, IRefresh
    {
        private DatabaseManager _dm;
        private bool _selecting;

        public ContractDefinition()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The contract shown; setting it from the sheet does not select the sheet's row again.
        /// </summary>
        public string ContractName
        {
            get => Contracts.SelectedItem as string;
            set
            {
                if (value != ContractName && value != null && Contracts.Items.Contains(value))
                {
                    _selecting = true;
                    Contracts.SelectedItem = value;
                    _selecting = false;
                }
            }
        }

        public void RefreshData()
        {
            ReloadContract();
        }

        /// <summary>
        /// Reads the contracts again and shows the one that was shown, if it still exists.
        /// </summary>
        public void ReloadContract()
        {
            if (_dm == null)
            {
                return;
            }
            var name = ContractName;
            _selecting = true;
            Contracts.BeginUpdate();
            Contracts.Items.Clear();
            Contracts.Items.AddRange(_dm.TariffDataDataContext.tblContracts.Select(x => x.UtilityRef).ToArray());
            Contracts.EndUpdate();
            if (name != null && Contracts.Items.Contains(name))
            {
                Contracts.SelectedItem = name;
            }
            else
            {
                ContractProperties.SelectedObject = null;
                Tiers.DataSource = null;
            }
            _selecting = false;
        }

        private void ContractDefinition_Load(object sender, EventArgs e)
        {
            _dm = AUActiveWorkbook.ActiveDatabaseManager;
            ReloadContract();
        }

        private void Contracts_SelectedIndexChanged(object sender, EventArgs e)
        {
            var name = ContractName;
            var tariffData = _dm.TariffDataDataContext;
            ContractProperties.SelectedObject = tariffData.tblContracts.FirstOrDefault(x => x.UtilityRef == name);
            // A BindingList keeps the grid editable; a tier is renamed on the sheet, so its identity stays read-only here.
            Tiers.DataSource = new System.ComponentModel.BindingList<Tier>(tariffData.Tiers.Where(x => x.UtilityRef == name).OrderBy(x => x.TierID).ToList());
            Tiers.Columns["TierID"].ReadOnly = Tiers.Columns["UtilityRef"].ReadOnly = true;
            if (!_selecting)
            {
                AUActiveWorkbook.ActiveAUSheets.EnergyCostSummarySheet.SelectContract(name);
            }
        }

        private void Apply_Click(object sender, EventArgs e)
        {
            Tiers.EndEdit();
            var tariffData = _dm.TariffDataDataContext;
            // A tier made time dependant gets a price row, at its own price, for each period that lacks one.
            foreach (var tier in ((System.Collections.Generic.IEnumerable<Tier>)Tiers.DataSource ?? new Tier[0]).Where(x => x.TimeDependant == 1))
            {
                for (int period = 1; period <= _dm.GetNumPeriods(); period++)
                {
                    if (!tariffData.ProfileValues.Any(x => x.TierID == tier.TierID && x.PeriodID == period.ToString()))
                    {
                        tariffData.ProfileValues.InsertOnSubmit(new ProfileValue { ID = tier.TierID + "." + period, TierID = tier.TierID, PeriodID = period.ToString(), FixedCost = tier.FixedCost, VariableCost = tier.VariableCost });
                    }
                }
            }
            tariffData.SubmitChanges();
            // The sheet shows the contract as saved, not the values it held before.
            AUActiveWorkbook.ActiveAUSheets.EnergyCostSummarySheet.PopulateSheet(ContractName);
            ReloadContract();
        }
    }
}
