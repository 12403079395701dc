#pragma warning disable 1591

namespace PriraRix.LinqToSQL.Interface
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="Interface")]
	public partial class InterfaceDataContext : System.Data.Linq.DataContext
	{
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();

    #region Extensibility Method Definitions
    partial void OnCreated();
    #endregion
		
		public InterfaceDataContext(string connection) : 
				base(connection, mappingSource)
		{
			this.OnCreated();
		}
		
		public InterfaceDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
			this.OnCreated();
		}
		
		public InterfaceDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			this.OnCreated();
		}
		
		public InterfaceDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			this.OnCreated();
		}
	
		public System.Data.Linq.Table<Balance> Balances
		{
			get
			{
				return this.GetTable<Balance>();
			}
		}
		
		public System.Data.Linq.Table<BinVar> BinVars
		{
			get
			{
				return this.GetTable<BinVar>();
			}
		}
		
		public System.Data.Linq.Table<Coeff> Coeffs
		{
			get
			{
				return this.GetTable<Coeff>();
			}
		}
		
		public System.Data.Linq.Table<Connectivity> Connectivities
		{
			get
			{
				return this.GetTable<Connectivity>();
			}
		}
		
		public System.Data.Linq.Table<ConstCoeff> ConstCoeffs
		{
			get
			{
				return this.GetTable<ConstCoeff>();
			}
		}
		
		public System.Data.Linq.Table<Contract> Contracts
		{
			get
			{
				return this.GetTable<Contract>();
			}
		}
		
		public System.Data.Linq.Table<CustomFlag> CustomFlags
		{
			get
			{
				return this.GetTable<CustomFlag>();
			}
		}
		
		public System.Data.Linq.Table<CustomSetting> CustomSettings
		{
			get
			{
				return this.GetTable<CustomSetting>();
			}
		}
		
		public System.Data.Linq.Table<Elec> Elecs
		{
			get
			{
				return this.GetTable<Elec>();
			}
		}
		
		public System.Data.Linq.Table<Equation> Equations
		{
			get
			{
				return this.GetTable<Equation>();
			}
		}
		
		public System.Data.Linq.Table<FlowFrac> FlowFracs
		{
			get
			{
				return this.GetTable<FlowFrac>();
			}
		}
		
		public System.Data.Linq.Table<Fuel> Fuels
		{
			get
			{
				return this.GetTable<Fuel>();
			}
		}
		
		public System.Data.Linq.Table<KeyCon> KeyCons
		{
			get
			{
				return this.GetTable<KeyCon>();
			}
		}
		
		public System.Data.Linq.Table<KeyVar> KeyVars
		{
			get
			{
				return this.GetTable<KeyVar>();
			}
		}
		
		public System.Data.Linq.Table<Limit> Limits
		{
			get
			{
				return this.GetTable<Limit>();
			}
		}
		
		public System.Data.Linq.Table<MargCost> MargCosts
		{
			get
			{
				return this.GetTable<MargCost>();
			}
		}
		
		public System.Data.Linq.Table<ModelVar> ModelVars
		{
			get
			{
				return this.GetTable<ModelVar>();
			}
		}
		
		public System.Data.Linq.Table<MPSname> MPSnames
		{
			get
			{
				return this.GetTable<MPSname>();
			}
		}
		
		public System.Data.Linq.Table<OptFlag> OptFlags
		{
			get
			{
				return this.GetTable<OptFlag>();
			}
		}
		
		public System.Data.Linq.Table<OptInput> OptInputs
		{
			get
			{
				return this.GetTable<OptInput>();
			}
		}
		
		public System.Data.Linq.Table<OptInputMod> OptInputMods
		{
			get
			{
				return this.GetTable<OptInputMod>();
			}
		}
		
		public System.Data.Linq.Table<OptResult> OptResults
		{
			get
			{
				return this.GetTable<OptResult>();
			}
		}
		
		public System.Data.Linq.Table<Port> Ports
		{
			get
			{
				return this.GetTable<Port>();
			}
		}
		
		public System.Data.Linq.Table<Range> Ranges
		{
			get
			{
				return this.GetTable<Range>();
			}
		}
		
		public System.Data.Linq.Table<RangeInput> RangeInputs
		{
			get
			{
				return this.GetTable<RangeInput>();
			}
		}
		
		public System.Data.Linq.Table<RangeSetting> RangeSettings
		{
			get
			{
				return this.GetTable<RangeSetting>();
			}
		}
		
		public System.Data.Linq.Table<Size> Sizes
		{
			get
			{
				return this.GetTable<Size>();
			}
		}
		
		public System.Data.Linq.Table<SpecialSetting> SpecialSettings
		{
			get
			{
				return this.GetTable<SpecialSetting>();
			}
		}
		
		public System.Data.Linq.Table<Steam> Steams
		{
			get
			{
				return this.GetTable<Steam>();
			}
		}
		
		public System.Data.Linq.Table<tblContract> tblContracts
		{
			get
			{
				return this.GetTable<tblContract>();
			}
		}
		
		public System.Data.Linq.Table<tblForecast> tblForecasts
		{
			get
			{
				return this.GetTable<tblForecast>();
			}
		}
		
		public System.Data.Linq.Table<tblPeriod> tblPeriods
		{
			get
			{
				return this.GetTable<tblPeriod>();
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Balances")]
	public partial class Balance
	{
		
		private string _BlockID;
		
		private System.Nullable<int> _BalNumber;
		
		private string _BalVarID;
		
		private System.Nullable<double> _Coeff;
    #region Extensibility Method Definitions
    partial void OnCreated();
    #endregion

		public Balance()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BlockID", DbType="NVarChar(255)")]
		public string BlockID
		{
			get
			{
				return this._BlockID;
			}
			set
			{
				if ((this._BlockID != value))
				{
					this._BlockID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BalNumber", DbType="Int")]
		public System.Nullable<int> BalNumber
		{
			get
			{
				return this._BalNumber;
			}
			set
			{
				if ((this._BalNumber != value))
				{
					this._BalNumber = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BalVarID", DbType="NVarChar(255)")]
		public string BalVarID
		{
			get
			{
				return this._BalVarID;
			}
			set
			{
				if ((this._BalVarID != value))
				{
					this._BalVarID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Coeff", DbType="Float")]
		public System.Nullable<double> Coeff
		{
			get
			{
				return this._Coeff;
			}
			set
			{
				if ((this._Coeff != value))
				{
					this._Coeff = value;
				}
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.BinVars")]
	public partial class BinVar
	{
		
		private string _BlockID;
		
		private string _BinVarID;
		
		private System.Nullable<int> _value;
    #region Extensibility Method Definitions
    partial void OnCreated();
    #endregion

		public BinVar()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BlockID", DbType="NVarChar(255)")]
		public string BlockID
		{
			get
			{
				return this._BlockID;
			}
			set
			{
				if ((this._BlockID != value))
				{
					this._BlockID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BinVarID", DbType="NVarChar(255)")]
		public string BinVarID
		{
			get
			{
				return this._BinVarID;
			}
			set
			{
				if ((this._BinVarID != value))
				{
					this._BinVarID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_value", DbType="Int")]
		public System.Nullable<int> value
		{
			get
			{
				return this._value;
			}
			set
			{
				if ((this._value != value))
				{
					this._value = value;
				}
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Coeffs")]
	public partial class Coeff
	{
		
		private string _BlockID;
		
		private System.Nullable<int> _EqnNumber;
		
		private System.Nullable<int> _Seg;
		
		private string _KeyPort;
		
		private System.Nullable<double> _CoeffB;
		
		private System.Nullable<double> _CoeffC;
    #region Extensibility Method Definitions
    partial void OnCreated();
    #endregion

		public Coeff()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BlockID", DbType="NVarChar(255)")]
		public string BlockID
		{
			get
			{
				return this._BlockID;
			}
			set
			{
				if ((this._BlockID != value))
				{
					this._BlockID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EqnNumber", DbType="Int")]
		public System.Nullable<int> EqnNumber
		{
			get
			{
				return this._EqnNumber;
			}
			set
			{
				if ((this._EqnNumber != value))
				{
					this._EqnNumber = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Seg", DbType="Int")]
		public System.Nullable<int> Seg
		{
			get
			{
				return this._Seg;
			}
			set
			{
				if ((this._Seg != value))
				{
					this._Seg = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KeyPort", DbType="NVarChar(255)")]
		public string KeyPort
		{
			get
			{
				return this._KeyPort;
			}
			set
			{
				if ((this._KeyPort != value))
				{
					this._KeyPort = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CoeffB", DbType="Float")]
		public System.Nullable<double> CoeffB
		{
			get
			{
				return this._CoeffB;
			}
			set
			{
				if ((this._CoeffB != value))
				{
					this._CoeffB = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CoeffC", DbType="Float")]
		public System.Nullable<double> CoeffC
		{
			get
			{
				return this._CoeffC;
			}
			set
			{
				if ((this._CoeffC != value))
				{
					this._CoeffC = value;
				}
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Connectivity")]
	public partial class Connectivity
	{
		
		private string _BlockID;
		
		private string _PortID;
		
		private string _StreamID;
		
		private System.Nullable<int> _Value;
		
		private System.Nullable<double> _MinFlow;
		
		private System.Nullable<double> _MaxFlow;
    #region Extensibility Method Definitions
    partial void OnCreated();
    #endregion

		public Connectivity()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BlockID", DbType="NVarChar(255)")]
		public string BlockID
		{
			get
			{
				return this._BlockID;
			}
			set
			{
				if ((this._BlockID != value))
				{
					this._BlockID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PortID", DbType="NVarChar(255)")]
		public string PortID
		{
			get
			{
				return this._PortID;
			}
			set
			{
				if ((this._PortID != value))
				{
					this._PortID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StreamID", DbType="NVarChar(255)")]
		public string StreamID
		{
			get
			{
				return this._StreamID;
			}
			set
			{
				if ((this._StreamID != value))
				{
					this._StreamID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Value", DbType="Int")]
		public System.Nullable<int> Value
		{
			get
			{
				return this._Value;
			}
			set
			{
				if ((this._Value != value))
				{
					this._Value = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MinFlow", DbType="Float")]
		public System.Nullable<double> MinFlow
		{
			get
			{
				return this._MinFlow;
			}
			set
			{
				if ((this._MinFlow != value))
				{
					this._MinFlow = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaxFlow", DbType="Float")]
		public System.Nullable<double> MaxFlow
		{
			get
			{
				return this._MaxFlow;
			}
			set
			{
				if ((this._MaxFlow != value))
				{
					this._MaxFlow = value;
				}
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ConstCoeffs")]
	public partial class ConstCoeff
	{
		
		private string _BlockID;
		
		private System.Nullable<int> _EqnNumber;
		
		private System.Nullable<int> _Seg;
		
		private string _KeyPort;
		
		private string _ConstID;
		
		private System.Nullable<double> _CoeffC;
    #region Extensibility Method Definitions
    partial void OnCreated();
    #endregion

		public ConstCoeff()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BlockID", DbType="NVarChar(255)")]
		public string BlockID
		{
			get
			{
				return this._BlockID;
			}
			set
			{
				if ((this._BlockID != value))
				{
					this._BlockID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EqnNumber", DbType="Int")]
		public System.Nullable<int> EqnNumber
		{
			get
			{
				return this._EqnNumber;
			}
			set
			{
				if ((this._EqnNumber != value))
				{
					this._EqnNumber = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Seg", DbType="Int")]
		public System.Nullable<int> Seg
		{
			get
			{
				return this._Seg;
			}
			set
			{
				if ((this._Seg != value))
				{
					this._Seg = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KeyPort", DbType="NVarChar(255)")]
		public string KeyPort
		{
			get
			{
				return this._KeyPort;
			}
			set
			{
				if ((this._KeyPort != value))
				{
					this._KeyPort = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConstID", DbType="NVarChar(255)")]
		public string ConstID
		{
			get
			{
				return this._ConstID;
			}
			set
			{
				if ((this._ConstID != value))
				{
					this._ConstID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CoeffC", DbType="Float")]
		public System.Nullable<double> CoeffC
		{
			get
			{
				return this._CoeffC;
			}
			set
			{
				if ((this._CoeffC != value))
				{
					this._CoeffC = value;
				}
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Contracts")]
	public partial class Contract
	{
		
		private string _CtrctID;
		
		private string _UtilityRef;
		
		private System.Nullable<int> _IsNew;
		
		private System.Nullable<int> _IsBC;
		
		private System.Nullable<int> _MPPrice;
		
		private System.Nullable<double> _VariableCost;
		
		private System.Nullable<double> _FixedCost;
		
		private string _Type;
		
		private System.Nullable<double> _Min;
		
		private System.Nullable<double> _Max;
		
		private System.Nullable<double> _AnnMin;
		
		private System.Nullable<double> _AnnMax;
		
		private System.Nullable<int> _Priority;
    #region Extensibility Method Definitions
    partial void OnCreated();
    #endregion

		public Contract()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CtrctID", DbType="NVarChar(255)")]
		public string CtrctID
		{
			get
			{
				return this._CtrctID;
			}
			set
			{
				if ((this._CtrctID != value))
				{
					this._CtrctID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UtilityRef", DbType="NVarChar(255)")]
		public string UtilityRef
		{
			get
			{
				return this._UtilityRef;
			}
			set
			{
				if ((this._UtilityRef != value))
				{
					this._UtilityRef = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsNew", DbType="Int")]
		public System.Nullable<int> IsNew
		{
			get
			{
				return this._IsNew;
			}
			set
			{
				if ((this._IsNew != value))
				{
					this._IsNew = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsBC", DbType="Int")]
		public System.Nullable<int> IsBC
		{
			get
			{
				return this._IsBC;
			}
			set
			{
				if ((this._IsBC != value))
				{
					this._IsBC = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MPPrice", DbType="Int")]
		public System.Nullable<int> MPPrice
		{
			get
			{
				return this._MPPrice;
			}
			set
			{
				if ((this._MPPrice != value))
				{
					this._MPPrice = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VariableCost", DbType="Float")]
		public System.Nullable<double> VariableCost
		{
			get
			{
				return this._VariableCost;
			}
			set
			{
				if ((this._VariableCost != value))
				{
					this._VariableCost = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FixedCost", DbType="Float")]
		public System.Nullable<double> FixedCost
		{
			get
			{
				return this._FixedCost;
			}
			set
			{
				if ((this._FixedCost != value))
				{
					this._FixedCost = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="NVarChar(255)")]
		public string Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this._Type = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Min", DbType="Float")]
		public System.Nullable<double> Min
		{
			get
			{
				return this._Min;
			}
			set
			{
				if ((this._Min != value))
				{
					this._Min = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Max", DbType="Float")]
		public System.Nullable<double> Max
		{
			get
			{
				return this._Max;
			}
			set
			{
				if ((this._Max != value))
				{
					this._Max = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AnnMin", DbType="Float")]
		public System.Nullable<double> AnnMin
		{
			get
			{
				return this._AnnMin;
			}
			set
			{
				if ((this._AnnMin != value))
				{
					this._AnnMin = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AnnMax", DbType="Float")]
		public System.Nullable<double> AnnMax
		{
			get
			{
				return this._AnnMax;
			}
			set
			{
				if ((this._AnnMax != value))
				{
					this._AnnMax = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Priority", DbType="Int")]
		public System.Nullable<int> Priority
		{
			get
			{
				return this._Priority;
			}
			set
			{
				if ((this._Priority != value))
				{
					this._Priority = value;
				}
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CustomFlags")]
	public partial class CustomFlag : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _FlagNumber;
		
		private string _FlagID;
		
		private string _Flag_Description;
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnFlagNumberChanging(string value);
    partial void OnFlagNumberChanged();
    partial void OnFlagIDChanging(string value);
    partial void OnFlagIDChanged();
    partial void OnFlag_DescriptionChanging(string value);
    partial void OnFlag_DescriptionChanged();
    #endregion
		
		public CustomFlag()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FlagNumber", DbType="NVarChar(255) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string FlagNumber
		{
			get
			{
				return this._FlagNumber;
			}
			set
			{
				if ((this._FlagNumber != value))
				{
					this.OnFlagNumberChanging(value);
					this.SendPropertyChanging();
					this._FlagNumber = value;
					this.SendPropertyChanged("FlagNumber");
					this.OnFlagNumberChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FlagID", DbType="NVarChar(255)")]
		public string FlagID
		{
			get
			{
				return this._FlagID;
			}
			set
			{
				if ((this._FlagID != value))
				{
					this.OnFlagIDChanging(value);
					this.SendPropertyChanging();
					this._FlagID = value;
					this.SendPropertyChanged("FlagID");
					this.OnFlagIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Flag Description]", Storage="_Flag_Description", DbType="NVarChar(255)")]
		public string Flag_Description
		{
			get
			{
				return this._Flag_Description;
			}
			set
			{
				if ((this._Flag_Description != value))
				{
					this.OnFlag_DescriptionChanging(value);
					this.SendPropertyChanging();
					this._Flag_Description = value;
					this.SendPropertyChanged("Flag_Description");
					this.OnFlag_DescriptionChanged();
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CustomSettings")]
	public partial class CustomSetting
	{
		
		private string _Param;
		
		private System.Nullable<double> _Value;
    #region Extensibility Method Definitions
    partial void OnCreated();
    #endregion

		public CustomSetting()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Param", DbType="NVarChar(255)")]
		public string Param
		{
			get
			{
				return this._Param;
			}
			set
			{
				if ((this._Param != value))
				{
					this._Param = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Value", DbType="Float")]
		public System.Nullable<double> Value
		{
			get
			{
				return this._Value;
			}
			set
			{
				if ((this._Value != value))
				{
					this._Value = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
