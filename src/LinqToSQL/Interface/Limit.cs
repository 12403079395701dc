/*
 * Maps rows of dbo.Limits to plain Limit objects that attach a nullable Min and Max double to a
 * block id, a VarName string and a Seg number. Setters store changed values and raise no events,
 * and none of the mapped columns here is a primary key.
 */
#pragma warning disable 1591

namespace PriraRix.LinqToSQL.Interface
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Limits")]
	public partial class Limit
	{
		
		private string _BlockID;
		
		private string _VarName;
		
		private System.Nullable<int> _Seg;
		
		private System.Nullable<double> _Min;

		private System.Nullable<double> _Max;
		
		public Limit()
		{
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
					this._BlockID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VarName", DbType="NVarChar(255)")]
		public string VarName
		{
			get
			{
				return this._VarName;
			}
			set
			{
				if ((this._VarName != value))
				{
					this._VarName = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable Int, so a null Seg stays distinct from 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Seg", DbType="Int")]
		public System.Nullable<int> Seg
		{
			get
			{
				return this._Seg;
			}
			set
			{
				if ((this._Seg != value))
				{
					this._Seg = value;
				}
			}
		}
		
		/// <summary>
		/// Min and Max are separate nullable columns; nothing here checks that Min does not exceed
		/// Max, and either may be null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Min", DbType="Float")]
		public System.Nullable<double> Min
		{
			get
			{
				return this._Min;
			}
			set
			{
				if ((this._Min != value))
				{
					this._Min = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Max", DbType="Float")]
		public System.Nullable<double> Max
		{
			get
			{
				return this._Max;
			}
			set
			{
				if ((this._Max != value))
				{
					this._Max = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
