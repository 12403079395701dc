#pragma warning disable 1591

namespace PriraRix.LinqToSQL.Interface
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MargCost")]
	public class MargCost
	{
		
		private System.Nullable<int> _TimePeriod;
		
		private string _BlockID;
		
		private string _PortID;
		
		private string _MPSname;
		
		private string _BlockName;
		
		private string _PortName;
		
		private System.Nullable<double> _UpperAct;
		
		private System.Nullable<double> _LowerAct;
		
		private System.Nullable<double> _UpperCost;
		
		private System.Nullable<double> _LowerCost;
		
		private System.Nullable<double> _CostDown;
		
		private System.Nullable<double> _CostUp;
		
		private System.Nullable<int> _Type;
		
		private System.Nullable<double> _ReducedCost;
		
		public MargCost()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TimePeriod", DbType="Int")]
		public System.Nullable<int> TimePeriod
		{
			get
			{
				return this._TimePeriod;
			}
			set
			{
				if ((this._TimePeriod != value))
				{
					this._TimePeriod = value;
				}
			}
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PortID", DbType="NVarChar(255)")]
		public string PortID
		{
			get
			{
				return this._PortID;
			}
			set
			{
				if ((this._PortID != value))
				{
					this._PortID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MPSname", DbType="NVarChar(255)")]
		public string MPSname
		{
			get
			{
				return this._MPSname;
			}
			set
			{
				if ((this._MPSname != value))
				{
					this._MPSname = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BlockName", DbType="NVarChar(255)")]
		public string BlockName
		{
			get
			{
				return this._BlockName;
			}
			set
			{
				if ((this._BlockName != value))
				{
					this._BlockName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PortName", DbType="NVarChar(255)")]
		public string PortName
		{
			get
			{
				return this._PortName;
			}
			set
			{
				if ((this._PortName != value))
				{
					this._PortName = value;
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="Int")]
		public System.Nullable<int> Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this._Type = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReducedCost", DbType="Float")]
		public System.Nullable<double> ReducedCost
		{
			get
			{
				return this._ReducedCost;
			}
			set
			{
				if ((this._ReducedCost != value))
				{
					this._ReducedCost = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
