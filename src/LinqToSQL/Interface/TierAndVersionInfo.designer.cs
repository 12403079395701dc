namespace PriraRix.LinqToSQL.Interface {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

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
		
		private System.Nullable<double> _MaxUsage;
		
		private System.Nullable<int> _TakeOrPay;
		
		private string _Unit;
		
		private System.Nullable<int> _Priority;
		
		private System.Nullable<int> _IsNew;
		
		private System.Nullable<int> _ByTotal;
		
		private string _PeriodSetID;
		
		private System.Nullable<int> _TimeDependant;
		
		private string _ContractType;

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		public Tier()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TierID", DbType="NVarChar(255) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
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
					this.SendPropertyChanging();
					this._UtilityRef = value;
					this.SendPropertyChanged("UtilityRef");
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
					this.SendPropertyChanging();
					this._IsBC = value;
					this.SendPropertyChanged("IsBC");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MinRate", DbType="Float")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaxRate", DbType="Float")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MinUsage", DbType="Float")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TakeOrPay", DbType="Int")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Unit", DbType="NVarChar(255)")]
		public string Unit
		{
			get
			{
				return this._Unit;
			}
			set
			{
				if ((this._Unit != value))
				{
					this.SendPropertyChanging();
					this._Unit = value;
					this.SendPropertyChanged("Unit");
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
					this.SendPropertyChanging();
					this._Priority = value;
					this.SendPropertyChanged("Priority");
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
					this.SendPropertyChanging();
					this._IsNew = value;
					this.SendPropertyChanged("IsNew");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PeriodSetID", DbType="NVarChar(255)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TimeDependant", DbType="Int")]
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.VersionInfo")]
	public class VersionInfo
	{
		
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
