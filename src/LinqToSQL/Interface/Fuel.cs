/*
 * Maps rows of dbo.Fuels to Fuel objects with the same columns and notification pattern as Elec,
 * except that it has no PowerNum column. Every setter skips assignments equal to the stored value
 * and otherwise raises PropertyChanging, stores the value and raises PropertyChanged with the
 * property's name, which lets a DataContext or binding track edits as they happen. UtilityRef is
 * the primary key here as well, while the other columns map to nullable ints, doubles or strings
 * so database NULLs survive loading and saving.
 */
#pragma warning disable 1591

namespace PriraRix.LinqToSQL.Interface
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Fuels")]
	public partial class Fuel : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// PropertyChanging handlers get this same object on every change, so they learn which Fuel
		/// is about to change but not which property.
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
		
		public Fuel()
		{
		}
		
		/// <summary>
		/// Primary key: the mapping disallows null and the column is NOT NULL, so it must be set
		/// before a new Fuel is inserted.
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
				// String comparison by content; assigning the same text again raises neither
				// event.
				if ((this._UtilityRef != value))
				{
					// Must come before the assignment: handlers that read the property at this
					// point still get the old key.
					this.SendPropertyChanging();
					this._UtilityRef = value;
					// Raised only after the field holds the new value, with the property name so
					// listeners can tell which member changed.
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
		
		/// <summary>
		/// Nullable Int column; the setter checks neither sign nor range, so any int or null is
		/// accepted.
		/// </summary>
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
				// Lifted comparison on double?: 1.5 over 1.5 raises nothing, 1.5 over null raises
				// both events, and NaN over NaN always raises both because NaN never equals
				// itself.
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
		
		/// <summary>
		/// Like the other columns, its Storage field is written directly by LINQ to SQL when rows
		/// are loaded, so no events fire then.
		/// </summary>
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
		/// Handlers attached here run before every effective setter change and receive the shared
		/// argument object.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Handlers attached here run after every effective change and receive the changed
		/// property's name.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so a derived type can change how pre-change notification is delivered; all
		/// setters route through it.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Reached only when at least one handler is attached, since invoking the null
				// delegate would throw.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// A new argument object per call because each carries a different property name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
