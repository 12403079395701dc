/*
 * Maps dbo.SpecialSettings to Param and Value pairs, with no change events and no primary key.
 * Without a key the library treats the table as read-only, so rows can be queried but not
 * inserted, updated or deleted through a context.
 */
namespace PriraRix.LinqToSQL.TariffData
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
				// With no events to raise, the comparison only skips a redundant assignment.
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
