/*
 * Maps rows of dbo.KeyVars to KeyVar objects keyed by BlockID, each holding a KeyVar string and a
 * nullable IniFlow double. Its setters follow the notifying pattern: skip equal values, raise
 * PropertyChanging, store the value, then raise PropertyChanged with the property name.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.KeyVars")]
	public partial class KeyVar : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _BlockID;
		
		private string _KeyVar1;
		
		private System.Nullable<double> _IniFlow;
		
		public KeyVar()
		{
		}
		
		/// <summary>
		/// BlockID is the primary key in this mapping, so LINQ to SQL identifies each KeyVar by it,
		/// and the mapping and the NOT NULL column both disallow null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BlockID", DbType="NVarChar(255) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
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
		
		/// <summary>
		/// Name maps the KeyVar database column onto the property KeyVar1, since C# forbids a
		/// member named the same as its enclosing type.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="KeyVar", Storage="_KeyVar1", DbType="NVarChar(255)")]
		public string KeyVar1
		{
			get
			{
				return this._KeyVar1;
			}
			set
			{
				if ((this._KeyVar1 != value))
				{
					this.SendPropertyChanging();
					this._KeyVar1 = value;
					// The notification uses the property name KeyVar1, not the column name KeyVar,
					// because listeners look up properties by name.
					this.SendPropertyChanged("KeyVar1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IniFlow", DbType="Float")]
		public System.Nullable<double> IniFlow
		{
			get
			{
				return this._IniFlow;
			}
			set
			{
				if ((this._IniFlow != value))
				{
					this.SendPropertyChanging();
					this._IniFlow = value;
					this.SendPropertyChanged("IniFlow");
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
