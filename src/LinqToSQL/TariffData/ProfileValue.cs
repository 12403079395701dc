/*
 * Maps each row of dbo.ProfileValues to a ProfileValue keyed by ID, holding two string references
 * and two nullable float costs. Each setter raises PropertyChanging, stores the value and raises
 * PropertyChanged only when the value differs from the field.
 */
namespace PriraRix.LinqToSQL.TariffData
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ProfileValues")]
	public class ProfileValue : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _ID;
		
		/// <summary>
		/// TierID and PeriodID are plain nullable string columns with no association attribute, so
		/// the library neither loads nor checks any related row through them.
		/// </summary>
		private string _TierID;
		
		private string _PeriodID;
		
		/// <summary>
		/// Costs map SQL Float to double?. A null cost stays distinct from 0.0, and reading .Value
		/// of a null cost throws InvalidOperationException.
		/// </summary>
		private System.Nullable<double> _VariableCost;
		
		private System.Nullable<double> _FixedCost;
		
		public ProfileValue()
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PeriodID", DbType="NVarChar(255)")]
		public string PeriodID
		{
			get
			{
				return this._PeriodID;
			}
			set
			{
				if ((this._PeriodID != value))
				{
					this.SendPropertyChanging();
					this._PeriodID = value;
					this.SendPropertyChanged("PeriodID");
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
				// Setting 1.0 over 1.0 raises nothing. Setting 1.0 over null raises both events,
				// because the lifted comparison treats null as unequal to any number.
				if ((this._VariableCost != value))
				{
					this.SendPropertyChanging();
					this._VariableCost = value;
					this.SendPropertyChanged("VariableCost");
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
					this.SendPropertyChanging();
					this._FixedCost = value;
					this.SendPropertyChanged("FixedCost");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called by every setter before the write; the shared empty-name arguments mean this event
		/// allocates nothing per call.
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
}
#pragma warning restore 1591
