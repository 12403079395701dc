// Stand-in for the optimiser object the simulator hands out as "AUOptimiser.Oleinterface", and for
// its OptControl. It does plain work from the case and the databases: each profile port flows at
// its profile value of the period, the summed demand is bought through each contract's tiers in
// priority order, and the flows and the marginal tier costs are written to the interface database.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace SimulatorStandIn
{
    public class Optimiser : Automation
    {
        internal readonly Case Case;

        internal Optimiser(Case owner)
        {
            Case = owner;
            OptControl = new OptControl(this);
        }

        public OptControl OptControl { get; }

        public string GetProfileDB() => Case.Databases["Profile"];
        public string GetTariffDB() => Case.Databases["Tariff"];
        public string GetDemandDB() => Case.Databases["Demand"];
        public string GetInterfaceDB() => Case.Databases["Interface"];

        public int GetNumEquipment() => Case.Ports.Select(p => p.Block).Distinct().Count();

        public int GetNumPortsInBlock(ref string[] blocks)
        {
            blocks = Case.Ports.Select(p => p.Block).Distinct().ToArray();
            return Case.Ports.Count;
        }

        /// <summary>
        /// Fills the equipment names, then per port: "block.port", its variable, label, bounds,
        /// legend, value type and units.
        /// </summary>
        public void GetPropertyRecordInfo(ref string[] name, ref string[] model, ref string[] phase, ref string[] basis, ref string[] lowLimit,
            ref string[] uppLimit, ref double[] lowerLimit, ref double[] upperLimit, ref string[] scale, ref string[] variables, ref string[] variableValue)
        {
            var ports = Case.Ports;
            name = ports.Select(p => p.Block).Distinct().ToArray();
            model = ports.Select(p => p.Block + "." + p.Name).ToArray();
            phase = ports.Select(p => p.VariablePath).ToArray();
            basis = ports.Select(p => p.Label).ToArray();
            lowLimit = ports.Select(p => p.Min.ToString()).ToArray();
            uppLimit = ports.Select(p => p.Max.ToString()).ToArray();
            lowerLimit = ports.Select(p => p.Min).ToArray();
            upperLimit = ports.Select(p => p.Max).ToArray();
            scale = ports.Select(p => p.Legend).ToArray();
            variables = ports.Select(p => p.ValueType).ToArray();
            variableValue = ports.Select(p => p.Units).ToArray();
        }

        public void CreateOptInput(int mode) => Case.Log("Optimiser input created from the online profiles");
        public void GetData() => Case.Log("Optimiser data read from the databases");
        public void ProcessInput() => Case.Log("Optimiser input processed");

        /// <summary>
        /// Writes the period's optimised port flows into the variables the case ties to the ports.
        /// </summary>
        public void UpdateFlowsheet(int period)
        {
            var results = Query(GetInterfaceDB(), "SELECT BlockName, PortName, PortID, Flow, ResultType FROM OptResults WHERE TimePeriod = @p0", period);
            foreach (var port in Case.Ports.Where(p => !string.IsNullOrEmpty(p.VariablePath)))
            {
                var row = results.Rows.Cast<DataRow>().FirstOrDefault(r => r["BlockName"].ToString() == port.Block && r["PortName"].ToString() == port.Name && r["ResultType"].ToString() != "Cntrct");
                if (row != null && Case.Variables.TryGetValue(port.VariablePath, out var variable))
                {
                    variable.Stored = Convert.ToDouble(row["Flow"]);
                }
                if (row != null && Case.Variables.TryGetValue($"{port.Block}.PDvalue(\"{port.Name}\")", out var plantData))
                {
                    plantData.Stored = Convert.ToDouble(row["Flow"]);
                }
            }
            var prices = Query(GetTariffDB(), "SELECT t.TierID, t.VariableCost, c.BlockName FROM Tiers t JOIN tblContracts c ON c.UtilityRef = t.UtilityRef");
            foreach (DataRow row in results.Rows.Cast<DataRow>().Where(r => r["ResultType"].ToString() == "Cntrct"))
            {
                var tier = prices.Rows.Cast<DataRow>().FirstOrDefault(p => p["TierID"].ToString() == row["PortName"].ToString());
                if (tier == null) continue;
                var flow = Convert.ToDouble(row["Flow"]);
                if (Case.Variables.TryGetValue($"{tier["BlockName"]}.ContractFlow(\"{tier["TierID"]}\")", out var flowVariable)) flowVariable.Stored = flow;
                if (Case.Variables.TryGetValue($"{tier["BlockName"]}.ContractCost(\"{tier["TierID"]}\")", out var costVariable) && tier["VariableCost"] is double price) costVariable.Stored = flow * price;
            }
            Case.Log($"Flowsheet updated with the results of period {period}");
        }

        internal static DataTable Query(string connectionString, string sql, params object[] values)
        {
            using (var connection = Case.Connect(connectionString))
            using (var command = Command(connection, sql, values))
            using (var reader = command.ExecuteReader())
            {
                var table = new DataTable();
                for (int i = 0; i < reader.FieldCount; i++) table.Columns.Add(reader.GetName(i), typeof(object));
                while (reader.Read())
                {
                    var row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    table.Rows.Add(row);
                }
                return table;
            }
        }

        internal static DbCommand Command(DbConnection connection, string sql, params object[] values)
        {
            var command = connection.CreateCommand();
            command.CommandText = sql;
            for (int i = 0; i < values.Length; i++)
            {
                var parameter = command.CreateParameter();
                parameter.ParameterName = "@p" + i;
                parameter.Value = values[i] ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }
    }

    public class OptControl : Automation
    {
        private readonly Optimiser _optimiser;
        private readonly Dictionary<string, object> _settings = new Dictionary<string, object>();
        private readonly List<object[]> _results = new List<object[]>();
        private readonly List<object[]> _marginal = new List<object[]>();
        private int _periods = -1;
        private bool _solved;

        internal OptControl(Optimiser optimiser) => _optimiser = optimiser;

        private Case Case => _optimiser.Case;

        public string GetState() => "OK";

        public void SetDashDCV(string name, double value) => _settings[name] = value;
        public void SetDashICV(string name, int value) => _settings[name] = value;

        public void GenerateMatrix()
        {
            _periods = Optimiser.Query(_optimiser.GetTariffDB(), "SELECT COUNT(*) FROM Periods").Rows[0][0] is object n ? Convert.ToInt32(n) : 0;
            _solved = false;
            Case.Log($"Matrix generated for {_periods} periods");
        }

        /// <summary>
        /// 4 (optimal) once solved, 5 (no solution) without periods, 0 before a matrix exists.
        /// </summary>
        public int GetOptStatus() => _periods < 0 ? 0 : _solved ? 4 : 5;

        public void Optimise()
        {
            _results.Clear();
            _marginal.Clear();
            if (_periods <= 0)
            {
                Case.Log("No periods to optimise");
                return;
            }
            var profile = _optimiser.GetProfileDB();
            var tariff = _optimiser.GetTariffDB();
            var run = Optimiser.Query(_optimiser.GetInterfaceDB(), "SELECT Value FROM SpecialSettings WHERE Param = @p0", "PeriodToRun");
            var mode = Optimiser.Query(_optimiser.GetInterfaceDB(), "SELECT FlagID FROM OptFlags WHERE FlagNumber = @p0", "10");
            var multiRun = mode.Rows.Count > 0 && mode.Rows[0][0].ToString() == "MultiRun";
            var only = multiRun && run.Rows.Count > 0 && run.Rows[0][0] != DBNull.Value ? Convert.ToInt32(run.Rows[0][0]) : 0;
            var demand = Optimiser.Query(profile, "SELECT m.ID, e.EquipmentID, e.PortName, v.OrderNumber, v.DemandMax FROM tblDemandVarMaps m JOIN tblEquipmentProperties e ON e.ID = m.EquipmentPropId JOIN tblDemandProfileValues v ON v.DemandProfileVarId = m.ID");
            var availability = Optimiser.Query(profile, "SELECT m.ID, e.EquipmentID, e.PortName, v.OrderNumber, v.AvailabilityMax FROM tblAvailVarMaps m JOIN tblEquipmentProperties e ON e.ID = m.EquipmentPropId JOIN tblAvailabilityProfileValues v ON v.AvailabilityVarId = m.ID");
            var contracts = Optimiser.Query(tariff, "SELECT UtilityRef, BlockName, PortName, ContractType FROM tblContracts");
            var tiers = Optimiser.Query(tariff, "SELECT TierID, UtilityRef, VariableCost, FixedCost, MaxRate, Priority FROM Tiers");
            var lengths = Optimiser.Query(_optimiser.GetDemandDB(), "SELECT PeriodNo, PeriodLength FROM Period");
            var prices = new Dictionary<int, double>();
            for (int period = 1; period <= _periods; period++)
            {
                if (only > 0 && period != only) continue;
                double power = 0, load = 0, cost = 0;
                foreach (DataRow row in demand.Rows.Cast<DataRow>().Where(r => Convert.ToInt32(r["OrderNumber"]) == period))
                {
                    var flow = row["DemandMax"] == DBNull.Value ? 0 : Convert.ToDouble(row["DemandMax"]);
                    if (IsPower(row["EquipmentID"].ToString(), row["PortName"].ToString())) power += flow; else load += flow;
                    _results.Add(new object[] { period, row["EquipmentID"], row["PortName"], row["PortName"], flow, "Demand" });
                }
                foreach (DataRow row in availability.Rows.Cast<DataRow>().Where(r => Convert.ToInt32(r["OrderNumber"]) == period))
                {
                    var flow = row["AvailabilityMax"] == DBNull.Value ? 0 : Convert.ToDouble(row["AvailabilityMax"]);
                    _results.Add(new object[] { period, row["EquipmentID"], row["PortName"], row["PortName"], flow, "Availability" });
                }
                foreach (DataRow contract in contracts.Rows)
                {
                    var remaining = contract["ContractType"].ToString() == "Elec" ? power : load;
                    double marginal = 0;
                    foreach (var tier in tiers.Rows.Cast<DataRow>().Where(t => t["UtilityRef"].ToString() == contract["UtilityRef"].ToString())
                        .OrderBy(t => t["Priority"] == DBNull.Value ? int.MaxValue : Convert.ToInt32(t["Priority"])))
                    {
                        var max = tier["MaxRate"] == DBNull.Value ? double.MaxValue : Convert.ToDouble(tier["MaxRate"]);
                        var flow = Math.Min(remaining, max);
                        var price = tier["VariableCost"] == DBNull.Value ? 0 : Convert.ToDouble(tier["VariableCost"]);
                        remaining -= flow;
                        cost += flow * price + (tier["FixedCost"] == DBNull.Value ? 0 : Convert.ToDouble(tier["FixedCost"]));
                        if (flow > 0) marginal = price;
                        _results.Add(new object[] { period, contract["UtilityRef"], tier["TierID"], tier["TierID"], flow, "Cntrct" });
                    }
                    prices[period] = Math.Max(prices.TryGetValue(period, out var p) ? p : 0, marginal);
                }
                var hours = lengths.Rows.Cast<DataRow>().Where(r => Convert.ToInt32(r["PeriodNo"]) == period).Select(r => r["PeriodLength"]).FirstOrDefault();
                foreach (var port in _results.Where(r => (int)r[0] == period && (string)r[5] != "Cntrct").ToList())
                {
                    _marginal.Add(new object[] { period, port[1], port[2], port[1] + "." + port[2], prices.TryGetValue(period, out var price) ? price * (hours is double h ? h : 1) : 0 });
                }
                Case.Log($"Period {period}: steam {load}, power {power}, cost {cost}");
            }
            _solved = true;
            Case.Log("Optimal solution found");
        }

        /// <summary>
        /// A power port is one whose variable in the case has the Power quantity.
        /// </summary>
        private bool IsPower(string block, string portName)
        {
            var port = Case.Ports.FirstOrDefault(p => p.Block == block && p.Name == portName);
            return port != null && Case.Variables.TryGetValue(port.VariablePath, out var variable) && variable.PhysicalQuantity == "Power";
        }

        public void UpdateOptResults()
        {
            using (var connection = Case.Connect(_optimiser.GetInterfaceDB()))
            {
                foreach (var period in _results.Select(r => r[0]).Distinct())
                {
                    Optimiser.Command(connection, "DELETE FROM OptResults WHERE TimePeriod = @p0", period).ExecuteNonQuery();
                }
                foreach (var r in _results)
                {
                    Optimiser.Command(connection, "INSERT INTO OptResults (TimePeriod, BlockName, BlockID, PortName, PortID, Flow, ResultType) VALUES (@p0, @p1, @p1, @p2, @p3, @p4, @p5)", r).ExecuteNonQuery();
                }
            }
            Case.Log($"{_results.Count} results written");
        }

        public void RunRanging()
        {
            using (var connection = Case.Connect(_optimiser.GetInterfaceDB()))
            {
                foreach (var m in _marginal)
                {
                    Optimiser.Command(connection, "DELETE FROM MargCost WHERE TimePeriod = @p0 AND BlockName = @p1 AND PortName = @p2", m[0], m[1], m[2]).ExecuteNonQuery();
                    Optimiser.Command(connection, "INSERT INTO MargCost (TimePeriod, BlockID, PortID, MPSname, BlockName, PortName, UpperCost, LowerCost, CostUp, CostDown, Type) VALUES (@p0, @p1, @p2, @p3, @p1, @p2, @p4, @p4, @p4, @p4, 0)", m).ExecuteNonQuery();
                }
            }
            Case.Log("Marginal costs calculated");
        }

        public void PostProcess() => Case.Log("Post processing done");
    }
}
