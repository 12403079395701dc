/*
 * Maps dbo.Steam rows, keyed by the UtilityRef string, to change-notifying LINQ to SQL objects
 * with sixteen columns: five strings, four nullable Int and seven nullable Float. BlockID here is
 * an ordinary nullable column rather than a key, and the class declares no association, so any
 * link to other tables is left to the queries that use it. Each setter skips equal values,
 * otherwise raises PropertyChanging, stores the field and raises PropertyChanged with the property
 * name. Materialized rows fill the backing fields directly, with no events.
 */
namespace PriraRix.LinqToSQL.Interface
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Steam")]
	public class Steam : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Every Steam reuses this static args instance for PropertyChanging. Its empty name says
		/// only that the object is about to change, which is all the change tracker needs to
		/// capture originals.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _UtilityRef;
		
		private string _BlockID;
		
		private string _PortID;
		
		private System.Nullable<int> _NumContrcts;
		
		private System.Nullable<int> _BuyOrSell;
		
		private System.Nullable<double> _CommTrff;
		
		private System.Nullable<double> _EnergyFactor;
		
		private System.Nullable<int> _ByTotal;
		
		private System.Nullable<double> _Forecast;
		
		private System.Nullable<double> _UsedtoDate;
		
		private System.Nullable<double> _MaxUsage;
		
		private string _BlockName;
		
		private string _PortName;
		
		private System.Nullable<int> _DoPeak;
		
		private System.Nullable<double> _PeakPrice;
		
		private System.Nullable<double> _OldPeak;
		
		public Steam()
		{
		}
		
		/// <summary>
		/// This is the primary key and is required. The DataContext caches one instance per
		/// UtilityRef it has loaded, so the same key from two queries gives one object, and
		/// changing this value on a tracked instance is rejected at submit.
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
				// String != compares contents, so assigning equal text held in a different string
				// instance raises no events.
				if ((this._UtilityRef != value))
				{
					this.SendPropertyChanging();
					this._UtilityRef = value;
					this.SendPropertyChanged("UtilityRef");
				}
			}
		}
		
		/// <summary>
		/// This column is nullable and is not a key, unlike Size.BlockID, so the same text may
		/// repeat across many Steam rows and null is allowed.
		/// </summary>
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
					this.SendPropertyChanging();
					this._BlockID = value;
					this.SendPropertyChanged("BlockID");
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
					this.SendPropertyChanging();
					this._PortID = value;
					this.SendPropertyChanged("PortID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumContrcts", DbType="Int")]
		public System.Nullable<int> NumContrcts
		{
			get
			{
				return this._NumContrcts;
			}
			set
			{
				// This is a lifted comparison: changing 3 to null, or null to 3, counts as a
				// change and raises both events, while null to null does not.
				if ((this._NumContrcts != value))
				{
					this.SendPropertyChanging();
					this._NumContrcts = value;
					this.SendPropertyChanged("NumContrcts");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CommTrff", DbType="Float")]
		public System.Nullable<double> CommTrff
		{
			get
			{
				return this._CommTrff;
			}
			set
			{
				// NaN never equals itself, so assigning NaN over a stored NaN still passes this
				// check and raises both events.
				if ((this._CommTrff != value))
				{
					this.SendPropertyChanging();
					this._CommTrff = value;
					this.SendPropertyChanged("CommTrff");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EnergyFactor", DbType="Float")]
		public System.Nullable<double> EnergyFactor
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ByTotal", DbType="Int")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UsedtoDate", DbType="Float")]
		public System.Nullable<double> UsedtoDate
		{
			get
			{
				return this._UsedtoDate;
			}
			set
			{
				if ((this._UsedtoDate != value))
				{
					this.SendPropertyChanging();
					this._UsedtoDate = value;
					this.SendPropertyChanged("UsedtoDate");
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
		
		/// <summary>
		/// The DataContext subscribes when it starts tracking an instance; each setter raises this
		/// before the field changes, so original values are still readable.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after the store with the property name hard-coded in each setter, so a renamed
		/// property needs its string updated to keep listeners matching.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// This method is virtual so a subclass can extend notification; with no subscriber the
		/// null check turns the call into a no-op.
		/// </summary>
		protected virtual void SendPropertyChanging() 
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds fresh args on each call because each one carries a property name, unlike the
		/// shared changing args.
		/// </summary>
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
