/*
 * Maps SQL Server tables in the dbo schema to classes that LINQ to SQL can fill from query rows,
 * one class per table, with each public property bound to a private storage field by a Column
 * attribute. Most of the classes implement INotifyPropertyChanging and INotifyPropertyChanged. In
 * those classes every setter compares the new value with the stored one and, only when they
 * differ, raises PropertyChanging, writes the field and then raises PropertyChanged with the
 * property name. Operator, Paste_Error and VersionInfo raise no events and declare no primary key.
 * String columns are NVarChar(255) except the two NVarChar(MAX) equation texts, and each primary
 * key column is marked NOT NULL.
 */
namespace PriraRix.LinqToSQL.DemandData
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Row of dbo.GeneralInput, identified by DemandProfileID. PeriodSetID has the same type as the
	/// PeriodSet key, but no association attribute links the two, so any join between them has to
	/// be written out in the query.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.GeneralInput")]
	public class GeneralInput : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One static instance serves every property of this class, so a PropertyChanging handler
		/// gets the same args object whichever property is about to change. The handler learns
		/// which property changed only from the PropertyChanged call that follows.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Each Column attribute names one of these fields as its Storage, so LINQ to SQL writes
		/// the field directly when it loads a row. That skips the setter and raises no events.
		/// Renaming a field without updating its Storage string breaks loading for that column.
		/// </summary>
		private string _DemandProfileID;
		
		private string _PeriodSetID;
		
		/// <summary>
		/// Nullable because the Int column allows NULL. A database NULL loads as null, and
		/// assigning null stores NULL.
		/// </summary>
		private System.Nullable<int> _DefaultCase;
		
		public GeneralInput()
		{
		}
		
		/// <summary>
		/// IsPrimaryKey makes this column the identity a DataContext uses to cache and track
		/// GeneralInput objects. Two queries in one context that return the same DemandProfileID
		/// yield the same instance. CanBeNull=false matches the NOT NULL key column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DemandProfileID", DbType="NVarChar(255) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string DemandProfileID
		{
			get
			{
				return this._DemandProfileID;
			}
			set
			{
				// The != on strings compares contents, not references. Assigning "A" over "A"
				// therefore raises no events and leaves the object unchanged for tracking, while
				// assigning "B" raises both events.
				if ((this._DemandProfileID != value))
				{
					// PropertyChanging fires before the field is written so that a listener, such
					// as a DataContext's change tracker, can still read the old value. Moving this
					// call after the assignment would hand listeners the new value only.
					this.SendPropertyChanging();
					this._DemandProfileID = value;
					// The name is a literal string that must match the property name. If the
					// property is renamed and this string is not, listeners such as data bindings
					// stop seeing the change.
					this.SendPropertyChanged("DemandProfileID");
				}
			}
		}
		
		/// <summary>
		/// No CanBeNull or NOT NULL here, so the column and the property both accept null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PeriodSetID", DbType="NVarChar(255)")]
		public string PeriodSetID
		{
			get
			{
				return this._PeriodSetID;
			}
			set
			{
				if ((this._PeriodSetID != value))
				{
					this.SendPropertyChanging();
					this._PeriodSetID = value;
					this.SendPropertyChanged("PeriodSetID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefaultCase", DbType="Int")]
		public System.Nullable<int> DefaultCase
		{
			get
			{
				return this._DefaultCase;
			}
			set
			{
				// Lifted comparison of nullable ints: null against 3 counts as different and
				// raises both events, 3 against 3 raises none, and null against null raises none.
				if ((this._DefaultCase != value))
				{
					this.SendPropertyChanging();
					this._DefaultCase = value;
					this.SendPropertyChanged("DefaultCase");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises PropertyChanging only when at least one handler is attached, because an event
		/// with no subscribers is null and invoking it would throw. Being protected virtual, a
		/// subclass can override what happens before each write.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing side, this builds fresh args on each call so that every notification
		/// carries the specific property name passed in by the setter.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
	}
	
	/// <summary>
	/// Row of dbo.Operators with no primary key and no change events. LINQ to SQL rejects inserts,
	/// updates and deletes on a mapping without a primary key, so this class can only be read
	/// through queries.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Operators")]
	public class Operator
	{
		
		/// <summary>
		/// The storage and property carry a 1 suffix because C# forbids a member with the same name
		/// as its enclosing type Operator.
		/// </summary>
		private string _Operator1;
		
		public Operator()
		{
		}
		
		/// <summary>
		/// Name="Operator" maps the renamed property back to the real column, so queries that
		/// filter on Operator1 translate to the Operator column in SQL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="Operator", Storage="_Operator1", DbType="NVarChar(255)")]
		public string Operator1
		{
			get
			{
				return this._Operator1;
			}
			set
			{
				// With no events in this class, the comparison only skips a redundant write and
				// has no other effect.
				if ((this._Operator1 != value))
				{
					this._Operator1 = value;
				}
			}
		}
	}
	
	/// <summary>
	/// The brackets quote the table name because it contains a space; without them the generated
	/// SQL would not parse.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.[Paste Errors]")]
	public class Paste_Error
	{
		
		/// <summary>
		/// Neither column is a key and both may be null, so rows of this table are read-only
		/// through LINQ to SQL, as with Operator.
		/// </summary>
		private string _DemandVarID;
		
		private string _DemandVarEquationID;
		
		public Paste_Error()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DemandVarID", DbType="NVarChar(255)")]
		public string DemandVarID
		{
			get
			{
				return this._DemandVarID;
			}
			set
			{
				if ((this._DemandVarID != value))
				{
					this._DemandVarID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DemandVarEquationID", DbType="NVarChar(255)")]
		public string DemandVarEquationID
		{
			get
			{
				return this._DemandVarEquationID;
			}
			set
			{
				if ((this._DemandVarEquationID != value))
				{
					this._DemandVarEquationID = value;
				}
			}
		}
	}
	
	/// <summary>
	/// Row of dbo.Period keyed by PeriodID. PeriodNo, PeriodLength and the PeriodSetID string are
	/// all nullable columns, and nothing in this class links PeriodSetID to a PeriodSet object.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Period")]
	public class Period : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _PeriodID;
		
		private System.Nullable<int> _PeriodNo;
		
		/// <summary>
		/// Float maps to double. Because NaN != NaN is true, assigning NaN over a stored NaN still
		/// raises both events on each call.
		/// </summary>
		private System.Nullable<double> _PeriodLength;
		
		private string _PeriodSetID;
		
		public Period()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PeriodID", DbType="NVarChar(255) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string PeriodID
		{
			get
			{
				return this._PeriodID;
			}
			set
			{
				if ((this._PeriodID != value))
				{
					this.SendPropertyChanging();
					this._PeriodID = value;
					this.SendPropertyChanged("PeriodID");
				}
			}
		}
		
		/// <summary>
		/// A nullable Int. Nothing here checks that numbers are unique or in order within a set;
		/// any such rule has to be kept elsewhere.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PeriodNo", DbType="Int")]
		public System.Nullable<int> PeriodNo
		{
			get
			{
				return this._PeriodNo;
			}
			set
			{
				if ((this._PeriodNo != value))
				{
					this.SendPropertyChanging();
					this._PeriodNo = value;
					this.SendPropertyChanged("PeriodNo");
				}
			}
		}
		
		/// <summary>
		/// The same setter pattern as the other properties, so the event order (changing, write,
		/// changed) holds for PeriodLength too.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PeriodLength", DbType="Float")]
		public System.Nullable<double> PeriodLength
		{
			get
			{
				return this._PeriodLength;
			}
			set
			{
				if ((this._PeriodLength != value))
				{
					this.SendPropertyChanging();
					this._PeriodLength = value;
					this.SendPropertyChanged("PeriodLength");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PeriodSetID", DbType="NVarChar(255)")]
		public string PeriodSetID
		{
			get
			{
				return this._PeriodSetID;
			}
			set
			{
				if ((this._PeriodSetID != value))
				{
					this.SendPropertyChanging();
					this._PeriodSetID = value;
					this.SendPropertyChanged("PeriodSetID");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
	}
	
	/// <summary>
	/// Row of dbo.PeriodModes keyed by PeriodMode_ID. Its Period_ID, mode_ID and ModeValueID
	/// strings have the same types as the keys of Period, tblMode and tblModeValue. No association
	/// is declared, so matching them up is left to the queries that use this table.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PeriodModes")]
	public class PeriodMode : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Storage names here keep the underscores of the column names, for example _Period_ID for
		/// Period_ID.
		/// </summary>
		private string _PeriodMode_ID;
		
		private string _Period_ID;
		
		private string _mode_ID;
		
		private string _ModeValueID;
		
		public PeriodMode()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PeriodMode_ID", DbType="NVarChar(255) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string PeriodMode_ID
		{
			get
			{
				return this._PeriodMode_ID;
			}
			set
			{
				if ((this._PeriodMode_ID != value))
				{
					this.SendPropertyChanging();
					this._PeriodMode_ID = value;
					this.SendPropertyChanged("PeriodMode_ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period_ID", DbType="NVarChar(255)")]
		public string Period_ID
		{
			get
			{
				return this._Period_ID;
			}
			set
			{
				if ((this._Period_ID != value))
				{
					this.SendPropertyChanging();
					this._Period_ID = value;
					this.SendPropertyChanged("Period_ID");
				}
			}
		}
		
		/// <summary>
		/// When a Column attribute gives no Name, LINQ to SQL uses the member name as the column
		/// name. This property therefore reads and writes a column called mode_ID, and renaming it
		/// would change the SQL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mode_ID", DbType="NVarChar(255)")]
		public string mode_ID
		{
			get
			{
				return this._mode_ID;
			}
			set
			{
				if ((this._mode_ID != value))
				{
					this.SendPropertyChanging();
					this._mode_ID = value;
					this.SendPropertyChanged("mode_ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModeValueID", DbType="NVarChar(255)")]
		public string ModeValueID
		{
			get
			{
				return this._ModeValueID;
			}
			set
			{
				if ((this._ModeValueID != value))
				{
					this.SendPropertyChanging();
					this._ModeValueID = value;
					this.SendPropertyChanged("ModeValueID");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Same null-guarded raise as in the other tracked classes. Each class has its own copy
		/// because the events are instance members declared per class.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
	}
	
	/// <summary>
	/// Row of dbo.PeriodSet keyed by PeriodSetID, with an optional period count and start time.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PeriodSet")]
	public class PeriodSet : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _PeriodSetID;
		
		private System.Nullable<int> _NoOfPeriods;
		
		/// <summary>
		/// Maps the SQL DateTime type, whose range is narrower than System.DateTime. Values such as
		/// DateTime.MinValue therefore cannot be stored, while null stores NULL.
		/// </summary>
		private System.Nullable<System.DateTime> _StartTime;
		
		public PeriodSet()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PeriodSetID", DbType="NVarChar(255) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string PeriodSetID
		{
			get
			{
				return this._PeriodSetID;
			}
			set
			{
				if ((this._PeriodSetID != value))
				{
					this.SendPropertyChanging();
					this._PeriodSetID = value;
					this.SendPropertyChanged("PeriodSetID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NoOfPeriods", DbType="Int")]
		public System.Nullable<int> NoOfPeriods
		{
			get
			{
				return this._NoOfPeriods;
			}
			set
			{
				if ((this._NoOfPeriods != value))
				{
					this.SendPropertyChanging();
					this._NoOfPeriods = value;
					this.SendPropertyChanged("NoOfPeriods");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StartTime", DbType="DateTime")]
		public System.Nullable<System.DateTime> StartTime
		{
			get
			{
				return this._StartTime;
			}
			set
			{
				// Nullable DateTime comparison counts two values as equal only if both are null or
				// their ticks match, so assigning the same instant again raises no events.
				if ((this._StartTime != value))
				{
					this.SendPropertyChanging();
					this._StartTime = value;
					this.SendPropertyChanged("StartTime");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
	}
	
	/// <summary>
	/// Row of dbo.tblDemandVars: one text expression per DemandVarID key.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblDemandVars")]
	public class tblDemandVar : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _DemandVarID;

		private string _EquationString;
		
		public tblDemandVar()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DemandVarID", DbType="NVarChar(255) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string DemandVarID
		{
			get
			{
				return this._DemandVarID;
			}
			set
			{
				if ((this._DemandVarID != value))
				{
					this.SendPropertyChanging();
					this._DemandVarID = value;
					this.SendPropertyChanged("DemandVarID");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) lifts the 255-character limit used by the other string columns, so long
		/// expressions fit here. Nothing in the class parses or checks the text.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EquationString", DbType="NVarChar(MAX)")]
		public string EquationString
		{
			get
			{
				return this._EquationString;
			}
			set
			{
				if ((this._EquationString != value))
				{
					this.SendPropertyChanging();
					this._EquationString = value;
					this.SendPropertyChanged("EquationString");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
	}
	
	/// <summary>
	/// Row of dbo.tblEquationDefinition. The primary key is EqnID, not recID.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblEquationDefinition")]
	public class tblEquationDefinition : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Nullable<int> _recID;
		
		private string _EqnID;
		
		private string _EqnDescription;
		
		private string _EqnString;
		
		public tblEquationDefinition()
		{
		}
		
		/// <summary>
		/// recID is not the key and is not marked IsDbGenerated, so LINQ to SQL sends whatever
		/// value the property holds on insert, including null, and does not read a value back
		/// afterwards.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_recID", DbType="Int")]
		public System.Nullable<int> recID
		{
			get
			{
				return this._recID;
			}
			set
			{
				if ((this._recID != value))
				{
					this.SendPropertyChanging();
					this._recID = value;
					this.SendPropertyChanged("recID");
				}
			}
		}
		
		/// <summary>
		/// Identity for tracking and the WHERE clause of generated updates and deletes comes from
		/// this column, so two rows cannot share an EqnID.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EqnID", DbType="NVarChar(255) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string EqnID
		{
			get
			{
				return this._EqnID;
			}
			set
			{
				if ((this._EqnID != value))
				{
					this.SendPropertyChanging();
					this._EqnID = value;
					this.SendPropertyChanged("EqnID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EqnDescription", DbType="NVarChar(255)")]
		public string EqnDescription
		{
			get
			{
				return this._EqnDescription;
			}
			set
			{
				if ((this._EqnDescription != value))
				{
					this.SendPropertyChanging();
					this._EqnDescription = value;
					this.SendPropertyChanged("EqnDescription");
				}
			}
		}
		
		/// <summary>
		/// Holds the equation text, unbounded like tblDemandVar.EquationString.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EqnString", DbType="NVarChar(MAX)")]
		public string EqnString
		{
			get
			{
				return this._EqnString;
			}
			set
			{
				if ((this._EqnString != value))
				{
					this.SendPropertyChanging();
					this._EqnString = value;
					this.SendPropertyChanged("EqnString");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
	}
	
	/// <summary>
	/// Row of dbo.tblModes keyed by mode_ID. DefaultValue is stored as a string and is not checked
	/// against tblModeValue rows.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblModes")]
	public class tblMode : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _mode_ID;
		
		private string _Legend;
		
		private string _Description;
		
		private string _DefaultValue;
		
		public tblMode()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mode_ID", DbType="NVarChar(255) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string mode_ID
		{
			get
			{
				return this._mode_ID;
			}
			set
			{
				if ((this._mode_ID != value))
				{
					this.SendPropertyChanging();
					this._mode_ID = value;
					this.SendPropertyChanged("mode_ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Legend", DbType="NVarChar(255)")]
		public string Legend
		{
			get
			{
				return this._Legend;
			}
			set
			{
				if ((this._Legend != value))
				{
					this.SendPropertyChanging();
					this._Legend = value;
					this.SendPropertyChanged("Legend");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(255)")]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}
		
		/// <summary>
		/// Any conversion of DefaultValue to a number or ordinal happens outside this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefaultValue", DbType="NVarChar(255)")]
		public string DefaultValue
		{
			get
			{
				return this._DefaultValue;
			}
			set
			{
				if ((this._DefaultValue != value))
				{
					this.SendPropertyChanging();
					this._DefaultValue = value;
					this.SendPropertyChanged("DefaultValue");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
	}
	
	/// <summary>
	/// Row of dbo.tblModeValues keyed by ID. mode_ID is an optional string with the same type as
	/// the tblMode key, and each row pairs a ValueString with an optional OrdinalValue.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblModeValues")]
	public class tblModeValue : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _ID;
		
		private string _mode_ID;
		
		private string _ValueString;
		
		private System.Nullable<int> _OrdinalValue;
		
		public tblModeValue()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="NVarChar(255) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				if ((this._ID != value))
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mode_ID", DbType="NVarChar(255)")]
		public string mode_ID
		{
			get
			{
				return this._mode_ID;
			}
			set
			{
				if ((this._mode_ID != value))
				{
					this.SendPropertyChanging();
					this._mode_ID = value;
					this.SendPropertyChanged("mode_ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ValueString", DbType="NVarChar(255)")]
		public string ValueString
		{
			get
			{
				return this._ValueString;
			}
			set
			{
				if ((this._ValueString != value))
				{
					this.SendPropertyChanging();
					this._ValueString = value;
					this.SendPropertyChanged("ValueString");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int. Nothing here requires ordinals to be unique or consecutive within one
		/// mode_ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrdinalValue", DbType="Int")]
		public System.Nullable<int> OrdinalValue
		{
			get
			{
				return this._OrdinalValue;
			}
			set
			{
				if ((this._OrdinalValue != value))
				{
					this.SendPropertyChanging();
					this._OrdinalValue = value;
					this.SendPropertyChanged("OrdinalValue");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
	}
	
	/// <summary>
	/// Row of dbo.tblUserVariables keyed by VarID. It has the same shape as tblEquationDefinition:
	/// a non-key nullable recID, an id, a description and a value.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblUserVariables")]
	public class tblUserVariable : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Nullable<int> _recID;
		
		private string _VarID;
		
		private string _VarDesc;
		
		private string _VarValue;
		
		public tblUserVariable()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_recID", DbType="Int")]
		public System.Nullable<int> recID
		{
			get
			{
				return this._recID;
			}
			set
			{
				if ((this._recID != value))
				{
					this.SendPropertyChanging();
					this._recID = value;
					this.SendPropertyChanged("recID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VarID", DbType="NVarChar(255) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string VarID
		{
			get
			{
				return this._VarID;
			}
			set
			{
				if ((this._VarID != value))
				{
					this.SendPropertyChanging();
					this._VarID = value;
					this.SendPropertyChanged("VarID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VarDesc", DbType="NVarChar(255)")]
		public string VarDesc
		{
			get
			{
				return this._VarDesc;
			}
			set
			{
				if ((this._VarDesc != value))
				{
					this.SendPropertyChanging();
					this._VarDesc = value;
					this.SendPropertyChanged("VarDesc");
				}
			}
		}
		
		/// <summary>
		/// VarValue is stored as NVarChar(255) text, so numeric values must be parsed by whatever
		/// reads this row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VarValue", DbType="NVarChar(255)")]
		public string VarValue
		{
			get
			{
				return this._VarValue;
			}
			set
			{
				if ((this._VarValue != value))
				{
					this.SendPropertyChanging();
					this._VarValue = value;
					this.SendPropertyChanged("VarValue");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
	}
	
	/// <summary>
	/// Row of dbo.VersionInfo with four optional strings, no primary key and no change events. As
	/// with Operator, LINQ to SQL allows only queries against it, not writes.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.VersionInfo")]
	public class VersionInfo
	{
		
		private string _Version;
		
		private string _Description;
		
		private string _Deployment;
		
		private string _DBType;

		public VersionInfo()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Version", DbType="NVarChar(255)")]
		public string Version
		{
			get
			{
				return this._Version;
			}
			set
			{
				// The guard only avoids a redundant write, since this class raises nothing.
				if ((this._Version != value))
				{
					this._Version = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(255)")]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this._Description = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Deployment", DbType="NVarChar(255)")]
		public string Deployment
		{
			get
			{
				return this._Deployment;
			}
			set
			{
				if ((this._Deployment != value))
				{
					this._Deployment = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DBType", DbType="NVarChar(255)")]
		public string DBType
		{
			get
			{
				return this._DBType;
			}
			set
			{
				if ((this._DBType != value))
				{
					this._DBType = value;
				}
			}
		}
		

	}
	
	/// <summary>
	/// Row of dbo.XinVal keyed by ID. It ties a DFID, a DemandProfileID and a PeriodID string to
	/// one optional double X; none of those ids is declared as an association.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.XinVal")]
	public class XinVal : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _ID;
		
		private string _DFID;
		
		private string _DemandProfileID;
		
		private string _PeriodID;
		
		/// <summary>
		/// Float column: a stored NULL loads as null, not as zero, so readers must handle a missing
		/// X separately from 0.0.
		/// </summary>
		private System.Nullable<double> _X;

		public XinVal()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="NVarChar(255) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				if ((this._ID != value))
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DFID", DbType="NVarChar(255)")]
		public string DFID
		{
			get
			{
				return this._DFID;
			}
			set
			{
				if ((this._DFID != value))
				{
					this.SendPropertyChanging();
					this._DFID = value;
					this.SendPropertyChanged("DFID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DemandProfileID", DbType="NVarChar(255)")]
		public string DemandProfileID
		{
			get
			{
				return this._DemandProfileID;
			}
			set
			{
				if ((this._DemandProfileID != value))
				{
					this.SendPropertyChanging();
					this._DemandProfileID = value;
					this.SendPropertyChanged("DemandProfileID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PeriodID", DbType="NVarChar(255)")]
		public string PeriodID
		{
			get
			{
				return this._PeriodID;
			}
			set
			{
				if ((this._PeriodID != value))
				{
					this.SendPropertyChanging();
					this._PeriodID = value;
					this.SendPropertyChanged("PeriodID");
				}
			}
		}
		
		/// <summary>
		/// Like PeriodLength, X compares with lifted double !=, so NaN over NaN counts as a change
		/// and raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_X", DbType="Float")]
		public System.Nullable<double> X
		{
			get
			{
				return this._X;
			}
			set
			{
				if ((this._X != value))
				{
					this.SendPropertyChanging();
					this._X = value;
					this.SendPropertyChanged("X");
				}
			}
		}
		
		/// <summary>
		/// Both events follow the same contract as in every other tracked class: PropertyChanging
		/// with the shared args before the write, PropertyChanged with the property name after it.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
	}
	
	/// <summary>
	/// Row of dbo.YoutVal keyed by yValID, holding one optional integer per CalcVarID and PeriodId
	/// pair.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.YoutVal")]
	public class YoutVal : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _yValID;
		
		private string _CalcVarID;
		
		/// <summary>
		/// This property is spelled PeriodId, unlike PeriodID in Period and XinVal. With no Name in
		/// its Column attribute, the column name is taken from this spelling.
		/// </summary>
		private string _PeriodId;
		
		private System.Nullable<int> _YoutValue;
		
		public YoutVal()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_yValID", DbType="NVarChar(255) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string yValID
		{
			get
			{
				return this._yValID;
			}
			set
			{
				if ((this._yValID != value))
				{
					this.SendPropertyChanging();
					this._yValID = value;
					this.SendPropertyChanged("yValID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CalcVarID", DbType="NVarChar(255)")]
		public string CalcVarID
		{
			get
			{
				return this._CalcVarID;
			}
			set
			{
				if ((this._CalcVarID != value))
				{
					this.SendPropertyChanging();
					this._CalcVarID = value;
					this.SendPropertyChanged("CalcVarID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PeriodId", DbType="NVarChar(255)")]
		public string PeriodId
		{
			get
			{
				return this._PeriodId;
			}
			set
			{
				if ((this._PeriodId != value))
				{
					this.SendPropertyChanging();
					this._PeriodId = value;
					this.SendPropertyChanged("PeriodId");
				}
			}
		}
		
		/// <summary>
		/// YoutValue maps an Int column, so unlike XinVal.X it holds only whole numbers. A
		/// fractional value cannot be assigned without an explicit conversion that drops the
		/// fraction.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_YoutValue", DbType="Int")]
		public System.Nullable<int> YoutValue
		{
			get
			{
				return this._YoutValue;
			}
			set
			{
				if ((this._YoutValue != value))
				{
					this.SendPropertyChanging();
					this._YoutValue = value;
					this.SendPropertyChanged("YoutValue");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises PropertyChanging with the shared args only when a handler is attached. The null
		/// check avoids a NullReferenceException when nothing is listening.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Sends the literal name passed by each setter, for example "YoutValue", so handlers can
		/// tell which column changed.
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
