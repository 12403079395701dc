/*
 * Maps dbo.Sizes rows, keyed by BlockID, to change-notifying LINQ to SQL objects with three
 * strings, eight nullable Int columns and five nullable Float columns. Each setter ignores an
 * assignment equal to the current value; otherwise it raises PropertyChanging, stores the backing
 * field and raises PropertyChanged with the literal property name. A DataContext listens to the
 * first event to learn when to keep the original values, which it later compares to build updates,
 * while the second serves any other listener such as data binding. Rows loaded from the database
 * are written straight to the backing fields, so no events fire then.
 */
namespace PriraRix.LinqToSQL.Interface
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Sizes")]
	public class Size : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Every Size reuses this single static args instance, with its empty name, for every
		/// PropertyChanging raise; the empty name tells listeners only that something on the object
		/// is about to change, not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _BlockID;
		
		private string _BlockName;
		
		private string _BlockType;
		
		private System.Nullable<int> _NumSegs;
		
		private System.Nullable<int> _NumBals;
		
		private System.Nullable<int> _NumEqns;
		
		private System.Nullable<int> _DoOnOff;
		
		private System.Nullable<int> _DoSuSd;
		
		private System.Nullable<int> _DoStmRsv;
		
		private System.Nullable<double> _SUcost;
		
		private System.Nullable<double> _SDcost;
		
		private System.Nullable<int> _DoBlkCost;
		
		private System.Nullable<int> _DoLoadShed;
		
		private System.Nullable<double> _LSCost;
		
		private System.Nullable<double> _SUT;
		
		private System.Nullable<double> _SDT;
		
		public Size()
		{
		}
		
		/// <summary>
		/// This is the primary key and is required. The DataContext keeps one instance per BlockID
		/// value it has loaded, so repeated queries for the same block return the same object, and
		/// changing BlockID on a tracked instance is rejected when changes are submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BlockID", DbType="NVarChar(255) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string BlockID
		{
			get
			{
				return this._BlockID;
			}
			set
			{
				// String != compares text rather than references, so reassigning an equal string
				// from another source raises no events.
				if ((this._BlockID != value))
				{
					this.SendPropertyChanging();
					this._BlockID = value;
					this.SendPropertyChanged("BlockID");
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
					this.SendPropertyChanging();
					this._BlockName = value;
					this.SendPropertyChanged("BlockName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BlockType", DbType="NVarChar(255)")]
		public string BlockType
		{
			get
			{
				return this._BlockType;
			}
			set
			{
				if ((this._BlockType != value))
				{
					this.SendPropertyChanging();
					this._BlockType = value;
					this.SendPropertyChanged("BlockType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumSegs", DbType="Int")]
		public System.Nullable<int> NumSegs
		{
			get
			{
				return this._NumSegs;
			}
			set
			{
				// Nullable comparison treats null and null as equal and null and 0 as different,
				// so clearing a column that held 0 still raises both events.
				if ((this._NumSegs != value))
				{
					this.SendPropertyChanging();
					this._NumSegs = value;
					this.SendPropertyChanged("NumSegs");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumBals", DbType="Int")]
		public System.Nullable<int> NumBals
		{
			get
			{
				return this._NumBals;
			}
			set
			{
				if ((this._NumBals != value))
				{
					this.SendPropertyChanging();
					this._NumBals = value;
					this.SendPropertyChanged("NumBals");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumEqns", DbType="Int")]
		public System.Nullable<int> NumEqns
		{
			get
			{
				return this._NumEqns;
			}
			set
			{
				if ((this._NumEqns != value))
				{
					this.SendPropertyChanging();
					this._NumEqns = value;
					this.SendPropertyChanged("NumEqns");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DoOnOff", DbType="Int")]
		public System.Nullable<int> DoOnOff
		{
			get
			{
				return this._DoOnOff;
			}
			set
			{
				if ((this._DoOnOff != value))
				{
					this.SendPropertyChanging();
					this._DoOnOff = value;
					this.SendPropertyChanged("DoOnOff");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DoSuSd", DbType="Int")]
		public System.Nullable<int> DoSuSd
		{
			get
			{
				return this._DoSuSd;
			}
			set
			{
				if ((this._DoSuSd != value))
				{
					this.SendPropertyChanging();
					this._DoSuSd = value;
					this.SendPropertyChanged("DoSuSd");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DoStmRsv", DbType="Int")]
		public System.Nullable<int> DoStmRsv
		{
			get
			{
				return this._DoStmRsv;
			}
			set
			{
				if ((this._DoStmRsv != value))
				{
					this.SendPropertyChanging();
					this._DoStmRsv = value;
					this.SendPropertyChanged("DoStmRsv");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SUcost", DbType="Float")]
		public System.Nullable<double> SUcost
		{
			get
			{
				return this._SUcost;
			}
			set
			{
				// NaN never equals itself, so assigning NaN to a property that already holds NaN
				// still passes this check and raises both events.
				if ((this._SUcost != value))
				{
					this.SendPropertyChanging();
					this._SUcost = value;
					this.SendPropertyChanged("SUcost");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SDcost", DbType="Float")]
		public System.Nullable<double> SDcost
		{
			get
			{
				return this._SDcost;
			}
			set
			{
				if ((this._SDcost != value))
				{
					this.SendPropertyChanging();
					this._SDcost = value;
					this.SendPropertyChanged("SDcost");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DoBlkCost", DbType="Int")]
		public System.Nullable<int> DoBlkCost
		{
			get
			{
				return this._DoBlkCost;
			}
			set
			{
				if ((this._DoBlkCost != value))
				{
					this.SendPropertyChanging();
					this._DoBlkCost = value;
					this.SendPropertyChanged("DoBlkCost");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DoLoadShed", DbType="Int")]
		public System.Nullable<int> DoLoadShed
		{
			get
			{
				return this._DoLoadShed;
			}
			set
			{
				if ((this._DoLoadShed != value))
				{
					this.SendPropertyChanging();
					this._DoLoadShed = value;
					this.SendPropertyChanged("DoLoadShed");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LSCost", DbType="Float")]
		public System.Nullable<double> LSCost
		{
			get
			{
				return this._LSCost;
			}
			set
			{
				if ((this._LSCost != value))
				{
					this.SendPropertyChanging();
					this._LSCost = value;
					this.SendPropertyChanged("LSCost");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SUT", DbType="Float")]
		public System.Nullable<double> SUT
		{
			get
			{
				return this._SUT;
			}
			set
			{
				if ((this._SUT != value))
				{
					this.SendPropertyChanging();
					this._SUT = value;
					this.SendPropertyChanged("SUT");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SDT", DbType="Float")]
		public System.Nullable<double> SDT
		{
			get
			{
				return this._SDT;
			}
			set
			{
				if ((this._SDT != value))
				{
					this.SendPropertyChanging();
					this._SDT = value;
					this.SendPropertyChanged("SDT");
				}
			}
		}

		/// <summary>
		/// The DataContext attaches to this event when it begins tracking an instance. Each setter
		/// raises it before overwriting the field, so the original values can still be captured.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after the field holds its new value, carrying the property name as written in the
		/// setter, so renaming a property requires updating that string too.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// This method is virtual so a subclass can intercept or extend notification; the null
		/// check makes raising a no-op while nobody has subscribed.
		/// </summary>
		protected virtual void SendPropertyChanging() 
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Creates new args on each call because each one carries a property name, unlike the
		/// shared changing args.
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
