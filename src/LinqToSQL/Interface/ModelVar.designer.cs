#pragma warning disable 1591

namespace PriraRix.LinqToSQL.Interface
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ModelVars")]
	public class ModelVar
	{
		
		private string _BlockID;
		
		private string _ModelVar1;
		
		private System.Nullable<int> _Value;
		
		public ModelVar()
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ModelVar", Storage="_ModelVar1", DbType="NVarChar(255)")]
		public string ModelVar1
		{
			get
			{
				return this._ModelVar1;
			}
			set
			{
				if ((this._ModelVar1 != value))
				{
					this._ModelVar1 = value;
				}
			}
		}
		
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
