/*
 * Maps each row of dbo.tblContracts to an object that LINQ to SQL can load, track and write back,
 * with UtilityRef as the key and twenty other columns that accept null. Every public property
 * reads its private backing field. Its setter does nothing when the new value equals the stored
 * one. Otherwise it raises PropertyChanging, assigns the field, then raises PropertyChanged with
 * its own name. The DataContext listens to PropertyChanging so it can mark the object as modified,
 * and its change tracker relies on that changing, assign, changed order in every setter.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
namespace PriraRix.LinqToSQL.Interface
{
	/// <summary>
	/// Only members carrying a Column attribute are selected, inserted or updated, so a column
	/// added to the table stays invisible here until a matching property is declared.
	/// </summary>
	[Table(Name="dbo.tblContracts")]
	public class tblContract: INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Each Storage setting names one of these fields, so when LINQ to SQL materialises a row
		/// it writes the field directly, bypassing the setters, and loading a row raises no change
		/// events.
		/// </summary>
		private string _UtilityRef;
		private string _BlockName;
		private string _PortName;
		private string _BlockID;
		private string _PortID;
		private Nullable<int> _NumTiers;
		private Nullable<int> _BuyOrSell;
		private Nullable<double> _EnergyFactor;
		private Nullable<int> _UseForecast;
		private Nullable<double> _Forecast;
		private Nullable<double> _UsedToDate;
		private Nullable<double> _MaxUsage;
		private Nullable<int> _TableForecast;
		private string _ContractType;
		private Nullable<double> _PeakPrice;
		private Nullable<double> _DoPeak;
		private Nullable<double> _OldPeak;
		private Nullable<int> _Disabled;
		private string _DisplayUnit;
		private string _SupplyID;
		private Nullable<double> _PeakDuration;
		public tblContract()
		{
		}
		/// <summary>
		/// UtilityRef is the identity the DataContext uses to track the object, so set it before
		/// inserting; changing it on an object already loaded and tracked is rejected by the
		/// DataContext rather than saved as a key change.
		/// </summary>
		[Column(Storage="_UtilityRef", DbType="NVarChar(255) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string UtilityRef
		{
			get
			{
				return this._UtilityRef;
			}
			set
			{
                // The equality guard keeps a same-value assignment silent, so writing back an
                // unchanged value neither marks the object as modified nor notifies listeners.
                if ((this._UtilityRef != value))
                {
                    // PropertyChanging must fire before the field changes so the tracker can still
                    // capture the original value; raising it after the assignment would let the
                    // tracker record the new value as the original.
                    this.SendPropertyChanging();
                    this._UtilityRef = value;
                    this.SendPropertyChanged("UtilityRef");
                }
			}
		}
		[Column(Storage="_BlockName", DbType="NVarChar(255)")]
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
		[Column(Storage="_PortName", DbType="NVarChar(255)")]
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
		[Column(Storage="_BlockID", DbType="NVarChar(255)")]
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
					this.SendPropertyChanging();
					this._BlockID = value;
					this.SendPropertyChanged("BlockID");
				}
			}
		}
		[Column(Storage="_PortID", DbType="NVarChar(255)")]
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
					this.SendPropertyChanging();
					this._PortID = value;
					this.SendPropertyChanged("PortID");
				}
			}
		}
		[Column(Storage="_NumTiers", DbType="Int")]
		public Nullable<int> NumTiers
		{
			get
			{
				return this._NumTiers;
			}
			set
			{
				// Lifted != on Nullable<int> treats null and 0 as different. Setting NumTiers from
				// null to 0 raises both events, while setting null over null does nothing.
				if ((this._NumTiers != value))
				{
					this.SendPropertyChanging();
					this._NumTiers = value;
					this.SendPropertyChanged("NumTiers");
				}
			}
		}
		[Column(Storage="_BuyOrSell", DbType="Int")]
		public Nullable<int> BuyOrSell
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
		[Column(Storage="_EnergyFactor", DbType="Float")]
		public Nullable<double> EnergyFactor
		{
			get
			{
				return this._EnergyFactor;
			}
			set
			{
				// For Nullable<double>, NaN != NaN is true, so assigning double.NaN when the field
				// already holds NaN still raises both events every time.
				if ((this._EnergyFactor != value))
				{
					this.SendPropertyChanging();
					this._EnergyFactor = value;
					this.SendPropertyChanged("EnergyFactor");
				}
			}
		}
		[Column(Storage="_UseForecast", DbType="Int")]
		public Nullable<int> UseForecast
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
		[Column(Storage="_Forecast", DbType="Float")]
		public Nullable<double> Forecast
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
		[Column(Storage="_UsedToDate", DbType="Float")]
		public Nullable<double> UsedToDate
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
		[Column(Storage="_MaxUsage", DbType="Float")]
		public Nullable<double> MaxUsage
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
		[Column(Storage="_TableForecast", DbType="Int")]
		public Nullable<int> TableForecast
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
		[Column(Storage="_ContractType", DbType="NVarChar(255)")]
		public string ContractType
		{
			get
			{
				return this._ContractType;
			}
			set
			{
				// String != compares ordinally and is case-sensitive, so replacing "abc" with
				// "ABC" counts as a change. Length is not checked here against NVarChar(255); an
				// overlong value only fails when the database receives it.
				if ((this._ContractType != value))
				{
					this.SendPropertyChanging();
					this._ContractType = value;
					this.SendPropertyChanged("ContractType");
				}
			}
		}
		[Column(Storage="_PeakPrice", DbType="Float")]
		public Nullable<double> PeakPrice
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
		[Column(Storage="_DoPeak", DbType="Float")]
		public Nullable<double> DoPeak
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
		[Column(Storage="_OldPeak", DbType="Float")]
		public Nullable<double> OldPeak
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
		[Column(Storage="_Disabled", DbType="Int")]
		public Nullable<int> Disabled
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
		[Column(Storage="_DisplayUnit", DbType="NVarChar(255)")]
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
		[Column(Storage="_SupplyID", DbType="NVarChar(255)")]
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
		[Column(Storage="_PeakDuration", DbType="Float")]
		public Nullable<double> PeakDuration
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
		/// These two events are the INotifyPropertyChanging and INotifyPropertyChanged members; the
		/// DataContext subscribes to the first and UI bindings typically use the second.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Virtual, so a derived class can add work before any property change. Every setter calls
		/// it only after its equality guard has passed.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// The same static args object with an empty property name is passed for every
				// property, so a PropertyChanging handler cannot tell which member is about to
				// change.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// A new args object is built for each notification, carrying the literal name
				// passed by the setter; renaming a property without updating that string leaves
				// listeners watching the old name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		/// <summary>
		/// Static field initialisers run before the type is first used, so this instance exists
		/// before any setter can reach SendPropertyChanging, even though it is declared last.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
