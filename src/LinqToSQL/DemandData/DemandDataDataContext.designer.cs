namespace PriraRix.LinqToSQL.DemandData {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="DemandData")]
	public class DemandDataDataContext : System.Data.Linq.DataContext
	{
		
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		public DemandDataDataContext(string connection) : 
				base(connection, mappingSource)
		{
		}
		
		public DemandDataDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}
		
		public DemandDataDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public DemandDataDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public System.Data.Linq.Table<CalcVar> CalcVars
		{
			get
			{
				return this.GetTable<CalcVar>();
			}
		}
		
		public System.Data.Linq.Table<Config> Configs
		{
			get
			{
				return this.GetTable<Config>();
			}
		}
		
		public System.Data.Linq.Table<DemandCalc> DemandCalcs
		{
			get
			{
				return this.GetTable<DemandCalc>();
			}
		}
		
		public System.Data.Linq.Table<DemandCalcsEquation> DemandCalcsEquations
		{
			get
			{
				return this.GetTable<DemandCalcsEquation>();
			}
		}
		
		public System.Data.Linq.Table<DemandForecastingInput> DemandForecastingInputs
		{
			get
			{
				return this.GetTable<DemandForecastingInput>();
			}
		}
		
		public System.Data.Linq.Table<EquationType> EquationTypes
		{
			get
			{
				return this.GetTable<EquationType>();
			}
		}
		
		public System.Data.Linq.Table<GeneralInput> GeneralInputs
		{
			get
			{
				return this.GetTable<GeneralInput>();
			}
		}
		
		public System.Data.Linq.Table<Operator> Operators
		{
			get
			{
				return this.GetTable<Operator>();
			}
		}
		
		public System.Data.Linq.Table<Paste_Error> Paste_Errors
		{
			get
			{
				return this.GetTable<Paste_Error>();
			}
		}
		
		public System.Data.Linq.Table<Period> Periods
		{
			get
			{
				return this.GetTable<Period>();
			}
		}
		
		public System.Data.Linq.Table<PeriodMode> PeriodModes
		{
			get
			{
				return this.GetTable<PeriodMode>();
			}
		}
		
		public System.Data.Linq.Table<PeriodSet> PeriodSets
		{
			get
			{
				return this.GetTable<PeriodSet>();
			}
		}
		
		public System.Data.Linq.Table<tblDemandVar> tblDemandVars
		{
			get
			{
				return this.GetTable<tblDemandVar>();
			}
		}
		
		public System.Data.Linq.Table<tblEquationDefinition> tblEquationDefinitions
		{
			get
			{
				return this.GetTable<tblEquationDefinition>();
			}
		}
		
		public System.Data.Linq.Table<tblMode> tblModes
		{
			get
			{
				return this.GetTable<tblMode>();
			}
		}
		
		public System.Data.Linq.Table<tblModeValue> tblModeValues
		{
			get
			{
				return this.GetTable<tblModeValue>();
			}
		}
		
		public System.Data.Linq.Table<tblUserVariable> tblUserVariables
		{
			get
			{
				return this.GetTable<tblUserVariable>();
			}
		}
		
		public System.Data.Linq.Table<VersionInfo> VersionInfos
		{
			get
			{
				return this.GetTable<VersionInfo>();
			}
		}
		
		public System.Data.Linq.Table<XinVal> XinVals
		{
			get
			{
				return this.GetTable<XinVal>();
			}
		}
		
		public System.Data.Linq.Table<YoutVal> YoutVals
		{
			get
			{
				return this.GetTable<YoutVal>();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CalcVars")]
	public class CalcVar : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _DemandForecastingInputID;
		
		private string _YvalID;
		
		private string _CalcVarID;
		
		private string _Legend;
		
		private string _EqnType;
		
		private string _TagID;
		
		private System.Nullable<double> _CoeffA;
		
		private System.Nullable<double> _CoeffB;
		
		private System.Nullable<double> _CoeffC;
		
		private System.Nullable<double> _CoeffD;
		
		private System.Nullable<double> _CoeffE;
		
		private System.Nullable<double> _CoeffF;
		
		private System.Nullable<double> _CoeffG;
		
		private System.Nullable<bool> _IsZeroNotZero;
		
		private string _ModeValueID;
		
		private string _ModeID;

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		public CalcVar()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DemandForecastingInputID", DbType="NVarChar(255)")]
		public string DemandForecastingInputID
		{
			get
			{
				return this._DemandForecastingInputID;
			}
			set
			{
				if ((this._DemandForecastingInputID != value))
				{
					this.SendPropertyChanging();
					this._DemandForecastingInputID = value;
					this.SendPropertyChanged("DemandForecastingInputID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_YvalID", DbType="NVarChar(255)")]
		public string YvalID
		{
			get
			{
				return this._YvalID;
			}
			set
			{
				if ((this._YvalID != value))
				{
					this.SendPropertyChanging();
					this._YvalID = value;
					this.SendPropertyChanged("YvalID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CalcVarID", DbType="NVarChar(255) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string CalcVarID
		{
			get
			{
				return this._CalcVarID;
			}
			set
			{
				if ((this._CalcVarID != value))
				{
					this.SendPropertyChanging();
					this._CalcVarID = value;
					this.SendPropertyChanged("CalcVarID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Legend", DbType="NVarChar(255)")]
		public string Legend
		{
			get
			{
				return this._Legend;
			}
			set
			{
				if ((this._Legend != value))
				{
					this.SendPropertyChanging();
					this._Legend = value;
					this.SendPropertyChanged("Legend");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EqnType", DbType="NVarChar(255)")]
		public string EqnType
		{
			get
			{
				return this._EqnType;
			}
			set
			{
				if ((this._EqnType != value))
				{
					this.SendPropertyChanging();
					this._EqnType = value;
					this.SendPropertyChanged("EqnType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TagID", DbType="NVarChar(255)")]
		public string TagID
		{
			get
			{
				return this._TagID;
			}
			set
			{
				if ((this._TagID != value))
				{
					this.SendPropertyChanging();
					this._TagID = value;
					this.SendPropertyChanged("TagID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CoeffA", DbType="Float")]
		public System.Nullable<double> CoeffA
		{
			get
			{
				return this._CoeffA;
			}
			set
			{
				if ((this._CoeffA != value))
				{
					this.SendPropertyChanging();
					this._CoeffA = value;
					this.SendPropertyChanged("CoeffA");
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
					this.SendPropertyChanging();
					this._CoeffB = value;
					this.SendPropertyChanged("CoeffB");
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
					this.SendPropertyChanging();
					this._CoeffC = value;
					this.SendPropertyChanged("CoeffC");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CoeffD", DbType="Float")]
		public System.Nullable<double> CoeffD
		{
			get
			{
				return this._CoeffD;
			}
			set
			{
				if ((this._CoeffD != value))
				{
					this.SendPropertyChanging();
					this._CoeffD = value;
					this.SendPropertyChanged("CoeffD");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CoeffE", DbType="Float")]
		public System.Nullable<double> CoeffE
		{
			get
			{
				return this._CoeffE;
			}
			set
			{
				if ((this._CoeffE != value))
				{
					this.SendPropertyChanging();
					this._CoeffE = value;
					this.SendPropertyChanged("CoeffE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CoeffF", DbType="Float")]
		public System.Nullable<double> CoeffF
		{
			get
			{
				return this._CoeffF;
			}
			set
			{
				if ((this._CoeffF != value))
				{
					this.SendPropertyChanging();
					this._CoeffF = value;
					this.SendPropertyChanged("CoeffF");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CoeffG", DbType="Float")]
		public System.Nullable<double> CoeffG
		{
			get
			{
				return this._CoeffG;
			}
			set
			{
				if ((this._CoeffG != value))
				{
					this.SendPropertyChanging();
					this._CoeffG = value;
					this.SendPropertyChanged("CoeffG");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsZeroNotZero", DbType="Bit")]
		public System.Nullable<bool> IsZeroNotZero
		{
			get
			{
				return this._IsZeroNotZero;
			}
			set
			{
				if ((this._IsZeroNotZero != value))
				{
					this.SendPropertyChanging();
					this._IsZeroNotZero = value;
					this.SendPropertyChanged("IsZeroNotZero");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModeValueID", DbType="NVarChar(255)")]
		public string ModeValueID
		{
			get
			{
				return this._ModeValueID;
			}
			set
			{
				if ((this._ModeValueID != value))
				{
					this.SendPropertyChanging();
					this._ModeValueID = value;
					this.SendPropertyChanged("ModeValueID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModeID", DbType="NVarChar(255)")]
		public string ModeID
		{
			get
			{
				return this._ModeID;
			}
			set
			{
				if ((this._ModeID != value))
				{
					this.SendPropertyChanging();
					this._ModeID = value;
					this.SendPropertyChanged("ModeID");
				}
			}
		}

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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Config")]
	public class Config
	{
		
		private string _VariableName;
						
		private System.Nullable<int> _UserValue;
		
		public Config()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VariableName", DbType="NVarChar(255)")]
		public string VariableName
		{
			get
			{
				return this._VariableName;
			}
			set
			{
				if ((this._VariableName != value))
				{
					this._VariableName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserValue", DbType="Int")]
		public System.Nullable<int> UserValue
		{
			get
			{
				return this._UserValue;
			}
			set
			{
				if ((this._UserValue != value))
				{
					this._UserValue = value;
				}
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DemandCalcs")]
	public class DemandCalc
	{
		
		private string _DemandVarID;
		
		private string _CalcVarID;
		
		private string _Operator;
		
		public DemandCalc()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DemandVarID", DbType="NVarChar(255)")]
		public string DemandVarID
		{
			get
			{
				return this._DemandVarID;
			}
			set
			{
				if ((this._DemandVarID != value))
				{
					this._DemandVarID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CalcVarID", DbType="NVarChar(255)")]
		public string CalcVarID
		{
			get
			{
				return this._CalcVarID;
			}
			set
			{
				if ((this._CalcVarID != value))
				{
					this._CalcVarID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Operator", DbType="NVarChar(255)")]
		public string Operator
		{
			get
			{
				return this._Operator;
			}
			set
			{
				if ((this._Operator != value))
				{
					this._Operator = value;
				}
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DemandCalcsEquations")]
	public class DemandCalcsEquation : INotifyPropertyChanging, INotifyPropertyChanged
	{

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _DemandVarID;
		
		private string _DemandVarEquationID;

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		public DemandCalcsEquation()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DemandVarID", DbType="NVarChar(255) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string DemandVarID
		{
			get
			{
				return this._DemandVarID;
			}
			set
			{
				if ((this._DemandVarID != value))
				{
					this.SendPropertyChanging();
					this._DemandVarID = value;
					this.SendPropertyChanged("DemandVarID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DemandVarEquationID", DbType="NVarChar(255)")]
		public string DemandVarEquationID
		{
			get
			{
				return this._DemandVarEquationID;
			}
			set
			{
				if ((this._DemandVarEquationID != value))
				{
					this.SendPropertyChanging();
					this._DemandVarEquationID = value;
					this.SendPropertyChanged("DemandVarEquationID");
				}
			}
		}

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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DemandForecastingInput")]
	public class DemandForecastingInput : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _ID;
		
		private string _Legend;
		
		private string _TagID;
		
		private System.Nullable<int> _DefaultXVal;

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		public DemandForecastingInput()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="NVarChar(255) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				if ((this._ID != value))
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Legend", DbType="NVarChar(255)")]
		public string Legend
		{
			get
			{
				return this._Legend;
			}
			set
			{
				if ((this._Legend != value))
				{
					this.SendPropertyChanging();
					this._Legend = value;
					this.SendPropertyChanged("Legend");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TagID", DbType="NVarChar(255)")]
		public string TagID
		{
			get
			{
				return this._TagID;
			}
			set
			{
				if ((this._TagID != value))
				{
					this.SendPropertyChanging();
					this._TagID = value;
					this.SendPropertyChanged("TagID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefaultXVal", DbType="Int")]
		public System.Nullable<int> DefaultXVal
		{
			get
			{
				return this._DefaultXVal;
			}
			set
			{
				if ((this._DefaultXVal != value))
				{
					this.SendPropertyChanging();
					this._DefaultXVal = value;
					this.SendPropertyChanged("DefaultXVal");
				}
			}
		}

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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.EquationTypes")]
	public class EquationType : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _EqnType;
		
		private string _Description;
		
		private System.Nullable<int> _EqnNum;

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		public EquationType()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EqnType", DbType="NVarChar(255) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string EqnType
		{
			get
			{
				return this._EqnType;
			}
			set
			{
				if ((this._EqnType != value))
				{
					this.SendPropertyChanging();
					this._EqnType = value;
					this.SendPropertyChanged("EqnType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(255)")]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EqnNum", DbType="Int")]
		public System.Nullable<int> EqnNum
		{
			get
			{
				return this._EqnNum;
			}
			set
			{
				if ((this._EqnNum != value))
				{
					this.SendPropertyChanging();
					this._EqnNum = value;
					this.SendPropertyChanged("EqnNum");
				}
			}
		}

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
}
#pragma warning restore 1591
