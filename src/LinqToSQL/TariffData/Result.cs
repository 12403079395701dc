/*
 * Maps each row of dbo.Results to a Result keyed by ContractID, with a contract type string, two
 * costs, and minimum and maximum usage and rate values. Setters follow the order compare, raise
 * PropertyChanging, store, raise PropertyChanged, and loading from the database writes the fields
 * directly.
 */
namespace PriraRix.LinqToSQL.TariffData
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Results")]
	public class Result : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _ContractID;
		
		private string _ContractType;
		
		/// <summary>
		/// The property and field keep the underscored name Fixed_Cost, which the Storage string
		/// and the name passed to SendPropertyChanged must both repeat exactly.
		/// </summary>
		private System.Nullable<double> _Fixed_Cost;
		
		/// <summary>
		/// Declared as int? to match the Int column, so this cost holds whole numbers only.
		/// Assigning a double needs an explicit cast that drops the fraction, so 2.9 becomes 2.
		/// </summary>
		private System.Nullable<int> _VariableCost;
		
		/// <summary>
		/// The setters check no relation between the pairs, so MinUsage above MaxUsage, or MinRate
		/// above MaxRate, is stored as given.
		/// </summary>
		private System.Nullable<double> _MinUsage;
		
		private System.Nullable<double> _MaxUsage;
		
		private System.Nullable<double> _MinRate;
		
		private System.Nullable<double> _MaxRate;
		
		public Result()
		{
		}
		
		/// <summary>
		/// Primary key. The library uses ContractID as the identity of each tracked Result, so two
		/// objects with the same ContractID cannot both be attached to one context.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContractID", DbType="NVarChar(255) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Fixed_Cost", DbType="Float")]
		public System.Nullable<double> Fixed_Cost
		{
			get
			{
				return this._Fixed_Cost;
			}
			set
			{
				if ((this._Fixed_Cost != value))
				{
					this.SendPropertyChanging();
					this._Fixed_Cost = value;
					this.SendPropertyChanged("Fixed_Cost");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VariableCost", DbType="Int")]
		public System.Nullable<int> VariableCost
		{
			get
			{
				return this._VariableCost;
			}
			set
			{
				// Lifted int comparison: null to 0 is a change, 0 to 0 is not.
				if ((this._VariableCost != value))
				{
					this.SendPropertyChanging();
					this._VariableCost = value;
					this.SendPropertyChanged("VariableCost");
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
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Virtual like SendPropertyChanging. An override that skips the base call silences
		/// PropertyChanged for every property of Result.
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
