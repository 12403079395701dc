/*
 * Maps each row of dbo.Periods to a Period keyed by ID, with a description, nullable begin and end
 * timestamps, a PeriodSet string and a nullable order number. Setters compare, raise
 * PropertyChanging, store and raise PropertyChanged, as in the other table classes, and rows
 * loaded from the database fill the fields directly.
 */
namespace PriraRix.LinqToSQL.TariffData
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Periods")]
	public class Period : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _ID;
		
		private string _Description;
		
		/// <summary>
		/// The setters accept any pair of timestamps. TsBegin later than TsEnd, or either one left
		/// null, is stored as given; no order check is made here.
		/// </summary>
		private System.Nullable<System.DateTime> _TsBegin;
		
		private System.Nullable<System.DateTime> _TsEnd;
		
		/// <summary>
		/// Plain string column. No association attribute links it to the PeriodSet class, so the
		/// library loads no related object and checks for no matching row.
		/// </summary>
		private string _PeriodSet;
		
		/// <summary>
		/// Nullable int where null and 0 differ. The setter's lifted comparison treats 0 over null
		/// as a change that raises both events.
		/// </summary>
		private System.Nullable<int> _OrderNumber;
		
		public Period()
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TsBegin", DbType="DateTime")]
		public System.Nullable<System.DateTime> TsBegin
		{
			get
			{
				return this._TsBegin;
			}
			set
			{
				if ((this._TsBegin != value))
				{
					this.SendPropertyChanging();
					this._TsBegin = value;
					this.SendPropertyChanged("TsBegin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TsEnd", DbType="DateTime")]
		public System.Nullable<System.DateTime> TsEnd
		{
			get
			{
				return this._TsEnd;
			}
			set
			{
				if ((this._TsEnd != value))
				{
					this.SendPropertyChanging();
					this._TsEnd = value;
					this.SendPropertyChanged("TsEnd");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PeriodSet", DbType="NVarChar(255)")]
		public string PeriodSet
		{
			get
			{
				return this._PeriodSet;
			}
			set
			{
				if ((this._PeriodSet != value))
				{
					this.SendPropertyChanging();
					this._PeriodSet = value;
					this.SendPropertyChanged("PeriodSet");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrderNumber", DbType="Int")]
		public System.Nullable<int> OrderNumber
		{
			get
			{
				return this._OrderNumber;
			}
			set
			{
				if ((this._OrderNumber != value))
				{
					this.SendPropertyChanging();
					this._OrderNumber = value;
					this.SendPropertyChanged("OrderNumber");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// The shared empty-name arguments mean listeners here also cannot tell which property is
		/// about to change.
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
