/*
 * Maps rows of dbo.FlowFracs, each pairing a time period and a stream id with a floating-point
 * fraction, to plain FlowFrac objects whose setters store changed values without raising events.
 */
#pragma warning disable 1591

namespace PriraRix.LinqToSQL.Interface
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.FlowFracs")]
	public partial class FlowFrac
	{
		
		private System.Nullable<int> _TimePeriod;
		
		private string _StreamID;
		
		/// <summary>
		/// The SQL Float column maps to double?, so a NULL in the database arrives as null, not 0.
		/// </summary>
		private System.Nullable<double> _Fraction;

		public FlowFrac()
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StreamID", DbType="NVarChar(255)")]
		public string StreamID
		{
			get
			{
				return this._StreamID;
			}
			set
			{
				if ((this._StreamID != value))
				{
					this._StreamID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Fraction", DbType="Float")]
		public System.Nullable<double> Fraction
		{
			get
			{
				return this._Fraction;
			}
			set
			{
				// The equality test only avoids a redundant write; with no events attached it has
				// no other visible effect.
				if ((this._Fraction != value))
				{
					this._Fraction = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
