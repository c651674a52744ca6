namespace ValdaTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Links one order to one rented item. Both key columns are also foreign keys kept in step with
	/// the ItemTbl and OrderTbl references.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PositionTbl")]
	public class PositionTbl : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A single shared instance with an empty name reports that the entity as a whole is about
		/// to change, and avoids an allocation per setter call.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _IdOrder;
		
		private int _IdItem;
		
		/// <summary>
		/// This DateTime column is NOT NULL. Left at default(DateTime), which is year 1, it lies
		/// below the SQL Server DateTime minimum of 1753, and the insert fails.
		/// </summary>
		private System.DateTime _DT;
		
		private EntityRef<ItemTbl> _ItemTbl;

		private EntityRef<OrderTbl> _OrderTbl;

		public PositionTbl()
		{
			// A default EntityRef holds no entity and reports HasLoadedOrAssignedValue false, so
			// the key setters accept values until a reference is set.
			this._ItemTbl = default(EntityRef<ItemTbl>);
			this._OrderTbl = default(EntityRef<OrderTbl>);
		}

		/// <summary>
		/// IdOrder and IdItem together form the primary key, so one item can appear at most once
		/// per order. A second position with the same pair collides on insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdOrder", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdOrder
		{
			get
			{
				return this._IdOrder;
			}
			set
			{
				// An equal value raises no events and does not mark the entity as modified.
				if ((this._IdOrder != value))
				{
					// Once the order entity is loaded or assigned, the key can only change through
					// the OrderTbl property. Setting it directly throws, so the two can never
					// disagree.
					if (this._OrderTbl.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// Raised before the field changes, so the change tracker can still read the
					// original value.
					this.SendPropertyChanging();
					this._IdOrder = value;
					this.SendPropertyChanged("IdOrder");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdItem", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdItem
		{
			get
			{
				return this._IdItem;
			}
			set
			{
				if ((this._IdItem != value))
				{
					if (this._ItemTbl.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdItem = value;
					this.SendPropertyChanged("IdItem");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DT", DbType="DateTime NOT NULL")]
		public System.DateTime DT
		{
			get
			{
				return this._DT;
			}
			set
			{
				if ((this._DT != value))
				{
					this.SendPropertyChanging();
					this._DT = value;
					this.SendPropertyChanged("DT");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ItemTbl_PositionTbl", Storage="_ItemTbl", ThisKey="IdItem", OtherKey="Id", IsForeignKey=true)]
		public ItemTbl ItemTbl
		{
			get
			{
				return this._ItemTbl.Entity;
			}
			set
			{
				ItemTbl previousValue = this._ItemTbl.Entity;
				// The second test lets a first assignment of null still run, which marks the
				// reference as assigned and resets the key.
				if (((previousValue != value) 
							|| (this._ItemTbl.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ItemTbl.Entity = null;
						// The reference is cleared before Remove so that the detach callback's
						// "OrderTbl = null"-style reassignment finds no previous value with
						// HasLoadedOrAssignedValue set, and returns without recursing.
						previousValue.PositionTbl.Remove(this);
					}
					// The entity is stored before Add, so the attach callback's assignment back to
					// this property sees the same value and does nothing. Swapping these steps
					// would re-enter this setter.
					this._ItemTbl.Entity = value;
					if ((value != null))
					{
						value.PositionTbl.Add(this);
						// The backing field is written directly because the IdItem setter would
						// throw now that the reference holds a value. No IdItem change event is
						// raised.
						this._IdItem = value.Id;
					}
					else
					{
						// A detached position keeps key 0, because the column is NOT NULL and
						// cannot hold null.
						this._IdItem = default(int);
					}
					this.SendPropertyChanged("ItemTbl");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="OrderTbl_PositionTbl", Storage="_OrderTbl", ThisKey="IdOrder", OtherKey="Id", IsForeignKey=true)]
		public OrderTbl OrderTbl
		{
			get
			{
				return this._OrderTbl.Entity;
			}
			set
			{
				OrderTbl previousValue = this._OrderTbl.Entity;
				if (((previousValue != value) 
							|| (this._OrderTbl.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._OrderTbl.Entity = null;
						previousValue.PositionTbl.Remove(this);
					}
					this._OrderTbl.Entity = value;
					if ((value != null))
					{
						value.PositionTbl.Add(this);
						this._IdOrder = value.Id;
					}
					else
					{
						this._IdOrder = default(int);
					}
					this.SendPropertyChanged("OrderTbl");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			// With no listener attached, this does nothing.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CategoryTbl")]
	public class CategoryTbl : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private string _Code;
		
		private string _Title;
		
		private string _Text;
		
		private EntitySet<ItemTbl> _ItemTbl;

		public CategoryTbl()
		{
			// The attach and detach callbacks keep each item's CategoryTbl reference in step when
			// items are added to or removed from this set.
			this._ItemTbl = new EntitySet<ItemTbl>(new Action<ItemTbl>(this.attach_ItemTbl), new Action<ItemTbl>(this.detach_ItemTbl));
		}

		/// <summary>
		/// The primary key is a string of at most 3 characters. Items refer to it through their
		/// CodeCategory column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="VarChar(3) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Title", DbType="VarChar(40) NOT NULL", CanBeNull=false)]
		public string Title
		{
			get
			{
				return this._Title;
			}
			set
			{
				if ((this._Title != value))
				{
					this.SendPropertyChanging();
					this._Title = value;
					this.SendPropertyChanged("Title");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Text", DbType="VarChar(120) NOT NULL", CanBeNull=false)]
		public string Text
		{
			get
			{
				return this._Text;
			}
			set
			{
				if ((this._Text != value))
				{
					this.SendPropertyChanging();
					this._Text = value;
					this.SendPropertyChanged("Text");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CategoryTbl_ItemTbl", Storage="_ItemTbl", ThisKey="Code", OtherKey="CodeCategory")]
		public EntitySet<ItemTbl> ItemTbl
		{
			get
			{
				return this._ItemTbl;
			}
			set
			{
				// Assign replaces the whole contents, and runs detach for removed items and attach
				// for added ones.
				this._ItemTbl.Assign(value);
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

		private void attach_ItemTbl(ItemTbl entity)
		{
			// The category reports itself as changing as well, so a listener sees both ends of the
			// link being modified.
			this.SendPropertyChanging();
			entity.CategoryTbl = this;
		}
		
		private void detach_ItemTbl(ItemTbl entity)
		{
			this.SendPropertyChanging();
			// Setting the item's reference to null also sets its foreign key to its empty value.
			entity.CategoryTbl = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DiscountTbl")]
	public class DiscountTbl : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;

		private string _Title;
		
		private float _Offer;
		
		private float _Limit;
		
		private int _Step;

		public DiscountTbl()
		{
		}

		/// <summary>
		/// The key has no IsDbGenerated flag, so the value set here is the one inserted. Two new
		/// rows left at 0 collide.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Title", DbType="VarChar(40) NOT NULL", CanBeNull=false)]
		public string Title
		{
			get
			{
				return this._Title;
			}
			set
			{
				if ((this._Title != value))
				{
					this.SendPropertyChanging();
					this._Title = value;
					this.SendPropertyChanged("Title");
				}
			}
		}

		/// <summary>
		/// Real maps to a single-precision float, so stored values carry about 7 significant
		/// digits.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Offer", DbType="Real NOT NULL")]
		public float Offer
		{
			get
			{
				return this._Offer;
			}
			set
			{
				if ((this._Offer != value))
				{
					this.SendPropertyChanging();
					this._Offer = value;
					this.SendPropertyChanged("Offer");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Limit", DbType="Real NOT NULL")]
		public float Limit
		{
			get
			{
				return this._Limit;
			}
			set
			{
				if ((this._Limit != value))
				{
					this.SendPropertyChanging();
					this._Limit = value;
					this.SendPropertyChanged("Limit");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Step", DbType="Int NOT NULL")]
		public int Step
		{
			get
			{
				return this._Step;
			}
			set
			{
				if ((this._Step != value))
				{
					this.SendPropertyChanging();
					this._Step = value;
					this.SendPropertyChanged("Step");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.OrderTbl")]
	public class OrderTbl : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;
		
		private int _IdCustomer;
		
		private int _IdPayment;
		
		private bool _Paid;
		
		private int _IdState;

		private float _ItemPrice;
		
		private float _TotalPrice;

		private System.DateTime _Onset;
		
		private System.DateTime _Until;
		
		private System.DateTime _DT;
		
		private EntitySet<PositionTbl> _PositionTbl;

		private EntityRef<CustomerTbl> _CustomerTbl;
		
		private EntityRef<PaymentTbl> _PaymentTbl;
		
		public OrderTbl()
		{
			this._PositionTbl = new EntitySet<PositionTbl>(new Action<PositionTbl>(this.attach_PositionTbl), new Action<PositionTbl>(this.detach_PositionTbl));
			this._CustomerTbl = default(EntityRef<CustomerTbl>);
			this._PaymentTbl = default(EntityRef<PaymentTbl>);
		}

		/// <summary>
		/// The key has no IsDbGenerated flag, so the caller must assign a unique Id before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCustomer", DbType="Int NOT NULL")]
		public int IdCustomer
		{
			get
			{
				return this._IdCustomer;
			}
			set
			{
				if ((this._IdCustomer != value))
				{
					// Once the customer entity is loaded or assigned, change the customer through
					// CustomerTbl. Setting the key directly throws.
					if (this._CustomerTbl.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdCustomer = value;
					this.SendPropertyChanged("IdCustomer");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPayment", DbType="Int NOT NULL")]
		public int IdPayment
		{
			get
			{
				return this._IdPayment;
			}
			set
			{
				if ((this._IdPayment != value))
				{
					// Once the payment entity is loaded or assigned, change the payment through
					// PaymentTbl. Setting the key directly throws.
					if (this._PaymentTbl.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdPayment = value;
					this.SendPropertyChanged("IdPayment");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Paid", DbType="Bit NOT NULL")]
		public bool Paid
		{
			get
			{
				return this._Paid;
			}
			set
			{
				if ((this._Paid != value))
				{
					this.SendPropertyChanging();
					this._Paid = value;
					this.SendPropertyChanged("Paid");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdState", DbType="Int NOT NULL")]
		public int IdState
		{
			get
			{
				return this._IdState;
			}
			set
			{
				if ((this._IdState != value))
				{
					this.SendPropertyChanging();
					this._IdState = value;
					this.SendPropertyChanged("IdState");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemPrice", DbType="Real NOT NULL")]
		public float ItemPrice
		{
			get
			{
				return this._ItemPrice;
			}
			set
			{
				if ((this._ItemPrice != value))
				{
					this.SendPropertyChanging();
					this._ItemPrice = value;
					this.SendPropertyChanged("ItemPrice");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalPrice", DbType="Real NOT NULL")]
		public float TotalPrice
		{
			get
			{
				return this._TotalPrice;
			}
			set
			{
				if ((this._TotalPrice != value))
				{
					this.SendPropertyChanging();
					this._TotalPrice = value;
					this.SendPropertyChanged("TotalPrice");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Onset", DbType="DateTime NOT NULL")]
		public System.DateTime Onset
		{
			get
			{
				return this._Onset;
			}
			set
			{
				if ((this._Onset != value))
				{
					this.SendPropertyChanging();
					this._Onset = value;
					this.SendPropertyChanged("Onset");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Until", DbType="DateTime NOT NULL")]
		public System.DateTime Until
		{
			get
			{
				return this._Until;
			}
			set
			{
				if ((this._Until != value))
				{
					this.SendPropertyChanging();
					this._Until = value;
					this.SendPropertyChanged("Until");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DT", DbType="DateTime NOT NULL")]
		public System.DateTime DT
		{
			get
			{
				return this._DT;
			}
			set
			{
				if ((this._DT != value))
				{
					this.SendPropertyChanging();
					this._DT = value;
					this.SendPropertyChanged("DT");
				}
			}
		}
		
		/// <summary>
		/// Positions match this order through their IdOrder column. The callbacks set each
		/// position's OrderTbl, which in turn writes its IdOrder.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="OrderTbl_PositionTbl", Storage="_PositionTbl", ThisKey="Id", OtherKey="IdOrder")]
		public EntitySet<PositionTbl> PositionTbl
		{
			get
			{
				return this._PositionTbl;
			}
			set
			{
				this._PositionTbl.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CustomerTbl_OrderTbl", Storage="_CustomerTbl", ThisKey="IdCustomer", OtherKey="Id", IsForeignKey=true)]
		public CustomerTbl CustomerTbl
		{
			get
			{
				return this._CustomerTbl.Entity;
			}
			set
			{
				CustomerTbl previousValue = this._CustomerTbl.Entity;
				if (((previousValue != value) 
							|| (this._CustomerTbl.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._CustomerTbl.Entity = null;
						// Clearing the reference first keeps the detach path on the customer side
						// from re-entering this setter.
						previousValue.OrderTbl.Remove(this);
					}
					this._CustomerTbl.Entity = value;
					if ((value != null))
					{
						value.OrderTbl.Add(this);
						this._IdCustomer = value.Id;
					}
					else
					{
						this._IdCustomer = default(int);
					}
					this.SendPropertyChanged("CustomerTbl");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PaymentTbl_OrderTbl", Storage="_PaymentTbl", ThisKey="IdPayment", OtherKey="Id", IsForeignKey=true)]
		public PaymentTbl PaymentTbl
		{
			get
			{
				return this._PaymentTbl.Entity;
			}
			set
			{
				PaymentTbl previousValue = this._PaymentTbl.Entity;
				if (((previousValue != value) 
							|| (this._PaymentTbl.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PaymentTbl.Entity = null;
						previousValue.OrderTbl.Remove(this);
					}
					this._PaymentTbl.Entity = value;
					if ((value != null))
					{
						value.OrderTbl.Add(this);
						this._IdPayment = value.Id;
					}
					else
					{
						// A payment reference set to null leaves key 0, because the column is NOT
						// NULL.
						this._IdPayment = default(int);
					}
					this.SendPropertyChanged("PaymentTbl");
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

		private void attach_PositionTbl(PositionTbl entity)
		{
			this.SendPropertyChanging();
			// Routing through the position's OrderTbl setter updates its IdOrder and raises its
			// change events.
			entity.OrderTbl = this;
		}
		
		private void detach_PositionTbl(PositionTbl entity)
		{
			this.SendPropertyChanging();
			// The position keeps IdOrder 0 afterwards. Because that value is part of its primary
			// key, it cannot be submitted as is.
			entity.OrderTbl = null;
		}
	}
}
#pragma warning restore 1591
