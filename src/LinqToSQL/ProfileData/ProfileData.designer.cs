#pragma warning disable 1591

namespace PriraRix.LinqToSQL.ProfileData
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblEquipmentProperties")]
	public class tblEquipmentProperty : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private string _ID;

		private string _EquipmentID;

		private string _PortName;

		private System.Nullable<int> _ProfileType;

		private System.Nullable<int> _OptTypeId;

		private System.Nullable<double> _DefaultValueMin;

		private System.Nullable<double> _DefaultValueMax;

		private string _Legend;

		private System.Nullable<int> _ValueTypeId;

		private System.Nullable<int> _GUILocation;

		private System.Nullable<int> _EnumerationTypeId;

		private string _UnitsId;

		private System.Nullable<int> _AreaName;

		public tblEquipmentProperty()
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EquipmentID", DbType="NVarChar(255)")]
		public string EquipmentID
		{
			get
			{
				return this._EquipmentID;
			}
			set
			{
				if ((this._EquipmentID != value))
				{
					this.SendPropertyChanging();
					this._EquipmentID = value;
					this.SendPropertyChanged("EquipmentID");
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
					this.SendPropertyChanging();
					this._PortName = value;
					this.SendPropertyChanged("PortName");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProfileType", DbType="Int")]
		public System.Nullable<int> ProfileType
		{
			get
			{
				return this._ProfileType;
			}
			set
			{
				if ((this._ProfileType != value))
				{
					this.SendPropertyChanging();
					this._ProfileType = value;
					this.SendPropertyChanged("ProfileType");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OptTypeId", DbType="Int")]
		public System.Nullable<int> OptTypeId
		{
			get
			{
				return this._OptTypeId;
			}
			set
			{
				if ((this._OptTypeId != value))
				{
					this.SendPropertyChanging();
					this._OptTypeId = value;
					this.SendPropertyChanged("OptTypeId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefaultValueMin", DbType="Float")]
		public System.Nullable<double> DefaultValueMin
		{
			get
			{
				return this._DefaultValueMin;
			}
			set
			{
				if ((this._DefaultValueMin != value))
				{
					this.SendPropertyChanging();
					this._DefaultValueMin = value;
					this.SendPropertyChanged("DefaultValueMin");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefaultValueMax", DbType="Float")]
		public System.Nullable<double> DefaultValueMax
		{
			get
			{
				return this._DefaultValueMax;
			}
			set
			{
				if ((this._DefaultValueMax != value))
				{
					this.SendPropertyChanging();
					this._DefaultValueMax = value;
					this.SendPropertyChanged("DefaultValueMax");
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ValueTypeId", DbType="Int")]
		public System.Nullable<int> ValueTypeId
		{
			get
			{
				return this._ValueTypeId;
			}
			set
			{
				if ((this._ValueTypeId != value))
				{
					this.SendPropertyChanging();
					this._ValueTypeId = value;
					this.SendPropertyChanged("ValueTypeId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GUILocation", DbType="Int")]
		public System.Nullable<int> GUILocation
		{
			get
			{
				return this._GUILocation;
			}
			set
			{
				if ((this._GUILocation != value))
				{
					this.SendPropertyChanging();
					this._GUILocation = value;
					this.SendPropertyChanged("GUILocation");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EnumerationTypeId", DbType="Int")]
		public System.Nullable<int> EnumerationTypeId
		{
			get
			{
				return this._EnumerationTypeId;
			}
			set
			{
				if ((this._EnumerationTypeId != value))
				{
					this.SendPropertyChanging();
					this._EnumerationTypeId = value;
					this.SendPropertyChanged("EnumerationTypeId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitsId", DbType="NVarChar(255)")]
		public string UnitsId
		{
			get
			{
				return this._UnitsId;
			}
			set
			{
				if ((this._UnitsId != value))
				{
					this.SendPropertyChanging();
					this._UnitsId = value;
					this.SendPropertyChanged("UnitsId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AreaName", DbType="Int")]
		public System.Nullable<int> AreaName
		{
			get
			{
				return this._AreaName;
			}
			set
			{
				if ((this._AreaName != value))
				{
					this.SendPropertyChanging();
					this._AreaName = value;
					this.SendPropertyChanged("AreaName");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblDomain")]
	public class tblDomain : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private string _ID;

		private System.Nullable<int> _DomainDefId;

		private System.Nullable<short> _Period;

		private string _Name;

		private string _Description;

		private string _Mnemonic;

		public tblDomain()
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DomainDefId", DbType="Int")]
		public System.Nullable<int> DomainDefId
		{
			get
			{
				return this._DomainDefId;
			}
			set
			{
				if ((this._DomainDefId != value))
				{
					this.SendPropertyChanging();
					this._DomainDefId = value;
					this.SendPropertyChanged("DomainDefId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period", DbType="SmallInt")]
		public System.Nullable<short> Period
		{
			get
			{
				return this._Period;
			}
			set
			{
				if ((this._Period != value))
				{
					this.SendPropertyChanging();
					this._Period = value;
					this.SendPropertyChanged("Period");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(255)")]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Mnemonic", DbType="NVarChar(255)")]
		public string Mnemonic
		{
			get
			{
				return this._Mnemonic;
			}
			set
			{
				if ((this._Mnemonic != value))
				{
					this.SendPropertyChanging();
					this._Mnemonic = value;
					this.SendPropertyChanged("Mnemonic");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblAreas")]
	public class tblArea : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private string _ID;

		private string _AreaName;

		private string _AreaDescription;

		public tblArea()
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AreaName", DbType="NVarChar(255)")]
		public string AreaName
		{
			get
			{
				return this._AreaName;
			}
			set
			{
				if ((this._AreaName != value))
				{
					this.SendPropertyChanging();
					this._AreaName = value;
					this.SendPropertyChanged("AreaName");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AreaDescription", DbType="NVarChar(255)")]
		public string AreaDescription
		{
			get
			{
				return this._AreaDescription;
			}
			set
			{
				if ((this._AreaDescription != value))
				{
					this.SendPropertyChanging();
					this._AreaDescription = value;
					this.SendPropertyChanged("AreaDescription");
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
}
#pragma warning restore 1591
