/*
 * Maps six database tables to entity classes for LINQ to SQL, one class per table, with each
 * property bound to a column by its mapping attribute and backed by a private field. When a
 * DataContext loads rows, it writes straight into the fields named by Storage and bypasses the
 * setters, while application code that assigns a property goes through the setter. In tblContract,
 * tblCostComponent, tblCostEquation and tblNomination, each setter raises PropertyChanging before
 * it writes and PropertyChanged after, so a change tracker can record the old state first. In
 * tblNominationLogic and tblPeakReset, the setters only store the value. No class references
 * another, and each notifying class shares one static PropertyChangingEventArgs across all its
 * instances.
 */
namespace PriraRix.LinqToSQL.TariffData
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Row type for dbo.tblContracts. The table name lives only in this attribute, so renaming the
	/// class leaves the mapping as it is, while editing Name changes which table every query reads
	/// and writes.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblContracts")]
	public class tblContract : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// This one instance is shared by every tblContract and passed with each PropertyChanging
		/// event. Its property name is empty, so a listener learns that some property of the object
		/// is about to change, but not which one. Creating it once spares each setter an
		/// allocation.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// LINQ to SQL writes these fields directly when it loads a row, through the Storage names
		/// in the column attributes, so loading raises no change events.
		/// </summary>
		private string _UtilityRef;
		
		private string _BlockName;
		
		private string _PortName;
		
		private System.Nullable<int> _NumTiers;
		
		private System.Nullable<int> _BuyOrSell;
		
		private string _EnergyFactor;
		
		private System.Nullable<int> _UseForecast;
		
		private System.Nullable<double> _Forecast;
		
		private System.Nullable<double> _UsedToDate;
		
		private System.Nullable<double> _MaxUsage;
		
		private System.Nullable<int> _TableForecast;
		
		private string _ContractType;
		
		private System.Nullable<int> _DoPeak;
		
		private System.Nullable<int> _Disabled;
		
		private string _DisplayUnit;
		
		private string _Description;
		
		private System.Nullable<double> _PeakPrice;
		
		private System.Nullable<double> _OldPeak;
		
		private string _SupplyID;
		
		private System.Nullable<System.DateTime> _StartTime;
		
		private System.Nullable<System.DateTime> _EndTime;
		
		private System.Nullable<double> _PeakDuration;
		
    /// <summary>
    /// Leaves every field at its default: strings null and every Nullable without a value. A new
    /// contract therefore needs a UtilityRef before insertion, because that column is NOT NULL.
    /// </summary>
    public tblContract()
		{
		}
		
		/// <summary>
		/// UtilityRef is the primary key. Within one DataContext, rows with the same key come back
		/// as the same object. LINQ to SQL does not allow a tracked entity's key to change, so
		/// moving a row to another key means deleting it and inserting it again.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UtilityRef", DbType="NVarChar(255) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string UtilityRef
		{
			get
			{
				return this._UtilityRef;
			}
			set
			{
				// String != compares contents, not references. Assigning "A1" built at run time
				// over a stored "A1" therefore raises no events and leaves the object looking
				// unchanged.
				if ((this._UtilityRef != value))
				{
					// Raised before the field is written, so a listener can copy the old values.
					// If this line and the next were swapped, the listener would record the new
					// value as the original.
					this.SendPropertyChanging();
					this._UtilityRef = value;
					// The name is passed as a plain string, so it must match the property name
					// exactly. A mismatch after a rename would not be caught by the compiler.
					this.SendPropertyChanged("UtilityRef");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BlockName", DbType="NVarChar(255)")]
		public string BlockName
		{
			get
			{
				return this._BlockName;
			}
			set
			{
				if ((this._BlockName != value))
				{
					this.SendPropertyChanging();
					this._BlockName = value;
					this.SendPropertyChanged("BlockName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PortName", DbType="NVarChar(255)")]
		public string PortName
		{
			get
			{
				return this._PortName;
			}
			set
			{
				if ((this._PortName != value))
				{
					this.SendPropertyChanging();
					this._PortName = value;
					this.SendPropertyChanged("PortName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumTiers", DbType="Int")]
		public System.Nullable<int> NumTiers
		{
			get
			{
				return this._NumTiers;
			}
			set
			{
				// For Nullable<int>, != is lifted. Null compared with null counts as equal and
				// raises nothing, while null compared with 0 counts as different, so clearing a
				// stored 0 to null raises both events.
				if ((this._NumTiers != value))
				{
					this.SendPropertyChanging();
					this._NumTiers = value;
					this.SendPropertyChanged("NumTiers");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BuyOrSell", DbType="Int")]
		public System.Nullable<int> BuyOrSell
		{
			get
			{
				return this._BuyOrSell;
			}
			set
			{
				if ((this._BuyOrSell != value))
				{
					this.SendPropertyChanging();
					this._BuyOrSell = value;
					this.SendPropertyChanged("BuyOrSell");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EnergyFactor", DbType="NVarChar(255)")]
		public string EnergyFactor
		{
			get
			{
				return this._EnergyFactor;
			}
			set
			{
				if ((this._EnergyFactor != value))
				{
					this.SendPropertyChanging();
					this._EnergyFactor = value;
					this.SendPropertyChanged("EnergyFactor");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UseForecast", DbType="Int")]
		public System.Nullable<int> UseForecast
		{
			get
			{
				return this._UseForecast;
			}
			set
			{
				if ((this._UseForecast != value))
				{
					this.SendPropertyChanging();
					this._UseForecast = value;
					this.SendPropertyChanged("UseForecast");
				}
			}
		}
		
		/// <summary>
		/// Float columns map to double. Because NaN != NaN is true, assigning double.NaN to a
		/// Forecast that already holds NaN passes this check and raises both events every time.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Forecast", DbType="Float")]
		public System.Nullable<double> Forecast
		{
			get
			{
				return this._Forecast;
			}
			set
			{
				if ((this._Forecast != value))
				{
					this.SendPropertyChanging();
					this._Forecast = value;
					this.SendPropertyChanged("Forecast");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UsedToDate", DbType="Float")]
		public System.Nullable<double> UsedToDate
		{
			get
			{
				return this._UsedToDate;
			}
			set
			{
				if ((this._UsedToDate != value))
				{
					this.SendPropertyChanging();
					this._UsedToDate = value;
					this.SendPropertyChanged("UsedToDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaxUsage", DbType="Float")]
		public System.Nullable<double> MaxUsage
		{
			get
			{
				return this._MaxUsage;
			}
			set
			{
				if ((this._MaxUsage != value))
				{
					this.SendPropertyChanging();
					this._MaxUsage = value;
					this.SendPropertyChanged("MaxUsage");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TableForecast", DbType="Int")]
		public System.Nullable<int> TableForecast
		{
			get
			{
				return this._TableForecast;
			}
			set
			{
				if ((this._TableForecast != value))
				{
					this.SendPropertyChanging();
					this._TableForecast = value;
					this.SendPropertyChanged("TableForecast");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContractType", DbType="NVarChar(255)")]
		public string ContractType
		{
			get
			{
				return this._ContractType;
			}
			set
			{
				if ((this._ContractType != value))
				{
					this.SendPropertyChanging();
					this._ContractType = value;
					this.SendPropertyChanged("ContractType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DoPeak", DbType="Int")]
		public System.Nullable<int> DoPeak
		{
			get
			{
				return this._DoPeak;
			}
			set
			{
				if ((this._DoPeak != value))
				{
					this.SendPropertyChanging();
					this._DoPeak = value;
					this.SendPropertyChanged("DoPeak");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Disabled", DbType="Int")]
		public System.Nullable<int> Disabled
		{
			get
			{
				return this._Disabled;
			}
			set
			{
				if ((this._Disabled != value))
				{
					this.SendPropertyChanging();
					this._Disabled = value;
					this.SendPropertyChanged("Disabled");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DisplayUnit", DbType="NVarChar(255)")]
		public string DisplayUnit
		{
			get
			{
				return this._DisplayUnit;
			}
			set
			{
				if ((this._DisplayUnit != value))
				{
					this.SendPropertyChanging();
					this._DisplayUnit = value;
					this.SendPropertyChanged("DisplayUnit");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PeakPrice", DbType="Float")]
		public System.Nullable<double> PeakPrice
		{
			get
			{
				return this._PeakPrice;
			}
			set
			{
				if ((this._PeakPrice != value))
				{
					this.SendPropertyChanging();
					this._PeakPrice = value;
					this.SendPropertyChanged("PeakPrice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OldPeak", DbType="Float")]
		public System.Nullable<double> OldPeak
		{
			get
			{
				return this._OldPeak;
			}
			set
			{
				if ((this._OldPeak != value))
				{
					this.SendPropertyChanging();
					this._OldPeak = value;
					this.SendPropertyChanged("OldPeak");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupplyID", DbType="NVarChar(255)")]
		public string SupplyID
		{
			get
			{
				return this._SupplyID;
			}
			set
			{
				if ((this._SupplyID != value))
				{
					this.SendPropertyChanging();
					this._SupplyID = value;
					this.SendPropertyChanged("SupplyID");
				}
			}
		}
		
		/// <summary>
		/// DateTime equality compares ticks and ignores Kind. Assigning a value with the same ticks
		/// but Kind Utc over a stored Local value therefore fails the setter's check, and the old
		/// Kind stays.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StartTime", DbType="DateTime")]
		public System.Nullable<System.DateTime> StartTime
		{
			get
			{
				return this._StartTime;
			}
			set
			{
				if ((this._StartTime != value))
				{
					this.SendPropertyChanging();
					this._StartTime = value;
					this.SendPropertyChanged("StartTime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EndTime", DbType="DateTime")]
		public System.Nullable<System.DateTime> EndTime
		{
			get
			{
				return this._EndTime;
			}
			set
			{
				if ((this._EndTime != value))
				{
					this.SendPropertyChanging();
					this._EndTime = value;
					this.SendPropertyChanged("EndTime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PeakDuration", DbType="Float")]
		public System.Nullable<double> PeakDuration
		{
			get
			{
				return this._PeakDuration;
			}
			set
			{
				if ((this._PeakDuration != value))
				{
					this.SendPropertyChanging();
					this._PeakDuration = value;
					this.SendPropertyChanged("PeakDuration");
				}
			}
		}
		
		/// <summary>
		/// Raised through SendPropertyChanging, with no property name, before any field of this
		/// object is overwritten.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Calls the PropertyChanging handlers with the shared empty-name argument, and does
		/// nothing when none are attached. Every setter of this class goes through it, and a
		/// subclass can override it because it is protected virtual.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds a new PropertyChangedEventArgs carrying propertyName on each call. Nothing is
		/// raised when no handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	/// <summary>
	/// Row type for dbo.tblCostComponent, keyed by CostName. CostID is a nullable Int outside the
	/// key, so two components may share a CostID or have none.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblCostComponent")]
	public class tblCostComponent : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Nullable<int> _CostID;
		
		private string _CostName;
		
		/// <summary>
		/// CostValue is stored as NVarChar(255) text, not as a number. This class does no parsing
		/// or range check on it.
		/// </summary>
		private string _CostValue;
		
		private string _CostDescription;
		
    public tblCostComponent()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CostID", DbType="Int")]
		public System.Nullable<int> CostID
		{
			get
			{
				return this._CostID;
			}
			set
			{
				if ((this._CostID != value))
				{
					this.SendPropertyChanging();
					this._CostID = value;
					this.SendPropertyChanged("CostID");
				}
			}
		}
		
		/// <summary>
		/// Follows the same key rules as tblContract.UtilityRef: the value cannot be null on insert
		/// and may not change once the entity is tracked.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CostName", DbType="NVarChar(255) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string CostName
		{
			get
			{
				return this._CostName;
			}
			set
			{
				if ((this._CostName != value))
				{
					this.SendPropertyChanging();
					this._CostName = value;
					this.SendPropertyChanged("CostName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CostValue", DbType="NVarChar(255)")]
		public string CostValue
		{
			get
			{
				return this._CostValue;
			}
			set
			{
				if ((this._CostValue != value))
				{
					this.SendPropertyChanging();
					this._CostValue = value;
					this.SendPropertyChanged("CostValue");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CostDescription", DbType="NVarChar(255)")]
		public string CostDescription
		{
			get
			{
				return this._CostDescription;
			}
			set
			{
				if ((this._CostDescription != value))
				{
					this.SendPropertyChanging();
					this._CostDescription = value;
					this.SendPropertyChanged("CostDescription");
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

	/// <summary>
	/// Row type for dbo.tblCostEquation, keyed by EquationName rather than by the nullable
	/// EquationID. ContractID and TierID are plain text columns with no association attribute, so
	/// there is no navigation to tblContract. Linking the two means matching the strings by value
	/// in a query.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblCostEquation")]
	public class tblCostEquation : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Nullable<int> _EquationID;
		
		private string _EquationName;
		
		private string _ContractID;
		
		private string _TierID;
		
		private string _CostType;
		
		private string _RHSValue;
		
		private string _Notes;
		
		private string _EquationString;
		
    public tblCostEquation()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EquationID", DbType="Int")]
		public System.Nullable<int> EquationID
		{
			get
			{
				return this._EquationID;
			}
			set
			{
				if ((this._EquationID != value))
				{
					this.SendPropertyChanging();
					this._EquationID = value;
					this.SendPropertyChanged("EquationID");
				}
			}
		}
		
		/// <summary>
		/// As the key, EquationName decides identity. Two equations with the same name cannot both
		/// be inserted, and renaming a tracked equation is refused.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EquationName", DbType="NVarChar(255) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string EquationName
		{
			get
			{
				return this._EquationName;
			}
			set
			{
				if ((this._EquationName != value))
				{
					this.SendPropertyChanging();
					this._EquationName = value;
					this.SendPropertyChanged("EquationName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContractID", DbType="NVarChar(255)")]
		public string ContractID
		{
			get
			{
				return this._ContractID;
			}
			set
			{
				if ((this._ContractID != value))
				{
					this.SendPropertyChanging();
					this._ContractID = value;
					this.SendPropertyChanged("ContractID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TierID", DbType="NVarChar(255)")]
		public string TierID
		{
			get
			{
				return this._TierID;
			}
			set
			{
				if ((this._TierID != value))
				{
					this.SendPropertyChanging();
					this._TierID = value;
					this.SendPropertyChanged("TierID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CostType", DbType="NVarChar(255)")]
		public string CostType
		{
			get
			{
				return this._CostType;
			}
			set
			{
				if ((this._CostType != value))
				{
					this.SendPropertyChanging();
					this._CostType = value;
					this.SendPropertyChanged("CostType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RHSValue", DbType="NVarChar(255)")]
		public string RHSValue
		{
			get
			{
				return this._RHSValue;
			}
			set
			{
				if ((this._RHSValue != value))
				{
					this.SendPropertyChanging();
					this._RHSValue = value;
					this.SendPropertyChanged("RHSValue");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Notes", DbType="NVarChar(255)")]
		public string Notes
		{
			get
			{
				return this._Notes;
			}
			set
			{
				if ((this._Notes != value))
				{
					this.SendPropertyChanging();
					this._Notes = value;
					this.SendPropertyChanged("Notes");
				}
			}
		}
		
		/// <summary>
		/// This is the only column mapped as NVarChar(MAX), so EquationString is not bound by the
		/// 255-character size given to the other text columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EquationString", DbType="NVarChar(MAX)")]
		public string EquationString
		{
			get
			{
				return this._EquationString;
			}
			set
			{
				if ((this._EquationString != value))
				{
					this.SendPropertyChanging();
					this._EquationString = value;
					this.SendPropertyChanged("EquationString");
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

	/// <summary>
	/// Row type for dbo.tblNomination, keyed by the string ID. StartTime and EndTime are separate
	/// nullable columns, and the class does not check that one comes before the other.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblNomination")]
	public class tblNomination : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _ID;
		
		private string _SupplyID;
		
		private System.Nullable<System.DateTime> _StartTime;
		
		private System.Nullable<System.DateTime> _EndTime;
		
		private System.Nullable<double> _NominationValue;
		
		private string _Comment;
		
    public tblNomination()
		{
		}
		
		/// <summary>
		/// ID is a string key with no generated value, so the caller must supply a non-null, unique
		/// ID before inserting.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupplyID", DbType="NVarChar(255)")]
		public string SupplyID
		{
			get
			{
				return this._SupplyID;
			}
			set
			{
				if ((this._SupplyID != value))
				{
					this.SendPropertyChanging();
					this._SupplyID = value;
					this.SendPropertyChanged("SupplyID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StartTime", DbType="DateTime")]
		public System.Nullable<System.DateTime> StartTime
		{
			get
			{
				return this._StartTime;
			}
			set
			{
				if ((this._StartTime != value))
				{
					this.SendPropertyChanging();
					this._StartTime = value;
					this.SendPropertyChanged("StartTime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EndTime", DbType="DateTime")]
		public System.Nullable<System.DateTime> EndTime
		{
			get
			{
				return this._EndTime;
			}
			set
			{
				if ((this._EndTime != value))
				{
					this.SendPropertyChanging();
					this._EndTime = value;
					this.SendPropertyChanged("EndTime");
				}
			}
		}
		
		/// <summary>
		/// The nominated amount as a nullable double. Null and 0 are distinct values here, and
		/// switching between them raises both change events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NominationValue", DbType="Float")]
		public System.Nullable<double> NominationValue
		{
			get
			{
				return this._NominationValue;
			}
			set
			{
				if ((this._NominationValue != value))
				{
					this.SendPropertyChanging();
					this._NominationValue = value;
					this.SendPropertyChanged("NominationValue");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comment", DbType="NVarChar(255)")]
		public string Comment
		{
			get
			{
				return this._Comment;
			}
			set
			{
				if ((this._Comment != value))
				{
					this.SendPropertyChanging();
					this._Comment = value;
					this.SendPropertyChanged("Comment");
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

	/// <summary>
	/// Row type for dbo.tblNominationLogics, with no change-notification interfaces and no column
	/// marked as primary key. LINQ to SQL accepts no insert, update or delete through SubmitChanges
	/// for a type without a key, so this class serves reads.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblNominationLogics")]
	public class tblNominationLogic
	{
		
		private string _LogicID;
		
		private string _Nomination;
		
		private string _Over_Use;
		
		private string _Under_Use;
		
		private string _SupplyID;
		
		private string _Nomination_Variable;
		
		private string _Notes;
		
    /// <summary>
    /// LINQ to SQL uses this parameterless constructor to create the object before filling its
    /// fields from a row.
    /// </summary>
    public tblNominationLogic()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LogicID", DbType="NVarChar(255)")]
		public string LogicID
		{
			get
			{
				return this._LogicID;
			}
			set
			{
				// The check only skips rewriting an equal value. No event is raised in either
				// branch.
				if ((this._LogicID != value))
				{
					this._LogicID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nomination", DbType="NVarChar(255)")]
		public string Nomination
		{
			get
			{
				return this._Nomination;
			}
			set
			{
				if ((this._Nomination != value))
				{
					this._Nomination = value;
				}
			}
		}
		
		/// <summary>
		/// The bracketed Name maps this property to the column "Over Use", whose name contains a
		/// space. The brackets quote it in the SQL that LINQ to SQL builds, and the underscore
		/// exists only on the C# side.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Over Use]", Storage="_Over_Use", DbType="NVarChar(255)")]
		public string Over_Use
		{
			get
			{
				return this._Over_Use;
			}
			set
			{
				if ((this._Over_Use != value))
				{
					this._Over_Use = value;
				}
			}
		}
		
		/// <summary>
		/// Uses the same bracket quoting as Over_Use, here for the column "Under Use".
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Under Use]", Storage="_Under_Use", DbType="NVarChar(255)")]
		public string Under_Use
		{
			get
			{
				return this._Under_Use;
			}
			set
			{
				if ((this._Under_Use != value))
				{
					this._Under_Use = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupplyID", DbType="NVarChar(255)")]
		public string SupplyID
		{
			get
			{
				return this._SupplyID;
			}
			set
			{
				if ((this._SupplyID != value))
				{
					this._SupplyID = value;
				}
			}
		}
		
		/// <summary>
		/// Maps to the column "Nomination Variable". The property and field names put an underscore
		/// where the column name has a space.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Nomination Variable]", Storage="_Nomination_Variable", DbType="NVarChar(255)")]
		public string Nomination_Variable
		{
			get
			{
				return this._Nomination_Variable;
			}
			set
			{
				if ((this._Nomination_Variable != value))
				{
					this._Nomination_Variable = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Notes", DbType="NVarChar(255)")]
		public string Notes
		{
			get
			{
				return this._Notes;
			}
			set
			{
				if ((this._Notes != value))
				{
					this._Notes = value;
				}
			}
		}
	}

	/// <summary>
	/// Row type for dbo.tblPeakReset. Like tblNominationLogic, it has no key and no change
	/// notification, so it is used for reading. ContractID is plain text, and nothing here ties it
	/// to a tblContract row.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblPeakReset")]
	public class tblPeakReset
	{
		
		private string _ContractID;
		
		private System.Nullable<System.DateTime> _ResetDate;
		
		/// <summary>
		/// RecurrencePattern and NumericDay are nullable ints with no range check. This class
		/// stores them without interpreting them.
		/// </summary>
		private System.Nullable<int> _RecurrencePattern;
		
		private System.Nullable<int> _NumericDay;
		
		private string _YearlyDay;
		
		private string _YearlyOccurs;
		
    public tblPeakReset()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContractID", DbType="NVarChar(255)")]
		public string ContractID
		{
			get
			{
				return this._ContractID;
			}
			set
			{
				if ((this._ContractID != value))
				{
					this._ContractID = value;
				}
			}
		}
		
		/// <summary>
		/// A nullable DateTime: null means the column holds no date, which is different from
		/// DateTime.MinValue.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ResetDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> ResetDate
		{
			get
			{
				return this._ResetDate;
			}
			set
			{
				if ((this._ResetDate != value))
				{
					this._ResetDate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RecurrencePattern", DbType="Int")]
		public System.Nullable<int> RecurrencePattern
		{
			get
			{
				return this._RecurrencePattern;
			}
			set
			{
				if ((this._RecurrencePattern != value))
				{
					this._RecurrencePattern = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumericDay", DbType="Int")]
		public System.Nullable<int> NumericDay
		{
			get
			{
				return this._NumericDay;
			}
			set
			{
				if ((this._NumericDay != value))
				{
					this._NumericDay = value;
				}
			}
		}
		
		/// <summary>
		/// YearlyDay and YearlyOccurs are free text columns, so any day or occurrence value is kept
		/// as a string and is not validated here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_YearlyDay", DbType="NVarChar(255)")]
		public string YearlyDay
		{
			get
			{
				return this._YearlyDay;
			}
			set
			{
				if ((this._YearlyDay != value))
				{
					this._YearlyDay = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_YearlyOccurs", DbType="NVarChar(255)")]
		public string YearlyOccurs
		{
			get
			{
				return this._YearlyOccurs;
			}
			set
			{
				if ((this._YearlyOccurs != value))
				{
					this._YearlyOccurs = value;
				}
			}
		}
	}
}
