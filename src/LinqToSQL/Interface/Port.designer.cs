#pragma warning disable 1591

namespace PriraRix.LinqToSQL.Interface
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Ports")]
	public class Port
	{
		
		private string _BlockID;
		
		private string _PortName;
		
		private string _PortHvar;
		
		private string _PortOvar;
		
		private string _PortCvar;
		
		private string _PortSvar;
		
		private string _PortNvar;
		
		private System.Nullable<int> _DoPortBal;
		
		private System.Nullable<int> _StreamType;
		
		private System.Nullable<double> _Fmax;
		
		private System.Nullable<double> _Fmin;
		
		private System.Nullable<int> _PortHfix;
		
		private System.Nullable<double> _PortHVal;
		
		private System.Nullable<int> _PortOfix;
		
		private System.Nullable<double> _PortOVal;
		
		private System.Nullable<int> _PortCO2fix;
		
		private System.Nullable<double> _PortCO2Val;
		
		private System.Nullable<int> _PortSOXfix;
		
		private System.Nullable<double> _PortSOXVal;
		
		private System.Nullable<int> _PortNOXfix;
		
		private System.Nullable<double> _PortNOXVal;
		
		public Port()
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PortHvar", DbType="NVarChar(255)")]
		public string PortHvar
		{
			get
			{
				return this._PortHvar;
			}
			set
			{
				if ((this._PortHvar != value))
				{
					this._PortHvar = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PortOvar", DbType="NVarChar(255)")]
		public string PortOvar
		{
			get
			{
				return this._PortOvar;
			}
			set
			{
				if ((this._PortOvar != value))
				{
					this._PortOvar = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PortCvar", DbType="NVarChar(255)")]
		public string PortCvar
		{
			get
			{
				return this._PortCvar;
			}
			set
			{
				if ((this._PortCvar != value))
				{
					this._PortCvar = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PortSvar", DbType="NVarChar(255)")]
		public string PortSvar
		{
			get
			{
				return this._PortSvar;
			}
			set
			{
				if ((this._PortSvar != value))
				{
					this._PortSvar = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PortNvar", DbType="NVarChar(255)")]
		public string PortNvar
		{
			get
			{
				return this._PortNvar;
			}
			set
			{
				if ((this._PortNvar != value))
				{
					this._PortNvar = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DoPortBal", DbType="Int")]
		public System.Nullable<int> DoPortBal
		{
			get
			{
				return this._DoPortBal;
			}
			set
			{
				if ((this._DoPortBal != value))
				{
					this._DoPortBal = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StreamType", DbType="Int")]
		public System.Nullable<int> StreamType
		{
			get
			{
				return this._StreamType;
			}
			set
			{
				if ((this._StreamType != value))
				{
					this._StreamType = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Fmax", DbType="Float")]
		public System.Nullable<double> Fmax
		{
			get
			{
				return this._Fmax;
			}
			set
			{
				if ((this._Fmax != value))
				{
					this._Fmax = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Fmin", DbType="Float")]
		public System.Nullable<double> Fmin
		{
			get
			{
				return this._Fmin;
			}
			set
			{
				if ((this._Fmin != value))
				{
					this._Fmin = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PortHfix", DbType="Int")]
		public System.Nullable<int> PortHfix
		{
			get
			{
				return this._PortHfix;
			}
			set
			{
				if ((this._PortHfix != value))
				{
					this._PortHfix = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PortHVal", DbType="Float")]
		public System.Nullable<double> PortHVal
		{
			get
			{
				return this._PortHVal;
			}
			set
			{
				if ((this._PortHVal != value))
				{
					this._PortHVal = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PortOfix", DbType="Int")]
		public System.Nullable<int> PortOfix
		{
			get
			{
				return this._PortOfix;
			}
			set
			{
				if ((this._PortOfix != value))
				{
					this._PortOfix = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PortOVal", DbType="Float")]
		public System.Nullable<double> PortOVal
		{
			get
			{
				return this._PortOVal;
			}
			set
			{
				if ((this._PortOVal != value))
				{
					this._PortOVal = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PortCO2fix", DbType="Int")]
		public System.Nullable<int> PortCO2fix
		{
			get
			{
				return this._PortCO2fix;
			}
			set
			{
				if ((this._PortCO2fix != value))
				{
					this._PortCO2fix = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PortCO2Val", DbType="Float")]
		public System.Nullable<double> PortCO2Val
		{
			get
			{
				return this._PortCO2Val;
			}
			set
			{
				if ((this._PortCO2Val != value))
				{
					this._PortCO2Val = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PortSOXfix", DbType="Int")]
		public System.Nullable<int> PortSOXfix
		{
			get
			{
				return this._PortSOXfix;
			}
			set
			{
				if ((this._PortSOXfix != value))
				{
					this._PortSOXfix = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PortSOXVal", DbType="Float")]
		public System.Nullable<double> PortSOXVal
		{
			get
			{
				return this._PortSOXVal;
			}
			set
			{
				if ((this._PortSOXVal != value))
				{
					this._PortSOXVal = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PortNOXfix", DbType="Int")]
		public System.Nullable<int> PortNOXfix
		{
			get
			{
				return this._PortNOXfix;
			}
			set
			{
				if ((this._PortNOXfix != value))
				{
					this._PortNOXfix = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PortNOXVal", DbType="Float")]
		public System.Nullable<double> PortNOXVal
		{
			get
			{
				return this._PortNOXVal;
			}
			set
			{
				if ((this._PortNOXVal != value))
				{
					this._PortNOXVal = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
