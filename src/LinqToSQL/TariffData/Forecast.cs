/*
 * Maps each row of the dbo.Forecast table to one Forecast object keyed by UtilityRef, holding
 * twelve nullable float values and thirteen nullable dates. Every setter follows one path. It
 * compares the incoming value with its backing field, and only on a difference raises
 * PropertyChanging, stores the value, then raises PropertyChanged with the property name. The two
 * protected Send methods are the only places the events are raised, so a subscribed DataContext
 * can record the object as modified before the first change lands. Rows read from the database are
 * filled through the Storage fields, bypassing the setters and their events.
 */
namespace PriraRix.LinqToSQL.TariffData
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Table mapping for dbo.Forecast. Because the class implements INotifyPropertyChanging, the
	/// library's change tracker can copy an object's original values when its changing event first
	/// fires, instead of copying every tracked object up front.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Forecast")]
	public class Forecast : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every setter, so raising
		/// PropertyChanging allocates nothing. As a result, listeners get no property name from
		/// this event and must use PropertyChanged to learn it.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backing field for the primary key. The library writes it directly when loading a row,
		/// through the Storage name in the column attribute, so renaming the field means updating
		/// that string too.
		/// </summary>
		private string _UtilityRef;
		
		/// <summary>
		/// Monthly float values. Null stands for a NULL column and stays distinct from 0.0, and the
		/// setter's comparison keeps the two apart.
		/// </summary>
		private System.Nullable<double> _Month1;
		
		private System.Nullable<double> _Month2;
		
		private System.Nullable<double> _Month3;
		
		private System.Nullable<double> _Month4;
		
		private System.Nullable<double> _Month5;
		
		private System.Nullable<double> _Month6;
		
		private System.Nullable<double> _Month7;
		
		private System.Nullable<double> _Month8;
		
		private System.Nullable<double> _Month9;
		
		private System.Nullable<double> _Month10;
		
		private System.Nullable<double> _Month11;
		
		private System.Nullable<double> _Month12;
		
		/// <summary>
		/// Single nullable date stored beside the twelve DateM fields; the class sets no link
		/// between Date and any month.
		/// </summary>
		private System.Nullable<System.DateTime> _Date;
		
		/// <summary>
		/// First of twelve per-month dates. Nothing here ties DateM1 to Month1, so any pairing
		/// between a value and its date is not enforced by this class.
		/// </summary>
		private System.Nullable<System.DateTime> _DateM1;
		
		private System.Nullable<System.DateTime> _DateM2;
		
		private System.Nullable<System.DateTime> _DateM3;
		
		private System.Nullable<System.DateTime> _DateM4;
		
		private System.Nullable<System.DateTime> _DateM5;
		
		private System.Nullable<System.DateTime> _DateM6;
		
		private System.Nullable<System.DateTime> _DateM7;
		
		private System.Nullable<System.DateTime> _DateM8;
		
		private System.Nullable<System.DateTime> _DateM9;
		
		private System.Nullable<System.DateTime> _DateM10;
		
		private System.Nullable<System.DateTime> _DateM11;
		
		private System.Nullable<System.DateTime> _DateM12;
		
		/// <summary>
		/// Leaves UtilityRef and every Month and date field null, so UtilityRef must be set before
		/// the object can be inserted under the NOT NULL key.
		/// </summary>
		public Forecast()
		{
		}
		
		/// <summary>
		/// Primary key column, NVarChar(255) NOT NULL. The setter checks neither null nor length,
		/// so those limits are enforced only when the database receives the row. The library also
		/// refuses a changed identity member on an object it already tracks, so changing the key
		/// there fails at SubmitChanges.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UtilityRef", DbType="NVarChar(255) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string UtilityRef
		{
			get
			{
				return this._UtilityRef;
			}
			set
			{
				// String != compares by value and ordinally. Assigning an equal string raises no
				// events, while a change of letter case, such as "abc" to "ABC", counts as a
				// change.
				if ((this._UtilityRef != value))
				{
					// Changing fires before the field is written so a listener still reads the old
					// value; PropertyChanged fires after, once the new value is in place.
					this.SendPropertyChanging();
					this._UtilityRef = value;
					this.SendPropertyChanged("UtilityRef");
				}
			}
		}
		
		/// <summary>
		/// Adding a month means a new field, a column attribute whose Storage string names that
		/// field, and a matching name string for SendPropertyChanged, all kept in step.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Month1", DbType="Float")]
		public System.Nullable<double> Month1
		{
			get
			{
				return this._Month1;
			}
			set
			{
				// Lifted != on double?: null to null is no change, null to 0.0 is a change, and
				// 2.5 to 2.5 is no change. NaN never equals itself, so storing NaN over NaN raises
				// both events every time.
				if ((this._Month1 != value))
				{
					this.SendPropertyChanging();
					this._Month1 = value;
					this.SendPropertyChanged("Month1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Month2", DbType="Float")]
		public System.Nullable<double> Month2
		{
			get
			{
				return this._Month2;
			}
			set
			{
				if ((this._Month2 != value))
				{
					this.SendPropertyChanging();
					this._Month2 = value;
					this.SendPropertyChanged("Month2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Month3", DbType="Float")]
		public System.Nullable<double> Month3
		{
			get
			{
				return this._Month3;
			}
			set
			{
				if ((this._Month3 != value))
				{
					this.SendPropertyChanging();
					this._Month3 = value;
					this.SendPropertyChanged("Month3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Month4", DbType="Float")]
		public System.Nullable<double> Month4
		{
			get
			{
				return this._Month4;
			}
			set
			{
				if ((this._Month4 != value))
				{
					this.SendPropertyChanging();
					this._Month4 = value;
					this.SendPropertyChanged("Month4");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Month5", DbType="Float")]
		public System.Nullable<double> Month5
		{
			get
			{
				return this._Month5;
			}
			set
			{
				if ((this._Month5 != value))
				{
					this.SendPropertyChanging();
					this._Month5 = value;
					this.SendPropertyChanged("Month5");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Month6", DbType="Float")]
		public System.Nullable<double> Month6
		{
			get
			{
				return this._Month6;
			}
			set
			{
				if ((this._Month6 != value))
				{
					this.SendPropertyChanging();
					this._Month6 = value;
					this.SendPropertyChanged("Month6");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Month7", DbType="Float")]
		public System.Nullable<double> Month7
		{
			get
			{
				return this._Month7;
			}
			set
			{
				if ((this._Month7 != value))
				{
					this.SendPropertyChanging();
					this._Month7 = value;
					this.SendPropertyChanged("Month7");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Month8", DbType="Float")]
		public System.Nullable<double> Month8
		{
			get
			{
				return this._Month8;
			}
			set
			{
				if ((this._Month8 != value))
				{
					this.SendPropertyChanging();
					this._Month8 = value;
					this.SendPropertyChanged("Month8");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Month9", DbType="Float")]
		public System.Nullable<double> Month9
		{
			get
			{
				return this._Month9;
			}
			set
			{
				if ((this._Month9 != value))
				{
					this.SendPropertyChanging();
					this._Month9 = value;
					this.SendPropertyChanged("Month9");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Month10", DbType="Float")]
		public System.Nullable<double> Month10
		{
			get
			{
				return this._Month10;
			}
			set
			{
				if ((this._Month10 != value))
				{
					this.SendPropertyChanging();
					this._Month10 = value;
					this.SendPropertyChanged("Month10");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Month11", DbType="Float")]
		public System.Nullable<double> Month11
		{
			get
			{
				return this._Month11;
			}
			set
			{
				if ((this._Month11 != value))
				{
					this.SendPropertyChanging();
					this._Month11 = value;
					this.SendPropertyChanged("Month11");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Month12", DbType="Float")]
		public System.Nullable<double> Month12
		{
			get
			{
				return this._Month12;
			}
			set
			{
				if ((this._Month12 != value))
				{
					this.SendPropertyChanging();
					this._Month12 = value;
					this.SendPropertyChanged("Month12");
				}
			}
		}
		
		/// <summary>
		/// Nullable DateTime mapped to SQL DateTime. The setter checks no range, so a value earlier
		/// than the SQL DateTime minimum, such as DateTime.MinValue, is refused by the database at
		/// submit, not here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date", DbType="DateTime")]
		public System.Nullable<System.DateTime> Date
		{
			get
			{
				return this._Date;
			}
			set
			{
				// DateTime equality compares ticks and ignores Kind, so two values that differ
				// only in Kind count as equal and raise no events.
				if ((this._Date != value))
				{
					this.SendPropertyChanging();
					this._Date = value;
					this.SendPropertyChanged("Date");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateM1", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateM1
		{
			get
			{
				return this._DateM1;
			}
			set
			{
				if ((this._DateM1 != value))
				{
					this.SendPropertyChanging();
					this._DateM1 = value;
					this.SendPropertyChanged("DateM1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateM2", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateM2
		{
			get
			{
				return this._DateM2;
			}
			set
			{
				if ((this._DateM2 != value))
				{
					this.SendPropertyChanging();
					this._DateM2 = value;
					this.SendPropertyChanged("DateM2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateM3", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateM3
		{
			get
			{
				return this._DateM3;
			}
			set
			{
				if ((this._DateM3 != value))
				{
					this.SendPropertyChanging();
					this._DateM3 = value;
					this.SendPropertyChanged("DateM3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateM4", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateM4
		{
			get
			{
				return this._DateM4;
			}
			set
			{
				if ((this._DateM4 != value))
				{
					this.SendPropertyChanging();
					this._DateM4 = value;
					this.SendPropertyChanged("DateM4");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateM5", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateM5
		{
			get
			{
				return this._DateM5;
			}
			set
			{
				if ((this._DateM5 != value))
				{
					this.SendPropertyChanging();
					this._DateM5 = value;
					this.SendPropertyChanged("DateM5");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateM6", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateM6
		{
			get
			{
				return this._DateM6;
			}
			set
			{
				if ((this._DateM6 != value))
				{
					this.SendPropertyChanging();
					this._DateM6 = value;
					this.SendPropertyChanged("DateM6");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateM7", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateM7
		{
			get
			{
				return this._DateM7;
			}
			set
			{
				if ((this._DateM7 != value))
				{
					this.SendPropertyChanging();
					this._DateM7 = value;
					this.SendPropertyChanged("DateM7");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateM8", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateM8
		{
			get
			{
				return this._DateM8;
			}
			set
			{
				if ((this._DateM8 != value))
				{
					this.SendPropertyChanging();
					this._DateM8 = value;
					this.SendPropertyChanged("DateM8");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateM9", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateM9
		{
			get
			{
				return this._DateM9;
			}
			set
			{
				if ((this._DateM9 != value))
				{
					this.SendPropertyChanging();
					this._DateM9 = value;
					this.SendPropertyChanged("DateM9");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateM10", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateM10
		{
			get
			{
				return this._DateM10;
			}
			set
			{
				if ((this._DateM10 != value))
				{
					this.SendPropertyChanging();
					this._DateM10 = value;
					this.SendPropertyChanged("DateM10");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateM11", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateM11
		{
			get
			{
				return this._DateM11;
			}
			set
			{
				if ((this._DateM11 != value))
				{
					this.SendPropertyChanging();
					this._DateM11 = value;
					this.SendPropertyChanged("DateM11");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateM12", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateM12
		{
			get
			{
				return this._DateM12;
			}
			set
			{
				if ((this._DateM12 != value))
				{
					this.SendPropertyChanging();
					this._DateM12 = value;
					this.SendPropertyChanged("DateM12");
				}
			}
		}
		
		/// <summary>
		/// Raised before a value changes, always with the shared empty-name arguments.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after a value changes, carrying the name string the setter passes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so a subclass can add work before a change. An override that does not call this
		/// base method stops the changing event, and with it the tracker's before-change copy.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds new arguments on each call because, unlike the changing event, this one names the
		/// property. The string must match the property name exactly for listeners that compare
		/// names.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
