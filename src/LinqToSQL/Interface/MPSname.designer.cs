#pragma warning disable 1591

namespace PriraRix.LinqToSQL.Interface
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MPSnames")]
	public class MPSname
	{
		
		private System.Nullable<int> _TimePeriod;
		
		private string _BlockID;
		
		private string _PortID;
		
		private string _SegmentID;
		
		private string _MPSname1;
		
		public MPSname()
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SegmentID", DbType="NVarChar(255)")]
		public string SegmentID
		{
			get
			{
				return this._SegmentID;
			}
			set
			{
				if ((this._SegmentID != value))
				{
					this._SegmentID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="MPSname", Storage="_MPSname1", DbType="NVarChar(255)")]
		public string MPSname1
		{
			get
			{
				return this._MPSname1;
			}
			set
			{
				if ((this._MPSname1 != value))
				{
					this._MPSname1 = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
