using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Linq;
using PriraRix.LinqToSQL.DemandData;
using PriraRix.LinqToSQL.Interface;
using PriraRix.LinqToSQL.ProfileData;
using PriraRix.LinqToSQL.TariffData;

namespace PriraRix
{
    /// <summary>
    /// The four databases of the open case, one long-lived context each, so that changes a caller
    /// leaves pending are submitted later by CommitData or another caller's SubmitChanges. Their
    /// locations are the connection strings the optimiser hands out; the ADO.NET provider is the
    /// DatabaseProvider setting (System.Data.SqlClient by default).
    /// </summary>
    internal class DatabaseManager
    {
        private ProfileDataDataContext _profileData;
        private TariffDataDataContext _tariffData;
        private DemandDataDataContext _demandData;
        private InterfaceDataContext _interface;

        public DatabaseManager() { }

        private static dynamic Optimiser => AUActiveWorkbook.ActiveAUHelper.AMApp["AUOptimiser.Oleinterface"];

        private static IDbConnection Connect(string location)
        {
            string provider = ConfigurationManager.AppSettings["DatabaseProvider"];
            var factory = DbProviderFactories.GetFactory(string.IsNullOrWhiteSpace(provider) ? "System.Data.SqlClient" : provider);
            var connection = factory.CreateConnection();
            connection.ConnectionString = location;
            return connection;
        }

        public ProfileDataDataContext ProfileDataDataContext => _profileData ?? (_profileData = new ProfileDataDataContext(Connect(Optimiser.GetProfileDB())));

        public TariffDataDataContext TariffDataDataContext => _tariffData ?? (_tariffData = new TariffDataDataContext(Connect(Optimiser.GetTariffDB())));

        public DemandDataDataContext DemandDataDataContext => _demandData ?? (_demandData = new DemandDataDataContext(Connect(Optimiser.GetDemandDB())));

        public InterfaceDataContext InterfaceDataContext => _interface ?? (_interface = new InterfaceDataContext(Connect(Optimiser.GetInterfaceDB())));

        /// <summary>
        /// Opens each database once; the first that cannot be reached is reported by name.
        /// </summary>
        public void CheckDatabases()
        {
            var databases = new (string Name, Func<System.Data.Linq.DataContext> Context)[]
            {
                ("profile", () => ProfileDataDataContext), ("tariff", () => TariffDataDataContext),
                ("demand", () => DemandDataDataContext), ("interface", () => InterfaceDataContext),
            };
            foreach (var (name, context) in databases)
            {
                try
                {
                    var connection = context().Connection;
                    if (connection.State != ConnectionState.Open)
                    {
                        connection.Open();
                        connection.Close();
                    }
                }
                catch (Exception ex)
                {
                    throw new InvalidOperationException($"Cannot connect to the {name} database: {ex.Message}", ex);
                }
            }
        }

        public int GetNumPeriods() => TariffDataDataContext.Periods.Count();

        /// <summary>
        /// The length of a period in hours.
        /// </summary>
        public double GetPeriodLength(int period)
        {
            return DemandDataDataContext.Periods.Where(p => p.PeriodNo == period).Select(p => p.PeriodLength).ToList().FirstOrDefault() ?? 0;
        }

        private static UOMSheet Units => AUActiveWorkbook.ActiveAUSheets.UOMSheet;

        /// <summary>
        /// The physical quantity of a unit in the units table.
        /// </summary>
        public string GetUnitsType(string units) => Units.GetPhysicalQuantity(units);

        /// <summary>
        /// Every unit of the same physical quantity as the given one.
        /// </summary>
        public string[] GetUnitsList(string units)
        {
            string quantity = GetUnitsType(units);
            return quantity == null ? new[] { units } : Units.GetAUUnitsList(quantity);
        }

        /// <summary>
        /// Converts a value given in fromUnits into toUnits; units the table does not hold are
        /// taken as equal.
        /// </summary>
        public double Convert(string toUnits, string fromUnits, double value)
        {
            string quantity = GetUnitsType(fromUnits) ?? GetUnitsType(toUnits);
            return Units.Convert(quantity, fromUnits, toUnits, value) ?? value;
        }

        /// <summary>
        /// One row per tier with its contract's usage to date and forecast, as the Costs sheet lists them.
        /// </summary>
        public DataTable GetCostValues()
        {
            var table = new DataTable("Costs");
            foreach (var column in new[] { "TierID", "VariableCost", "FixedCost", "MinRate", "MaxRate", "MinUsage", "MaxUsage", "Priority", "UsedToDate", "Forecast", "BuyOrSell", "DoPeak", "PeakPrice", "Oldpeak" })
            {
                table.Columns.Add(column, column == "TierID" ? typeof(string) : column == "Priority" || column == "BuyOrSell" ? typeof(int) : typeof(double));
            }
            var contracts = TariffDataDataContext.tblContracts.ToList();
            foreach (var tier in TariffDataDataContext.Tiers.ToList().OrderBy(t => t.UtilityRef).ThenBy(t => t.Priority))
            {
                var contract = contracts.FirstOrDefault(c => c.UtilityRef == tier.UtilityRef);
                table.Rows.Add(tier.TierID, tier.VariableCost ?? 0, tier.FixedCost ?? 0, tier.MinRate ?? 0, tier.MaxRate ?? 0, tier.MinUsage ?? 0,
                    tier.MaxUsage ?? 0, tier.Priority ?? 0, contract?.UsedToDate ?? 0, contract?.Forecast ?? 0, contract?.BuyOrSell ?? 0, (double)(contract?.DoPeak ?? 0),
                    contract?.PeakPrice ?? 0, contract?.OldPeak ?? 0);
            }
            return table;
        }

        /// <summary>
        /// Sets an optimiser flag (OptFlags: FlagNumber to FlagID), adding it where missing.
        /// </summary>
        public void SetOptFlag(int id, string flag)
        {
            string number = id.ToString();
            var row = InterfaceDataContext.OptFlags.Where(f => f.FlagNumber == number).ToList().FirstOrDefault();
            if (row == null)
            {
                InterfaceDataContext.OptFlags.InsertOnSubmit(new OptFlag { FlagNumber = number, FlagID = flag });
            }
            else
            {
                row.FlagID = flag;
            }
            InterfaceDataContext.SubmitChanges();
        }

        /// <summary>
        /// Tells the optimiser which period a multi-run optimises next (special setting PeriodToRun).
        /// The table has no key, so its row is written by command rather than tracked.
        /// </summary>
        public void SetPeriodToRun(int period)
        {
            if (InterfaceDataContext.ExecuteCommand("UPDATE SpecialSettings SET Value = {0} WHERE Param = {1}", period, "PeriodToRun") == 0)
            {
                InterfaceDataContext.ExecuteCommand("INSERT INTO SpecialSettings (Param, Value) VALUES ({0}, {1})", "PeriodToRun", period);
            }
        }

        /// <summary>
        /// Submits what every context holds pending.
        /// </summary>
        public void CommitData()
        {
            ProfileDataDataContext.SubmitChanges();
            TariffDataDataContext.SubmitChanges();
            DemandDataDataContext.SubmitChanges();
            InterfaceDataContext.SubmitChanges();
        }

        /// <summary>
        /// Drops the interface context, so that the next use reads what the optimiser and direct
        /// commands changed; a caller still holding the old one can go on using it.
        /// </summary>
        public void ReLoadInterface()
        {
            _interface = null;
        }
    }
}
