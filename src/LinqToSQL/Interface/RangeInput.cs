/*
 * Maps dbo.RangeInput rows, keyed by the RangeVariable string, to objects whose setters announce
 * each change. Every setter compares, raises PropertyChanging, stores the field, then raises
 * PropertyChanged with the property's name, so a DataContext or bound UI is told before the old
 * value is lost and again once the new one is stored. Because a primary key is declared, LINQ to
 * SQL can track these edits and submit them.
 */
namespace PriraRix.LinqToSQL.Interface
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.RangeInput")]
	public class RangeInput : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared args object with an empty property name serves every PropertyChanging raise,
		/// so setters allocate nothing for it; listeners learn only that some property of this
		/// object is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _RangeVariable;
		
		private string _RangeVarLegend;
		
		private string _ObjVariable;
		
		private string _OnOffVariable;
		
		private System.Nullable<double> _RangeVarMax;
		
		public RangeInput()
		{
		}
		
		/// <summary>
		/// This is the primary key and must not be null. The DataContext matches rows to cached
		/// instances by this value, so two queries returning the same key yield one object, and
		/// altering it on an already tracked instance is refused when changes are submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RangeVariable", DbType="NVarChar(255) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string RangeVariable
		{
			get
			{
				return this._RangeVariable;
			}
			set
			{
				// String != compares contents, so assigning an equal string raises no events.
				if ((this._RangeVariable != value))
				{
					this.SendPropertyChanging();
					this._RangeVariable = value;
					this.SendPropertyChanged("RangeVariable");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RangeVarLegend", DbType="NVarChar(255)")]
		public string RangeVarLegend
		{
			get
			{
				return this._RangeVarLegend;
			}
			set
			{
				if ((this._RangeVarLegend != value))
				{
					this.SendPropertyChanging();
					this._RangeVarLegend = value;
					this.SendPropertyChanged("RangeVarLegend");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ObjVariable", DbType="NVarChar(255)")]
		public string ObjVariable
		{
			get
			{
				return this._ObjVariable;
			}
			set
			{
				if ((this._ObjVariable != value))
				{
					this.SendPropertyChanging();
					this._ObjVariable = value;
					this.SendPropertyChanged("ObjVariable");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OnOffVariable", DbType="NVarChar(255)")]
		public string OnOffVariable
		{
			get
			{
				return this._OnOffVariable;
			}
			set
			{
				if ((this._OnOffVariable != value))
				{
					this.SendPropertyChanging();
					this._OnOffVariable = value;
					this.SendPropertyChanged("OnOffVariable");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RangeVarMax", DbType="Float")]
		public System.Nullable<double> RangeVarMax
		{
			get
			{
				return this._RangeVarMax;
			}
			set
			{
				if ((this._RangeVarMax != value))
				{
					this.SendPropertyChanging();
					this._RangeVarMax = value;
					this.SendPropertyChanged("RangeVarMax");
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
