/*
 * Maps rows of dbo.Equations to plain Equation objects carrying a block id, an equation number, an
 * LHS string and an EqnType string. Unlike the notifying entities, its setters only store the
 * value when it differs and raise no change events, and none of its mapped columns is marked as
 * primary key.
 */
#pragma warning disable 1591

namespace PriraRix.LinqToSQL.Interface
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Equations")]
	public partial class Equation
	{
		
		private string _BlockID;
		
		/// <summary>
		/// Nullable because the Int column allows NULL, so an equation row may lack a number.
		/// </summary>
		private System.Nullable<int> _EqnNumber;
		
		private string _LHS;

		private string _EqnType;
		
		
		public Equation()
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EqnNumber", DbType="Int")]
		public System.Nullable<int> EqnNumber
		{
			get
			{
				return this._EqnNumber;
			}
			set
			{
				if ((this._EqnNumber != value))
				{
					this._EqnNumber = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LHS", DbType="NVarChar(255)")]
		public string LHS
		{
			get
			{
				return this._LHS;
			}
			set
			{
				if ((this._LHS != value))
				{
					this._LHS = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EqnType", DbType="NVarChar(255)")]
		public string EqnType
		{
			get
			{
				return this._EqnType;
			}
			set
			{
				if ((this._EqnType != value))
				{
					this._EqnType = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
