#pragma warning disable 1591

namespace PriraRix.LinqToSQL.Interface
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Elec")]
	public partial class Elec : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Every instance and every setter shares this one object, so PropertyChanging handlers
		/// learn which entity is about to change but not which property; only PropertyChanged
		/// carries the name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Nullable because the Int column allows NULL, so a null here round-trips to a database
		/// NULL rather than to zero.
		/// </summary>
		private System.Nullable<int> _PowerNum;
		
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
		
		public Elec()
		{
		}

		/// <summary>
		/// Storage names the backing field, so LINQ to SQL reads and writes _PowerNum directly when
		/// it loads rows, bypassing this setter and its events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PowerNum", DbType="Int")]
		public System.Nullable<int> PowerNum
		{
			get
			{
				return this._PowerNum;
			}
			set
			{
				// The lifted != on int? treats two nulls as equal and null against a number as
				// different: setting 3 over 3 or null over null raises nothing, while 3 over null
				// raises both events.
				if ((this._PowerNum != value))
				{
					// Raised before the field changes so handlers that react to it still see the
					// old value.
					this.SendPropertyChanging();
					this._PowerNum = value;
					// Raised after the store so handlers reading PowerNum see the new value; the
					// string must match the property name exactly for listeners to recognise it.
					this.SendPropertyChanged("PowerNum");
				}
			}
		}
		
		/// <summary>
		/// Primary key column: NOT NULL in the database and CanBeNull=false in the mapping, so a
		/// row with a null UtilityRef is refused.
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
				// String != compares contents, not references, so assigning an equal but separate
				// string raises no events.
				if ((this._UtilityRef != value))
				{
					this.SendPropertyChanging();
					this._UtilityRef = value;
					this.SendPropertyChanged("UtilityRef");
				}
			}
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
				// For double? the comparison follows IEEE rules, so NaN never equals NaN and
				// assigning NaN over a stored NaN raises both events every time.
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
		/// With no subscriber the setters still assign but notify no one.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Protected and virtual so a derived class can replace or extend how pre-change
		/// notification is sent; every setter calls it before assigning.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// The null test skips raising when nobody has subscribed, since invoking a null
				// delegate would throw a NullReferenceException.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Allocates a fresh argument object per call, unlike the shared one used for
				// PropertyChanging, because each one carries the changed property's name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
