/*
 * Maps rows of the dbo.Range table onto plain objects through LINQ to SQL attributes: eight
 * nullable columns, two Int and six Float, each read and written through a backing field. No
 * column is marked as primary key and the class raises no change events, so a DataContext can
 * query these rows but gives them no identity, and it will not insert, update or delete them.
 */
namespace PriraRix.LinqToSQL.Interface
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Range")]
	public class Range
	{		
		/// <summary>
		/// LINQ to SQL fills these backing fields directly when it reads a row, because each
		/// ColumnAttribute names its field as Storage; the property setters are skipped on load, so
		/// logic added to a setter will not run for queried rows.
		/// </summary>
		private System.Nullable<int> _position;
		
		private System.Nullable<int> _period;
		
		private System.Nullable<double> _UpperAct;
		
		private System.Nullable<double> _LowerAct;
		
		private System.Nullable<double> _UpperCost;
		
		private System.Nullable<double> _LowerCost;
		
		private System.Nullable<double> _CostDown;
		
		private System.Nullable<double> _CostUp;
		
		public Range()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_position", DbType="Int")]
		public System.Nullable<int> position
		{
			get
			{
				return this._position;
			}
			set
			{
				// This is a lifted nullable comparison: null against null counts as equal and null
				// against 5 as unequal, so assigning the current value is a no-op; with nothing to
				// notify, the check only skips a redundant write.
				if ((this._position != value))
				{
					this._position = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_period", DbType="Int")]
		public System.Nullable<int> period
		{
			get
			{
				return this._period;
			}
			set
			{
				if ((this._period != value))
				{
					this._period = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UpperAct", DbType="Float")]
		public System.Nullable<double> UpperAct
		{
			get
			{
				return this._UpperAct;
			}
			set
			{
				if ((this._UpperAct != value))
				{
					this._UpperAct = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LowerAct", DbType="Float")]
		public System.Nullable<double> LowerAct
		{
			get
			{
				return this._LowerAct;
			}
			set
			{
				if ((this._LowerAct != value))
				{
					this._LowerAct = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UpperCost", DbType="Float")]
		public System.Nullable<double> UpperCost
		{
			get
			{
				return this._UpperCost;
			}
			set
			{
				if ((this._UpperCost != value))
				{
					this._UpperCost = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LowerCost", DbType="Float")]
		public System.Nullable<double> LowerCost
		{
			get
			{
				return this._LowerCost;
			}
			set
			{
				if ((this._LowerCost != value))
				{
					this._LowerCost = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CostDown", DbType="Float")]
		public System.Nullable<double> CostDown
		{
			get
			{
				return this._CostDown;
			}
			set
			{
				if ((this._CostDown != value))
				{
					this._CostDown = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CostUp", DbType="Float")]
		public System.Nullable<double> CostUp
		{
			get
			{
				return this._CostUp;
			}
			set
			{
				if ((this._CostUp != value))
				{
					this._CostUp = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
