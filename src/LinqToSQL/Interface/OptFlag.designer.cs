#pragma warning disable 1591

namespace PriraRix.LinqToSQL.Interface
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.OptFlags")]
	public class OptFlag : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _FlagNumber;
		
		private string _FlagID;
		
		private string _Flag_Description;
		
		public OptFlag()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FlagNumber", DbType="NVarChar(255) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string FlagNumber
		{
			get
			{
				return this._FlagNumber;
			}
			set
			{
				if ((this._FlagNumber != value))
				{
					this.SendPropertyChanging();
					this._FlagNumber = value;
					this.SendPropertyChanged("FlagNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FlagID", DbType="NVarChar(255)")]
		public string FlagID
		{
			get
			{
				return this._FlagID;
			}
			set
			{
				if ((this._FlagID != value))
				{
					this.SendPropertyChanging();
					this._FlagID = value;
					this.SendPropertyChanged("FlagID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Flag Description]", Storage="_Flag_Description", DbType="NVarChar(255)")]
		public string Flag_Description
		{
			get
			{
				return this._Flag_Description;
			}
			set
			{
				if ((this._Flag_Description != value))
				{
					this.SendPropertyChanging();
					this._Flag_Description = value;
					this.SendPropertyChanged("Flag_Description");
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
}
#pragma warning restore 1591
