/*
 * Maps rows of dbo.tblPeriods to objects with a nullable period number and a nullable start and
 * end time. With no primary key, the rows are readable only, and the setters never raise change
 * events.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
namespace PriraRix.LinqToSQL.Interface
{
	[Table(Name="dbo.tblPeriods")]
	public class tblPeriod
	{
		private Nullable<int> _PeriodNo;
		private Nullable<System.DateTime> _StartTime;
		private Nullable<System.DateTime> _EndTime;
		public tblPeriod()
		{
		}
		[Column(Storage="_PeriodNo", DbType="Int")]
		public Nullable<int> PeriodNo
		{
			get
			{
				return this._PeriodNo;
			}
			set
			{
				if ((this._PeriodNo != value))
				{
					this._PeriodNo = value;
				}
			}
		}
		[Column(Storage="_StartTime", DbType="DateTime")]
		public Nullable<System.DateTime> StartTime
		{
			get
			{
				return this._StartTime;
			}
			set
			{
				// DateTime comparison ignores Kind, so a value whose ticks match the stored one
				// keeps the old value.
				if ((this._StartTime != value))
				{
					this._StartTime = value;
				}
			}
		}
		[Column(Storage="_EndTime", DbType="DateTime")]
		public Nullable<System.DateTime> EndTime
		{
			get
			{
				return this._EndTime;
			}
			set
			{
				if ((this._EndTime != value))
				{
					this._EndTime = value;
				}
			}
		}
	}
}
