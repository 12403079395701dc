#pragma warning disable 1591

namespace PriraRix.LinqToSQL.TariffData
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="TariffData")]
	public class TariffDataDataContext : System.Data.Linq.DataContext
	{
		
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();

		public TariffDataDataContext(string connection) : 
				base(connection, mappingSource)
		{
		}

		public TariffDataDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}

		public TariffDataDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}

		public TariffDataDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}

		public System.Data.Linq.Table<Forecast> Forecasts
		{
			get
			{
				return this.GetTable<Forecast>();
			}
		}

		public System.Data.Linq.Table<Period> Periods
		{
			get
			{
				return this.GetTable<Period>();
			}
		}

		public System.Data.Linq.Table<PeriodSet> PeriodSets
		{
			get
			{
				return this.GetTable<PeriodSet>();
			}
		}

		public System.Data.Linq.Table<ProfileValue> ProfileValues
		{
			get
			{
				return this.GetTable<ProfileValue>();
			}
		}

		public System.Data.Linq.Table<Result> Results
		{
			get
			{
				return this.GetTable<Result>();
			}
		}

		public System.Data.Linq.Table<SpecialSetting> SpecialSettings
		{
			get
			{
				return this.GetTable<SpecialSetting>();
			}
		}

		public System.Data.Linq.Table<tblContract> tblContracts
		{
			get
			{
				return this.GetTable<tblContract>();
			}
		}

		public System.Data.Linq.Table<tblCostComponent> tblCostComponents
		{
			get
			{
				return this.GetTable<tblCostComponent>();
			}
		}

		public System.Data.Linq.Table<tblCostEquation> tblCostEquations
		{
			get
			{
				return this.GetTable<tblCostEquation>();
			}
		}

		public System.Data.Linq.Table<tblNomination> tblNominations
		{
			get
			{
				return this.GetTable<tblNomination>();
			}
		}

		public System.Data.Linq.Table<tblNominationLogic> tblNominationLogics
		{
			get
			{
				return this.GetTable<tblNominationLogic>();
			}
		}

		public System.Data.Linq.Table<tblPeakReset> tblPeakResets
		{
			get
			{
				return this.GetTable<tblPeakReset>();
			}
		}

		public System.Data.Linq.Table<tblRegime> tblRegimes
		{
			get
			{
				return this.GetTable<tblRegime>();
			}
		}

		public System.Data.Linq.Table<tblSupplyID> tblSupplyIDs
		{
			get
			{
				return this.GetTable<tblSupplyID>();
			}
		}

		public System.Data.Linq.Table<tblTierPriceRegime> tblTierPriceRegimes
		{
			get
			{
				return this.GetTable<tblTierPriceRegime>();
			}
		}

		public System.Data.Linq.Table<tblTierPrice> tblTierPrices
		{
			get
			{
				return this.GetTable<tblTierPrice>();
			}
		}

		public System.Data.Linq.Table<Tier> Tiers
		{
			get
			{
				return this.GetTable<Tier>();
			}
		}

		public System.Data.Linq.Table<VersionInfo> VersionInfos
		{
			get
			{
				return this.GetTable<VersionInfo>();
			}
		}
	}
}
#pragma warning restore 1591
