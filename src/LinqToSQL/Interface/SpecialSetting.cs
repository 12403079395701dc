/*
 * Maps dbo.SpecialSettings rows as plain Param and Value pairs, a string and a nullable double.
 * Lacking a primary key, these rows are readable through a DataContext but not insertable or
 * updatable, and nothing here keys rows by Param, so duplicate names come back as separate
 * objects.
 */
namespace PriraRix.LinqToSQL.Interface
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SpecialSettings")]
	public class SpecialSetting
	{		
		private string _Param;
		
		private System.Nullable<double> _Value;
		
		public SpecialSetting()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Param", DbType="NVarChar(255)")]
		public string Param
		{
			get
			{
				return this._Param;
			}
			set
			{
				if ((this._Param != value))
				{
					this._Param = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Value", DbType="Float")]
		public System.Nullable<double> Value
		{
			get
			{
				return this._Value;
			}
			set
			{
				if ((this._Value != value))
				{
					this._Value = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
