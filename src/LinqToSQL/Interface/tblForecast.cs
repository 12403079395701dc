/*
 * Maps rows of dbo.tblForecast to plain objects holding twelve nullable Float columns, Month1 to
 * Month12, and thirteen nullable DateTime columns, Date and DateM1 to DateM12. Each property
 * simply reads its backing field and, in the setter, assigns only when the value differs, with no
 * change notification. None of the columns is marked as a primary key, so the DataContext can read
 * these rows in queries but will not insert, update or delete them through SubmitChanges.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
namespace PriraRix.LinqToSQL.Interface
{
	/// <summary>
	/// Because no Column here sets IsPrimaryKey, the DataContext has no identity for these objects.
	/// Edits made to a loaded instance stay in memory and are never written back.
	/// </summary>
	[Table(Name="dbo.tblForecast")]
	public class tblForecast
	{
		/// <summary>
		/// Month1 to Month12 are twelve separate fields rather than an array, so code that walks
		/// the months must name each property in turn.
		/// </summary>
		private Nullable<double> _Month1;
		private Nullable<double> _Month2;
		private Nullable<double> _Month3;
		private Nullable<double> _Month4;
		private Nullable<double> _Month5;
		private Nullable<double> _Month6;
		private Nullable<double> _Month7;
		private Nullable<double> _Month8;
		private Nullable<double> _Month9;
		private Nullable<double> _Month10;
		private Nullable<double> _Month11;
		private Nullable<double> _Month12;
		/// <summary>
		/// Date stands alone, followed by DateM1 to DateM12, giving thirteen DateTime fields in
		/// all.
		/// </summary>
		private Nullable<System.DateTime> _Date;
		private Nullable<System.DateTime> _DateM1;
		private Nullable<System.DateTime> _DateM2;
		private Nullable<System.DateTime> _DateM3;
		private Nullable<System.DateTime> _DateM4;
		private Nullable<System.DateTime> _DateM5;
		private Nullable<System.DateTime> _DateM6;
		private Nullable<System.DateTime> _DateM7;
		private Nullable<System.DateTime> _DateM8;
		private Nullable<System.DateTime> _DateM9;
		private Nullable<System.DateTime> _DateM10;
		private Nullable<System.DateTime> _DateM11;
		private Nullable<System.DateTime> _DateM12;
		/// <summary>
		/// The parameterless constructor lets LINQ to SQL create an instance before it fills the
		/// backing fields named in each Storage setting.
		/// </summary>
		public tblForecast()
		{
		}
		[Column(Storage="_Month1", DbType="Float")]
		public Nullable<double> Month1
		{
			get
			{
				return this._Month1;
			}
			set
			{
				// Without INotifyPropertyChanging there is nobody to notify, so this guard only
				// skips a redundant assignment and changes nothing observable.
				if ((this._Month1 != value))
				{
					this._Month1 = value;
				}
			}
		}
		[Column(Storage="_Month2", DbType="Float")]
		public Nullable<double> Month2
		{
			get
			{
				return this._Month2;
			}
			set
			{
				if ((this._Month2 != value))
				{
					this._Month2 = value;
				}
			}
		}
		[Column(Storage="_Month3", DbType="Float")]
		public Nullable<double> Month3
		{
			get
			{
				return this._Month3;
			}
			set
			{
				if ((this._Month3 != value))
				{
					this._Month3 = value;
				}
			}
		}
		[Column(Storage="_Month4", DbType="Float")]
		public Nullable<double> Month4
		{
			get
			{
				return this._Month4;
			}
			set
			{
				if ((this._Month4 != value))
				{
					this._Month4 = value;
				}
			}
		}
		[Column(Storage="_Month5", DbType="Float")]
		public Nullable<double> Month5
		{
			get
			{
				return this._Month5;
			}
			set
			{
				if ((this._Month5 != value))
				{
					this._Month5 = value;
				}
			}
		}
		[Column(Storage="_Month6", DbType="Float")]
		public Nullable<double> Month6
		{
			get
			{
				return this._Month6;
			}
			set
			{
				if ((this._Month6 != value))
				{
					this._Month6 = value;
				}
			}
		}
		[Column(Storage="_Month7", DbType="Float")]
		public Nullable<double> Month7
		{
			get
			{
				return this._Month7;
			}
			set
			{
				if ((this._Month7 != value))
				{
					this._Month7 = value;
				}
			}
		}
		[Column(Storage="_Month8", DbType="Float")]
		public Nullable<double> Month8
		{
			get
			{
				return this._Month8;
			}
			set
			{
				if ((this._Month8 != value))
				{
					this._Month8 = value;
				}
			}
		}
		[Column(Storage="_Month9", DbType="Float")]
		public Nullable<double> Month9
		{
			get
			{
				return this._Month9;
			}
			set
			{
				if ((this._Month9 != value))
				{
					this._Month9 = value;
				}
			}
		}
		[Column(Storage="_Month10", DbType="Float")]
		public Nullable<double> Month10
		{
			get
			{
				return this._Month10;
			}
			set
			{
				if ((this._Month10 != value))
				{
					this._Month10 = value;
				}
			}
		}
		[Column(Storage="_Month11", DbType="Float")]
		public Nullable<double> Month11
		{
			get
			{
				return this._Month11;
			}
			set
			{
				if ((this._Month11 != value))
				{
					this._Month11 = value;
				}
			}
		}
		[Column(Storage="_Month12", DbType="Float")]
		public Nullable<double> Month12
		{
			get
			{
				return this._Month12;
			}
			set
			{
				if ((this._Month12 != value))
				{
					this._Month12 = value;
				}
			}
		}
		[Column(Storage="_Date", DbType="DateTime")]
		public Nullable<System.DateTime> Date
		{
			get
			{
				return this._Date;
			}
			set
			{
				// DateTime equality compares ticks and ignores Kind. Assigning a Utc value with
				// the same ticks as a stored Local value is skipped, so the old Kind stays.
				if ((this._Date != value))
				{
					this._Date = value;
				}
			}
		}
		[Column(Storage="_DateM1", DbType="DateTime")]
		public Nullable<System.DateTime> DateM1
		{
			get
			{
				return this._DateM1;
			}
			set
			{
				if ((this._DateM1 != value))
				{
					this._DateM1 = value;
				}
			}
		}
		[Column(Storage="_DateM2", DbType="DateTime")]
		public Nullable<System.DateTime> DateM2
		{
			get
			{
				return this._DateM2;
			}
			set
			{
				if ((this._DateM2 != value))
				{
					this._DateM2 = value;
				}
			}
		}
		[Column(Storage="_DateM3", DbType="DateTime")]
		public Nullable<System.DateTime> DateM3
		{
			get
			{
				return this._DateM3;
			}
			set
			{
				if ((this._DateM3 != value))
				{
					this._DateM3 = value;
				}
			}
		}
		[Column(Storage="_DateM4", DbType="DateTime")]
		public Nullable<System.DateTime> DateM4
		{
			get
			{
				return this._DateM4;
			}
			set
			{
				if ((this._DateM4 != value))
				{
					this._DateM4 = value;
				}
			}
		}
		/// <summary>
		/// DateM5, like the other DateM columns, maps to SQL DateTime, whose range starts in 1753.
		/// A DateTime.MinValue placed in a query parameter is rejected by the server.
		/// </summary>
		[Column(Storage="_DateM5", DbType="DateTime")]
		public Nullable<System.DateTime> DateM5
		{
			get
			{
				return this._DateM5;
			}
			set
			{
				if ((this._DateM5 != value))
				{
					this._DateM5 = value;
				}
			}
		}
		[Column(Storage="_DateM6", DbType="DateTime")]
		public Nullable<System.DateTime> DateM6
		{
			get
			{
				return this._DateM6;
			}
			set
			{
				if ((this._DateM6 != value))
				{
					this._DateM6 = value;
				}
			}
		}
		[Column(Storage="_DateM7", DbType="DateTime")]
		public Nullable<System.DateTime> DateM7
		{
			get
			{
				return this._DateM7;
			}
			set
			{
				if ((this._DateM7 != value))
				{
					this._DateM7 = value;
				}
			}
		}
		[Column(Storage="_DateM8", DbType="DateTime")]
		public Nullable<System.DateTime> DateM8
		{
			get
			{
				return this._DateM8;
			}
			set
			{
				if ((this._DateM8 != value))
				{
					this._DateM8 = value;
				}
			}
		}
		[Column(Storage="_DateM9", DbType="DateTime")]
		public Nullable<System.DateTime> DateM9
		{
			get
			{
				return this._DateM9;
			}
			set
			{
				if ((this._DateM9 != value))
				{
					this._DateM9 = value;
				}
			}
		}
		[Column(Storage="_DateM10", DbType="DateTime")]
		public Nullable<System.DateTime> DateM10
		{
			get
			{
				return this._DateM10;
			}
			set
			{
				if ((this._DateM10 != value))
				{
					this._DateM10 = value;
				}
			}
		}
		[Column(Storage="_DateM11", DbType="DateTime")]
		public Nullable<System.DateTime> DateM11
		{
			get
			{
				return this._DateM11;
			}
			set
			{
				if ((this._DateM11 != value))
				{
					this._DateM11 = value;
				}
			}
		}
		/// <summary>
		/// DateM12 is the last mapped column. Any further column in dbo.tblForecast is not read
		/// until a property is added with a matching Column attribute.
		/// </summary>
		[Column(Storage="_DateM12", DbType="DateTime")]
		public Nullable<System.DateTime> DateM12
		{
			get
			{
				return this._DateM12;
			}
			set
			{
				if ((this._DateM12 != value))
				{
					this._DateM12 = value;
				}
			}
		}
	}
}
