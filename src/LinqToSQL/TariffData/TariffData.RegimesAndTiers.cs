/*
 * Maps five database tables (regimes, supply IDs, tier-price-regime links, tier prices and tiers)
 * plus a version table to LINQ to SQL entity classes, with one property per column. Each class
 * except VersionInfo uses the same setter pattern. A setter does nothing when the new value equals
 * the stored one; otherwise it raises PropertyChanging, writes the backing field, then raises
 * PropertyChanged with the property's name. That pattern lets a DataContext track edits. Rows
 * refer to each other only through string columns such as TierID and RegimeID, and no association
 * is mapped, so any joining happens in queries. VersionInfo has no key column and raises no
 * events.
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
	/// Row of dbo.tblRegimes, keyed by the string ID. RegimeID is a separate nullable column, so
	/// nothing here makes it equal to the key or unique.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblRegimes")]
	public class tblRegime : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One args object is built once per class and passed on every changing event for every
		/// instance and every property. A handler can tell which object is about to change, but not
		/// which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// LINQ to SQL fills this field directly through the Storage setting when it loads a row,
		/// so loading a row never goes through the setter and raises no events.
		/// </summary>
		private string _ID;
		
		private string _RegimeID;
		
		private string _Description;
		
		private System.Nullable<System.DateTime> _StartDateTime;
		
		private System.Nullable<System.DateTime> _EndDateTime;
		
		private System.Nullable<int> _RecurrencePattern;
		
		private System.Nullable<int> _NumericDay;
		
		private string _YearlyDay;
		
		private string _YearlyOccurs;
		
		private System.Nullable<System.DateTime> _RangeStart;
		
		private System.Nullable<System.DateTime> _RangeEnd;
		
		private string _ParentRegime;
		
		public tblRegime()
		{
		}
		
		/// <summary>
		/// Primary key: NOT NULL in the database and CanBeNull=false in the mapping, so it must be
		/// set before an insert is submitted. LINQ to SQL rejects a changed key on a row it already
		/// tracks, so give a row a different key by inserting a new row.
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
				// String != compares by value, so assigning an equal string, even a different
				// instance, raises no events and does not mark the row as changed.
				if ((this._ID != value))
				{
					// Changing must fire before the field is written, so a tracker reacting to it
					// can still capture the old value.
					this.SendPropertyChanging();
					this._ID = value;
					// The name is a literal. Renaming the property without updating it leaves
					// listeners waiting for a name that never arrives.
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RegimeID", DbType="NVarChar(255)")]
		public string RegimeID
		{
			get
			{
				return this._RegimeID;
			}
			set
			{
				if ((this._RegimeID != value))
				{
					this.SendPropertyChanging();
					this._RegimeID = value;
					this.SendPropertyChanged("RegimeID");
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
		
		/// <summary>
		/// Nullable dates: null means no value stored, which is distinct from any DateTime,
		/// including DateTime.MinValue.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StartDateTime", DbType="DateTime")]
		public System.Nullable<System.DateTime> StartDateTime
		{
			get
			{
				return this._StartDateTime;
			}
			set
			{
				// Under the lifted != operator, null versus a date counts as a change, so clearing
				// a date raises both events. Setting null over null raises none.
				if ((this._StartDateTime != value))
				{
					this.SendPropertyChanging();
					this._StartDateTime = value;
					this.SendPropertyChanged("StartDateTime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EndDateTime", DbType="DateTime")]
		public System.Nullable<System.DateTime> EndDateTime
		{
			get
			{
				return this._EndDateTime;
			}
			set
			{
				if ((this._EndDateTime != value))
				{
					this.SendPropertyChanging();
					this._EndDateTime = value;
					this.SendPropertyChanged("EndDateTime");
				}
			}
		}
		
		/// <summary>
		/// Nullable int whose meaning is decided outside this class. Any int, or null, is accepted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RecurrencePattern", DbType="Int")]
		public System.Nullable<int> RecurrencePattern
		{
			get
			{
				return this._RecurrencePattern;
			}
			set
			{
				// For Nullable<int>, null != 0 is true, so switching between null and 0 in either
				// direction raises both events.
				if ((this._RecurrencePattern != value))
				{
					this.SendPropertyChanging();
					this._RecurrencePattern = value;
					this.SendPropertyChanged("RecurrencePattern");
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
					this.SendPropertyChanging();
					this._NumericDay = value;
					this.SendPropertyChanged("NumericDay");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._YearlyDay = value;
					this.SendPropertyChanged("YearlyDay");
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
					this.SendPropertyChanging();
					this._YearlyOccurs = value;
					this.SendPropertyChanged("YearlyOccurs");
				}
			}
		}
		
		/// <summary>
		/// The setters never compare RangeStart with RangeEnd, or StartDateTime with EndDateTime.
		/// Any ordering between them is left to callers or the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RangeStart", DbType="DateTime")]
		public System.Nullable<System.DateTime> RangeStart
		{
			get
			{
				return this._RangeStart;
			}
			set
			{
				if ((this._RangeStart != value))
				{
					this.SendPropertyChanging();
					this._RangeStart = value;
					this.SendPropertyChanged("RangeStart");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RangeEnd", DbType="DateTime")]
		public System.Nullable<System.DateTime> RangeEnd
		{
			get
			{
				return this._RangeEnd;
			}
			set
			{
				if ((this._RangeEnd != value))
				{
					this.SendPropertyChanging();
					this._RangeEnd = value;
					this.SendPropertyChanged("RangeEnd");
				}
			}
		}
		
		/// <summary>
		/// Plain text with no mapped link to another tblRegime row, so following it means running a
		/// query that compares this value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParentRegime", DbType="NVarChar(255)")]
		public string ParentRegime
		{
			get
			{
				return this._ParentRegime;
			}
			set
			{
				if ((this._ParentRegime != value))
				{
					this.SendPropertyChanging();
					this._ParentRegime = value;
					this.SendPropertyChanged("ParentRegime");
				}
			}
		}
		
		/// <summary>
		/// Raised by SendPropertyChanging. A DataContext subscribes to it when it begins tracking
		/// the object, and uses it to defer copying the original values until the first edit.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// With no subscriber this does nothing, so objects not attached to a context can be edited
		/// without notification. An override that skips the raise hides edits from the context's
		/// change tracking.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds new args for each call, carrying the name the setter passed. Data binding relies
		/// on that name matching the property exactly.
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
	/// Row of dbo.tblSupplyIDs: a string key plus one nullable SupplyID column, using the same
	/// notifying setters as tblRegime.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblSupplyIDs")]
	public class tblSupplyID : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _ID;
		
		private string _SupplyID;
		
		public tblSupplyID()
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
				// An equal value is a no-op. Otherwise the order is changing, write, changed, as
				// in the other tables.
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
					// SupplyID is nullable NVarChar(255), so null is stored as NULL. Text longer
					// than 255 characters does not fit the column.
					this._SupplyID = value;
					this.SendPropertyChanged("SupplyID");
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
	/// Link row that names a tier, a regime and a tier price by their string IDs. These setters
	/// never check the values against those tables, so an ID that matches no row is still accepted.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblTierPriceRegime")]
	public class tblTierPriceRegime : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _ID;
		
		private string _TierID;
		
		private string _RegimeID;
		
		private string _TierPriceID;
		
		public tblTierPriceRegime()
		{
		}

		/// <summary>
		/// The short Column name resolves through the using directive for System.Data.Linq.Mapping
		/// and maps exactly like the fully qualified ColumnAttribute form.
		/// </summary>
		[Column(Storage = "_ID", DbType = "NVarChar(255) NOT NULL", CanBeNull = false, IsPrimaryKey = true)]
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

		/// <summary>
		/// Shares its name with Tier.TierID and tblTierPrice.TierID. A relation between them exists
		/// only where a query compares these strings.
		/// </summary>
		[Column(Storage = "_TierID", DbType = "NVarChar(255)")]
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
		
		/// <summary>
		/// Same name as tblRegime.RegimeID. That column is not the tblRegime key, and nothing here
		/// says which of the two this value is matched against.
		/// </summary>
		[Column(Storage = "_RegimeID", DbType = "NVarChar(255)")]
		public string RegimeID
		{
			get
			{
				return this._RegimeID;
			}
			set
			{
				if ((this._RegimeID != value))
				{
					this.SendPropertyChanging();
					this._RegimeID = value;
					this.SendPropertyChanged("RegimeID");
				}
			}
		}
		
		[Column(Storage = "_TierPriceID", DbType = "NVarChar(255)")]
		public string TierPriceID
		{
			get
			{
				return this._TierPriceID;
			}
			set
			{
				if ((this._TierPriceID != value))
				{
					this.SendPropertyChanging();
					this._TierPriceID = value;
					this.SendPropertyChanged("TierPriceID");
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
	/// A price and a legend attached to a tier through TierID, with an integer Precedence. Nothing
	/// in this class sorts or selects by Precedence.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblTierPrices")]
	public class tblTierPrice : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _ID;
		
		private string _TierID;
		
		private System.Nullable<int> _Precedence;
		
		/// <summary>
		/// SQL Float maps to double. Null means no price stored, which differs from 0.0.
		/// </summary>
		private System.Nullable<double> _Price;
		
		private string _Legend;
		
		public tblTierPrice()
		{
		}

		[Column(Storage = "_ID", DbType = "NVarChar(255) NOT NULL", CanBeNull = false, IsPrimaryKey = true)]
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

		[Column(Storage = "_TierID", DbType = "NVarChar(255)")]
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
		
		[Column(Storage = "_Precedence", DbType = "Int")]
		public System.Nullable<int> Precedence
		{
			get
			{
				return this._Precedence;
			}
			set
			{
				if ((this._Precedence != value))
				{
					this.SendPropertyChanging();
					this._Precedence = value;
					this.SendPropertyChanged("Precedence");
				}
			}
		}
		
		[Column(Storage = "_Price", DbType = "Float")]
		public System.Nullable<double> Price
		{
			get
			{
				return this._Price;
			}
			set
			{
				// For doubles, NaN is unequal to everything, itself included. Assigning NaN when
				// NaN is already stored still raises both events and marks the row changed.
				if ((this._Price != value))
				{
					this.SendPropertyChanging();
					this._Price = value;
					this.SendPropertyChanged("Price");
				}
			}
		}
		
		[Column(Storage = "_Legend", DbType = "NVarChar(255)")]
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
	/// Row of dbo.Tiers, keyed by TierID rather than ID. Holds cost, rate and usage figures as
	/// nullable doubles and several nullable int columns. Every column is set on its own; no setter
	/// touches another column.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Tiers")]
	public class Tier : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _TierID;
		
		private string _UtilityRef;
		
		private System.Nullable<int> _IsBC;
		
		private System.Nullable<double> _VariableCost;
		
		private System.Nullable<double> _FixedCost;
		
		private System.Nullable<double> _MinRate;
		
		private System.Nullable<double> _MaxRate;
		
		private System.Nullable<double> _MinUsage;
		
		private System.Nullable<int> _TakeOrPay;
		
		private System.Nullable<int> _Priority;
		
		private System.Nullable<int> _IsNew;
		
		private System.Nullable<int> _ByTotal;
		
		private string _PeriodSetID;
		
		private System.Nullable<int> _TimeDependant;
		
		private string _ContractType;
		
		private System.Nullable<double> _MaxUsage;
		
		private System.Nullable<int> _VariableCostFrom;
		
		private System.Nullable<int> _FixedCostFrom;
		
		private System.Nullable<int> _MinUsageFrom;
		
		private System.Nullable<int> _MaxUsageFrom;
		
		private System.Nullable<int> _MinRateFrom;
		
		private System.Nullable<int> _MaxRateFrom;
		
		public Tier()
		{
		}

		/// <summary>
		/// Unlike the other tables' ID keys, the key here is named TierID. It must be non-null
		/// before insert and cannot be changed once the row is tracked.
		/// </summary>
		[Column(Storage = "_TierID", DbType = "NVarChar(255) NOT NULL", CanBeNull = false, IsPrimaryKey = true)]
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

		[Column(Storage = "_UtilityRef", DbType = "NVarChar(255)")]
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
					this.SendPropertyChanging();
					this._UtilityRef = value;
					this.SendPropertyChanged("UtilityRef");
				}
			}
		}
		
		/// <summary>
		/// Stored as Int, so any integer or null can be held. Nothing in this class limits the
		/// value.
		/// </summary>
		[Column(Storage = "_IsBC", DbType = "Int")]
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
					this.SendPropertyChanging();
					this._IsBC = value;
					this.SendPropertyChanged("IsBC");
				}
			}
		}
		
		[Column(Storage = "_VariableCost", DbType = "Float")]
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
					this.SendPropertyChanging();
					this._VariableCost = value;
					this.SendPropertyChanged("VariableCost");
				}
			}
		}
		
		[Column(Storage = "_FixedCost", DbType = "Float")]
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
					this.SendPropertyChanging();
					this._FixedCost = value;
					this.SendPropertyChanged("FixedCost");
				}
			}
		}
		
		/// <summary>
		/// MinRate and MaxRate are set independently, and nothing here keeps MinRate at or below
		/// MaxRate. The same holds for MinUsage and MaxUsage.
		/// </summary>
		[Column(Storage = "_MinRate", DbType = "Float")]
		public System.Nullable<double> MinRate
		{
			get
			{
				return this._MinRate;
			}
			set
			{
				if ((this._MinRate != value))
				{
					this.SendPropertyChanging();
					this._MinRate = value;
					this.SendPropertyChanged("MinRate");
				}
			}
		}
		
		[Column(Storage = "_MaxRate", DbType = "Float")]
		public System.Nullable<double> MaxRate
		{
			get
			{
				return this._MaxRate;
			}
			set
			{
				if ((this._MaxRate != value))
				{
					this.SendPropertyChanging();
					this._MaxRate = value;
					this.SendPropertyChanged("MaxRate");
				}
			}
		}
		
		[Column(Storage = "_MinUsage", DbType = "Float")]
		public System.Nullable<double> MinUsage
		{
			get
			{
				return this._MinUsage;
			}
			set
			{
				if ((this._MinUsage != value))
				{
					this.SendPropertyChanging();
					this._MinUsage = value;
					this.SendPropertyChanged("MinUsage");
				}
			}
		}
		
		/// <summary>
		/// Like the other Int columns in this class, null and 0 are distinct values, and switching
		/// between them raises both events.
		/// </summary>
		[Column(Storage = "_TakeOrPay", DbType = "Int")]
		public System.Nullable<int> TakeOrPay
		{
			get
			{
				return this._TakeOrPay;
			}
			set
			{
				if ((this._TakeOrPay != value))
				{
					this.SendPropertyChanging();
					this._TakeOrPay = value;
					this.SendPropertyChanged("TakeOrPay");
				}
			}
		}
		
		[Column(Storage = "_Priority", DbType = "Int")]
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
					this.SendPropertyChanging();
					this._Priority = value;
					this.SendPropertyChanged("Priority");
				}
			}
		}
		
		[Column(Storage = "_IsNew", DbType = "Int")]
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
					this.SendPropertyChanging();
					this._IsNew = value;
					this.SendPropertyChanged("IsNew");
				}
			}
		}
		
		[Column(Storage = "_ByTotal", DbType = "Int")]
		public System.Nullable<int> ByTotal
		{
			get
			{
				return this._ByTotal;
			}
			set
			{
				if ((this._ByTotal != value))
				{
					this.SendPropertyChanging();
					this._ByTotal = value;
					this.SendPropertyChanged("ByTotal");
				}
			}
		}
		
		[Column(Storage = "_PeriodSetID", DbType = "NVarChar(255)")]
		public string PeriodSetID
		{
			get
			{
				return this._PeriodSetID;
			}
			set
			{
				if ((this._PeriodSetID != value))
				{
					this.SendPropertyChanging();
					this._PeriodSetID = value;
					this.SendPropertyChanged("PeriodSetID");
				}
			}
		}
		
		[Column(Storage = "_TimeDependant", DbType = "Int")]
		public System.Nullable<int> TimeDependant
		{
			get
			{
				return this._TimeDependant;
			}
			set
			{
				if ((this._TimeDependant != value))
				{
					this.SendPropertyChanging();
					this._TimeDependant = value;
					this.SendPropertyChanged("TimeDependant");
				}
			}
		}
		
		[Column(Storage = "_ContractType", DbType = "NVarChar(255)")]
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
		
		/// <summary>
		/// Declared after the int columns but paired by name with MinUsage. Column order in the
		/// class does not affect the mapping, which goes by the Storage and column names.
		/// </summary>
		[Column(Storage = "_MaxUsage", DbType = "Float")]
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
		
		/// <summary>
		/// VariableCostFrom is a separate Int column from VariableCost. Assigning one never changes
		/// the other, and each raises its own pair of events. The same goes for every other ...From
		/// column below.
		/// </summary>
		[Column(Storage = "_VariableCostFrom", DbType = "Int")]
		public System.Nullable<int> VariableCostFrom
		{
			get
			{
				return this._VariableCostFrom;
			}
			set
			{
				if ((this._VariableCostFrom != value))
				{
					this.SendPropertyChanging();
					this._VariableCostFrom = value;
					this.SendPropertyChanged("VariableCostFrom");
				}
			}
		}
		
		[Column(Storage = "_FixedCostFrom", DbType = "Int")]
		public System.Nullable<int> FixedCostFrom
		{
			get
			{
				return this._FixedCostFrom;
			}
			set
			{
				if ((this._FixedCostFrom != value))
				{
					this.SendPropertyChanging();
					this._FixedCostFrom = value;
					this.SendPropertyChanged("FixedCostFrom");
				}
			}
		}
		
		[Column(Storage = "_MinUsageFrom", DbType = "Int")]
		public System.Nullable<int> MinUsageFrom
		{
			get
			{
				return this._MinUsageFrom;
			}
			set
			{
				if ((this._MinUsageFrom != value))
				{
					this.SendPropertyChanging();
					this._MinUsageFrom = value;
					this.SendPropertyChanged("MinUsageFrom");
				}
			}
		}
		
		[Column(Storage = "_MaxUsageFrom", DbType = "Int")]
		public System.Nullable<int> MaxUsageFrom
		{
			get
			{
				return this._MaxUsageFrom;
			}
			set
			{
				if ((this._MaxUsageFrom != value))
				{
					this.SendPropertyChanging();
					this._MaxUsageFrom = value;
					this.SendPropertyChanged("MaxUsageFrom");
				}
			}
		}
		
		[Column(Storage = "_MinRateFrom", DbType = "Int")]
		public System.Nullable<int> MinRateFrom
		{
			get
			{
				return this._MinRateFrom;
			}
			set
			{
				if ((this._MinRateFrom != value))
				{
					this.SendPropertyChanging();
					this._MinRateFrom = value;
					this.SendPropertyChanged("MinRateFrom");
				}
			}
		}
		
		[Column(Storage = "_MaxRateFrom", DbType = "Int")]
		public System.Nullable<int> MaxRateFrom
		{
			get
			{
				return this._MaxRateFrom;
			}
			set
			{
				if ((this._MaxRateFrom != value))
				{
					this.SendPropertyChanging();
					this._MaxRateFrom = value;
					this.SendPropertyChanged("MaxRateFrom");
				}
			}
		}
		
		/// <summary>
		/// Same contract as in tblRegime: the context listens here to learn which tracked Tier rows
		/// have been edited.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Identical to the helpers in the other classes. Each class has its own copy, so a change
		/// here does not affect them.
		/// </summary>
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
	/// Maps dbo.VersionInfo without the notification interfaces and without any IsPrimaryKey
	/// column. LINQ to SQL can query such a type but refuses to insert, update or delete it through
	/// SubmitChanges, so the class serves as read-only data.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.VersionInfo")]
	public class VersionInfo
	{
		
		/// <summary>
		/// Filled directly through Storage when a row is read, like the fields of the other
		/// classes.
		/// </summary>
		private string _Version;
		
		private string _Description;
		
		private string _Deployment;
		
		private string _DBType;
		
		public VersionInfo()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Version", DbType="NVarChar(255)")]
		public string Version
		{
			get
			{
				return this._Version;
			}
			set
			{
				// The equality check only skips a redundant write. No event is raised either way,
				// because this class declares none.
				if ((this._Version != value))
				{
					this._Version = value;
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
					this._Description = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Deployment", DbType="NVarChar(255)")]
		public string Deployment
		{
			get
			{
				return this._Deployment;
			}
			set
			{
				if ((this._Deployment != value))
				{
					this._Deployment = value;
				}
			}
		}
		
		/// <summary>
		/// NVarChar(255) like the other three columns. All four are nullable, so any of them may
		/// come back null from a query.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DBType", DbType="NVarChar(255)")]
		public string DBType
		{
			get
			{
				return this._DBType;
			}
			set
			{
				if ((this._DBType != value))
				{
					this._DBType = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
