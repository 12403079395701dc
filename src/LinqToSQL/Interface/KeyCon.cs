/*
 * Maps rows of dbo.KeyCons to KeyCon objects that pair a block id and a KeyCons string with a
 * nullable integer Value; setters store changed values without raising events, and no mapped
 * column here is a primary key.
 */
#pragma warning disable 1591

namespace PriraRix.LinqToSQL.Interface
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.KeyCons")]
	public partial class KeyCon
	{
		
		private string _BlockID;
		
		private string _KeyCons;
		
		private System.Nullable<int> _Value;

		public KeyCon()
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KeyCons", DbType="NVarChar(255)")]
		public string KeyCons
		{
			get
			{
				return this._KeyCons;
			}
			set
			{
				if ((this._KeyCons != value))
				{
					this._KeyCons = value;
				}
			}
		}
		
		/// <summary>
		/// Int column allowing NULL, so a null Value means the database held NULL, not zero.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Value", DbType="Int")]
		public System.Nullable<int> Value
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
