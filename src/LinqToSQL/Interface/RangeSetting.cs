/*
 * Maps rows of dbo.RangeSettings, five nullable columns of one string, one Int and three Float,
 * onto a plain LINQ to SQL object. It declares no primary key and raises no change events, so a
 * DataContext can read these rows but will not write them back, and each query returns fresh
 * instances.
 */
namespace PriraRix.LinqToSQL.Interface
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.RangeSettings")]
	public class RangeSetting
	{		
		private string _RunType;
		
		private System.Nullable<int> _MaxRuns;
		
		private System.Nullable<double> _StepVal;
		
		private System.Nullable<double> _MinDiff;
		
		private System.Nullable<double> _MaxCost;
		
		public RangeSetting()
		{
		}
		
		/// <summary>
		/// The setter stores any string, null included, with no check against the NVarChar(255)
		/// column size.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RunType", DbType="NVarChar(255)")]
		public string RunType
		{
			get
			{
				return this._RunType;
			}
			set
			{
				if ((this._RunType != value))
				{
					this._RunType = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaxRuns", DbType="Int")]
		public System.Nullable<int> MaxRuns
		{
			get
			{
				return this._MaxRuns;
			}
			set
			{
				if ((this._MaxRuns != value))
				{
					this._MaxRuns = value;
				}
			}
		}
		
		/// <summary>
		/// Float columns map to double, so values round-trip as doubles and null stands for a
		/// database NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StepVal", DbType="Float")]
		public System.Nullable<double> StepVal
		{
			get
			{
				return this._StepVal;
			}
			set
			{
				if ((this._StepVal != value))
				{
					this._StepVal = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MinDiff", DbType="Float")]
		public System.Nullable<double> MinDiff
		{
			get
			{
				return this._MinDiff;
			}
			set
			{
				if ((this._MinDiff != value))
				{
					this._MinDiff = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaxCost", DbType="Float")]
		public System.Nullable<double> MaxCost
		{
			get
			{
				return this._MaxCost;
			}
			set
			{
				if ((this._MaxCost != value))
				{
					this._MaxCost = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
