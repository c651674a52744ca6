/*
 * Maps twelve database tables to entity classes and a DataContext for LINQ to SQL, with attributes
 * that name each table, column, key and foreign-key link. Every entity raises PropertyChanging
 * before a write and PropertyChanged after it, so a DataContext that tracks the entity can keep
 * the old values and later write only the changes. Four parent–child links connect entities on
 * both sides: orders and items to their position rows, categories to items, and customers and
 * payments to orders. Each child keeps an EntityRef and each parent an EntitySet. The reference
 * setter and the set's attach and detach callbacks call each other, and each setter's guard stops
 * that loop after one round. DataClassesDataContext builds its connection from configuration and
 * exposes one Table<T> per entity for queries and inserts.
 */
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
	/// One row for each pair of an OrderTbl row and an ItemTbl row. IdOrder and IdItem together
	/// form the primary key, so a second row with the same pair collides with the first on insert.
	/// Each half of the key can be set either directly as an int or through its association
	/// property, which also keeps the parent's PositionTbl set in step.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PositionTbl")]
	public class PositionTbl : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name, passed on every PropertyChanging call.
		/// It announces that the entity is about to change rather than naming a member, so no new
		/// object is needed for each write.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Key half that points at OrderTbl.Id. The OrderTbl association setter writes this field
		/// directly and skips the checking setter below.
		/// </summary>
		private int _IdOrder;
		
		/// <summary>
		/// Key half that points at ItemTbl.Id. The ItemTbl association setter writes it the same
		/// direct way.
		/// </summary>
		private int _IdItem;
		
		private System.DateTime _DT;
		
		/// <summary>
		/// Holds the linked ItemTbl. It records whether a value has been loaded or assigned, and
		/// both the IdItem setter and the ItemTbl setter test that flag.
		/// </summary>
		private EntityRef<ItemTbl> _ItemTbl;

		private EntityRef<OrderTbl> _OrderTbl;

		/// <summary>
		/// A default EntityRef holds no entity and has neither a loaded nor an assigned value.
		/// Until an association is first set or loaded, the plain key setters are still allowed.
		/// </summary>
		public PositionTbl()
		{
			this._ItemTbl = default(EntityRef<ItemTbl>);
			this._OrderTbl = default(EntityRef<OrderTbl>);
		}

		/// <summary>
		/// Part of the composite primary key. Changing it on an entity that is already tracked
		/// changes its identity, and the DataContext keys its identity cache on that identity.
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
				if ((this._IdOrder != value))
				{
					// Once the OrderTbl reference has been loaded or assigned, even to null, the
					// key may change only through the association, so the key and the reference
					// cannot point at different orders. For example, new PositionTbl { OrderTbl =
					// null } followed by IdOrder = 5 throws here.
					if (this._OrderTbl.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// Changing fires before the field is written so that a tracker can copy the
					// old values. Changed fires after the write. The whole block is skipped when
					// the value is equal, so setting the same value raises no events.
					this.SendPropertyChanging();
					this._IdOrder = value;
					this.SendPropertyChanged("IdOrder");
				}
			}
		}

		/// <summary>
		/// Second half of the composite key. It follows the same rule as IdOrder, with the ItemTbl
		/// reference as the guard.
		/// </summary>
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

		/// <summary>
		/// A DateTime NOT NULL column. The SQL datetime type cannot store DateTime's default of
		/// year 1, so give it a value before inserting.
		/// </summary>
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
		/// Link to the ItemTbl row whose Id equals IdItem. Setting it moves this row from the old
		/// item's PositionTbl set to the new one's and copies the new item's Id into the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ItemTbl_PositionTbl", Storage="_ItemTbl", ThisKey="IdItem", OtherKey="Id", IsForeignKey=true)]
		public ItemTbl ItemTbl
		{
			get
			{
				return this._ItemTbl.Entity;
			}
			set
			{
				// For an entity read with deferred loading, reading Entity can first load the
				// current item. That way the old parent is known and can be detached.
				ItemTbl previousValue = this._ItemTbl.Entity;
				// The guard lets the first assignment through even when previous and new are both
				// null, which marks the reference as assigned. After that, setting the same item
				// again does nothing, and that ends the loop with the item's attach and detach
				// callbacks.
				if (((previousValue != value) 
							|| (this._ItemTbl.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove. Remove runs the item's detach
						// callback, which sets ItemTbl = null on this row, and with the reference
						// already null and assigned, the guard above makes that nested call do
						// nothing.
						this._ItemTbl.Entity = null;
						previousValue.PositionTbl.Remove(this);
					}
					// The new item is stored before Add. Add runs the attach callback, which sets
					// ItemTbl = this row's item again, and the guard then sees an equal value and
					// returns.
					this._ItemTbl.Entity = value;
					if ((value != null))
					{
						value.PositionTbl.Add(this);
						// The key field is written directly because the IdItem setter would throw
						// now that the reference holds a value. With an item whose Id is 7, IdItem
						// becomes 7 without raising its own change event.
						this._IdItem = value.Id;
					}
					else
					{
						// Clearing the link sets the key to 0 rather than leaving the old item's
						// Id in place.
						this._IdItem = default(int);
					}
					// Only "ItemTbl" is reported as changed. Listeners that watch IdItem get no
					// PropertyChanged for the key written above.
					this.SendPropertyChanged("ItemTbl");
				}
			}
		}
		
		/// <summary>
		/// Link to the OrderTbl row whose Id equals IdOrder. It runs the same steps as ItemTbl:
		/// detach from the old order's PositionTbl, store the new order, add to its set, and copy
		/// its Id into IdOrder, or write 0 for null.
		/// </summary>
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
						// Must stay before Remove, so that the order's detach callback finds this
						// reference already null and makes no second round.
						this._OrderTbl.Entity = null;
						previousValue.PositionTbl.Remove(this);
					}
					this._OrderTbl.Entity = value;
					if ((value != null))
					{
						value.PositionTbl.Add(this);
						// This is a direct write; the IdOrder setter would throw here because the
						// reference was just assigned.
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
		
		/// <summary>
		/// Raises PropertyChanging with the shared empty-name arguments, and does nothing when no
		/// handler is attached. It is virtual, so a subclass can take over how changes are
		/// announced.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raises PropertyChanged for one named member, with a new arguments object on each call,
		/// and does nothing without handlers.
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
	/// A category keyed by a three-character code. Its ItemTbl set holds the items whose
	/// CodeCategory equals Code.
	/// </summary>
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
			// The two callbacks run whenever an item is added to or removed from the set, and they
			// set that item's CategoryTbl reference to match. They must be wired up before any
			// item is added.
			this._ItemTbl = new EntitySet<ItemTbl>(new Action<ItemTbl>(this.attach_ItemTbl), new Action<ItemTbl>(this.detach_ItemTbl));
		}

		/// <summary>
		/// String primary key of at most three characters. Nothing here checks the length; the
		/// column type limits it only when changes are submitted. ItemTbl.CodeCategory holds copies
		/// of this value.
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
				// The C# string != compares contents, so assigning an equal string from another
				// source raises no events.
				if ((this._Code != value))
				{
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}

		/// <summary>
		/// The setter accepts any string, including null, even though the column is declared NOT
		/// NULL with at most 40 characters.
		/// </summary>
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
		
		/// <summary>
		/// Items that point at this category. The set is keyed by Code on this side and
		/// CodeCategory on the item side.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CategoryTbl_ItemTbl", Storage="_ItemTbl", ThisKey="Code", OtherKey="CodeCategory")]
		public EntitySet<ItemTbl> ItemTbl
		{
			get
			{
				return this._ItemTbl;
			}
			set
			{
				// Assign copies the given items into the existing set rather than replacing the
				// set object. The callbacks registered in the constructor therefore stay attached.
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

		/// <summary>
		/// Runs when an item joins this set. Setting the item's CategoryTbl copies Code into its
		/// CodeCategory, and the item setter's guard stops it from adding the item a second time.
		/// </summary>
		private void attach_ItemTbl(ItemTbl entity)
		{
			this.SendPropertyChanging();
			entity.CategoryTbl = this;
		}
		
		/// <summary>
		/// Runs when an item leaves the set. Setting its CategoryTbl to null also sets its
		/// CodeCategory to null.
		/// </summary>
		private void detach_ItemTbl(ItemTbl entity)
		{
			this.SendPropertyChanging();
			entity.CategoryTbl = null;
		}
	}

	/// <summary>
	/// A table with no associations. Offer, Limit and Step are stored as given, and nothing in this
	/// model reads or relates them.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DiscountTbl")]
	public class DiscountTbl : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;

		private string _Title;
		
		/// <summary>
		/// Real columns map to single-precision float, so a value such as 0.1 is stored only
		/// approximately.
		/// </summary>
		private float _Offer;
		
		private float _Limit;
		
		private int _Step;

		public DiscountTbl()
		{
		}

		/// <summary>
		/// A plain int primary key. Nothing here assigns it, so the caller supplies each Id before
		/// inserting.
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

	/// <summary>
	/// An order row. It is a child of CustomerTbl and PaymentTbl through IdCustomer and IdPayment,
	/// and a parent of PositionTbl rows through Id. It also stores prices, flags and three DateTime
	/// columns.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.OrderTbl")]
	public class OrderTbl : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;
		
		/// <summary>
		/// Foreign-key value for CustomerTbl.Id. The CustomerTbl association setter writes it
		/// directly.
		/// </summary>
		private int _IdCustomer;
		
		/// <summary>
		/// Foreign-key value for PaymentTbl.Id. The PaymentTbl association setter writes it
		/// directly.
		/// </summary>
		private int _IdPayment;
		
		private bool _Paid;
		
		/// <summary>
		/// A plain int column. No association is declared for it, so any lookup by this value has
		/// to be written as a query.
		/// </summary>
		private int _IdState;

		/// <summary>
		/// ItemPrice and TotalPrice are set independently; nothing in this class derives one from
		/// the other or from the position rows.
		/// </summary>
		private float _ItemPrice;
		
		private float _TotalPrice;

		/// <summary>
		/// Onset and Until are separate columns, and nothing here requires one to come before the
		/// other.
		/// </summary>
		private System.DateTime _Onset;
		
		private System.DateTime _Until;
		
		private System.DateTime _DT;
		
		/// <summary>
		/// Position rows whose IdOrder equals this Id. It is filled by loading, or by Add, which
		/// runs attach_PositionTbl.
		/// </summary>
		private EntitySet<PositionTbl> _PositionTbl;

		private EntityRef<CustomerTbl> _CustomerTbl;
		
		private EntityRef<PaymentTbl> _PaymentTbl;
		
		public OrderTbl()
		{
			// The set's callbacks keep each position's OrderTbl reference in step with its
			// membership here. The two EntityRefs start empty, so IdCustomer and IdPayment can
			// still be set as plain ints.
			this._PositionTbl = new EntitySet<PositionTbl>(new Action<PositionTbl>(this.attach_PositionTbl), new Action<PositionTbl>(this.detach_PositionTbl));
			this._CustomerTbl = default(EntityRef<CustomerTbl>);
			this._PaymentTbl = default(EntityRef<PaymentTbl>);
		}

		/// <summary>
		/// Primary key. Positions copy it into IdOrder when they are linked, so set it before
		/// linking positions; a later change does not reach positions already linked.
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
					// After CustomerTbl has been loaded or assigned, the customer can change only
					// through that association, which keeps IdCustomer and the reference together.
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
					// The same guard for IdPayment against the PaymentTbl reference.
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
				// Bit column; a change is reported only when the flag actually flips.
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
		/// Children keyed by Id on this side and IdOrder on the PositionTbl side.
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
				// Copies the given positions into the existing set, so the attach and detach
				// callbacks stay in effect.
				this._PositionTbl.Assign(value);
			}
		}
		
		/// <summary>
		/// Link to the customer whose Id equals IdCustomer. Setting it moves this order between the
		/// customers' OrderTbl sets and copies the customer's Id into IdCustomer, or writes 0 for
		/// null.
		/// </summary>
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
				// The first assignment always runs, even with null, which marks the reference as
				// assigned. Later, assigning the same customer again does nothing, which ends the
				// loop with CustomerTbl's callbacks.
				if (((previousValue != value) 
							|| (this._CustomerTbl.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before Remove, so the customer's detach callback, which sets
						// this property to null, finds nothing to do.
						this._CustomerTbl.Entity = null;
						previousValue.OrderTbl.Remove(this);
					}
					// Stored before Add, so the attach callback's assignment of the same customer
					// is stopped by the guard.
					this._CustomerTbl.Entity = value;
					if ((value != null))
					{
						value.OrderTbl.Add(this);
						// Direct write, because the IdCustomer setter would throw now that the
						// reference is assigned.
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
		
		/// <summary>
		/// Link to the payment whose Id equals IdPayment. It uses the same steps as CustomerTbl:
		/// detach from the old payment, store the new one, add to its OrderTbl set, and copy its
		/// Id, or write 0 for null.
		/// </summary>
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
						// Must come before Remove so the payment's detach callback returns at the
						// guard.
						this._PaymentTbl.Entity = null;
						previousValue.OrderTbl.Remove(this);
					}
					this._PaymentTbl.Entity = value;
					if ((value != null))
					{
						value.OrderTbl.Add(this);
						// Written as a field for the same reason as IdCustomer: its setter would
						// throw once the reference holds a value.
						this._IdPayment = value.Id;
					}
					else
					{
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

		/// <summary>
		/// Runs when a position is added to this order's set. Setting its OrderTbl copies this Id
		/// into the position's IdOrder. Because the position's setter adds to this set, the guard
		/// is what keeps the position from being added twice.
		/// </summary>
		private void attach_PositionTbl(PositionTbl entity)
		{
			this.SendPropertyChanging();
			entity.OrderTbl = this;
		}
		
		/// <summary>
		/// Runs when a position is removed. Clearing its OrderTbl sets its IdOrder to 0.
		/// </summary>
		private void detach_PositionTbl(PositionTbl entity)
		{
			this.SendPropertyChanging();
			entity.OrderTbl = null;
		}
	}

	/// <summary>
	/// Entry point for queries and changes. Each property returns the Table&lt;T&gt; for one entity
	/// class, and the DataContext tracks the entities those tables return until changes are
	/// submitted.
	/// </summary>
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="ValdaTia")]
	public class DataClassesDataContext : System.Data.Linq.DataContext
	{
		/// <summary>
		/// Reads the mapping from the attributes on the entity classes. It is static so that every
		/// DataClassesDataContext shares one source instead of building its own.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();

		/// <summary>
		/// Opens the database that the connection string ValdaTiaConnectionString of the config
		/// file names, through the provider that its providerName names.
		/// </summary>
		public DataClassesDataContext() : 
				base(CreateConnection(), mappingSource)
		{
		}

		/// <summary>
		/// Static because it runs inside the base constructor call, before any instance member can
		/// be used. It returns a connection that is configured but not yet opened.
		/// </summary>
		private static IDbConnection CreateConnection()
		{
			// If the config file has no entry with this name, settings is null and the next line
			// throws a NullReferenceException.
			System.Configuration.ConnectionStringSettings settings = System.Configuration.ConfigurationManager.ConnectionStrings["ValdaTiaConnectionString"];
			// The provider comes from the entry's providerName. An unknown or unregistered name
			// makes GetFactory throw before any connection exists.
			IDbConnection connection = System.Data.Common.DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection();
			// Only the string is set here; opening the connection is left to the DataContext when
			// a query or submit first needs it.
			connection.ConnectionString = settings.ConnectionString;
			return connection;
		}

		/// <summary>
		/// Each table property calls GetTable&lt;T&gt; for its entity type. The returned
		/// Table&lt;T&gt; is the starting point for LINQ queries and for InsertOnSubmit and
		/// DeleteOnSubmit.
		/// </summary>
		public System.Data.Linq.Table<PositionTbl> PositionTbl
		{
			get
			{
				return this.GetTable<PositionTbl>();
			}
		}

		public System.Data.Linq.Table<CategoryTbl> CategoryTbl
		{
			get
			{
				return this.GetTable<CategoryTbl>();
			}
		}

		public System.Data.Linq.Table<DiscountTbl> DiscountTbl
		{
			get
			{
				return this.GetTable<DiscountTbl>();
			}
		}

		public System.Data.Linq.Table<OrderTbl> OrderTbl
		{
			get
			{
				return this.GetTable<OrderTbl>();
			}
		}

		public System.Data.Linq.Table<ItemTbl> ItemTbl
		{
			get
			{
				return this.GetTable<ItemTbl>();
			}
		}

		public System.Data.Linq.Table<CustomerTbl> CustomerTbl
		{
			get
			{
				return this.GetTable<CustomerTbl>();
			}
		}

		public System.Data.Linq.Table<PaymentTbl> PaymentTbl
		{
			get
			{
				return this.GetTable<PaymentTbl>();
			}
		}

		/// <summary>
		/// StatusTbl, StoreTbl, EventTbl, EnrollmentTbl, CompanyTbl and DiscountTbl have no
		/// associations in this model, so rows from these tables are related only by queries that
		/// match their key values.
		/// </summary>
		public System.Data.Linq.Table<StatusTbl> StatusTbl
		{
			get
			{
				return this.GetTable<StatusTbl>();
			}
		}

		public System.Data.Linq.Table<StoreTbl> StoreTbl
		{
			get
			{
				return this.GetTable<StoreTbl>();
			}
		}

		public System.Data.Linq.Table<EventTbl> EventTbl
		{
			get
			{
				return this.GetTable<EventTbl>();
			}
		}

		public System.Data.Linq.Table<EnrollmentTbl> EnrollmentTbl
		{
			get
			{
				return this.GetTable<EnrollmentTbl>();
			}
		}

		public System.Data.Linq.Table<CompanyTbl> CompanyTbl
		{
			get
			{
				return this.GetTable<CompanyTbl>();
			}
		}
	}

	/// <summary>
	/// An item in one category, referenced by position rows. Its CategoryTbl reference and
	/// PositionTbl set both follow the same two-sided pattern as OrderTbl.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ItemTbl")]
	public class ItemTbl : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;
		
		/// <summary>
		/// Foreign-key value for CategoryTbl.Code. The CategoryTbl association setter writes it
		/// directly.
		/// </summary>
		private string _CodeCategory;
		
		private EntitySet<PositionTbl> _PositionTbl;
		
		private EntityRef<CategoryTbl> _CategoryTbl;

		public ItemTbl()
		{
			// The PositionTbl callbacks keep each position's ItemTbl reference in step. The
			// category reference starts empty, so CodeCategory can still be set as a plain string.
			this._PositionTbl = new EntitySet<PositionTbl>(new Action<PositionTbl>(this.attach_PositionTbl), new Action<PositionTbl>(this.detach_PositionTbl));
			this._CategoryTbl = default(EntityRef<CategoryTbl>);
		}

		/// <summary>
		/// Primary key. Positions copy it into IdItem when they are linked, so set it before
		/// linking positions to this item.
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

		/// <summary>
		/// Declared NOT NULL, with at most three characters to match CategoryTbl.Code. No length or
		/// null check is made here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeCategory", DbType="VarChar(3) NOT NULL", CanBeNull=false)]
		public string CodeCategory
		{
			get
			{
				return this._CodeCategory;
			}
			set
			{
				if ((this._CodeCategory != value))
				{
					// Once the category reference has been loaded or assigned, the code can change
					// only through CategoryTbl.
					if (this._CategoryTbl.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CodeCategory = value;
					this.SendPropertyChanged("CodeCategory");
				}
			}
		}

		/// <summary>
		/// Positions keyed by Id on this side and IdItem on the PositionTbl side.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ItemTbl_PositionTbl", Storage="_PositionTbl", ThisKey="Id", OtherKey="IdItem")]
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

		/// <summary>
		/// Link to the category whose Code equals CodeCategory. Setting it moves this item between
		/// the categories' ItemTbl sets and copies the code.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CategoryTbl_ItemTbl", Storage="_CategoryTbl", ThisKey="CodeCategory", OtherKey="Code", IsForeignKey=true)]
		public CategoryTbl CategoryTbl
		{
			get
			{
				return this._CategoryTbl.Entity;
			}
			set
			{
				CategoryTbl previousValue = this._CategoryTbl.Entity;
				// Lets the first assignment through even for null; after that, assigning the same
				// category does nothing, which stops the loop with CategoryTbl's callbacks.
				if (((previousValue != value) 
							|| (this._CategoryTbl.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before Remove so the category's detach callback finds the
						// reference empty and returns at the guard.
						this._CategoryTbl.Entity = null;
						previousValue.ItemTbl.Remove(this);
					}
					this._CategoryTbl.Entity = value;
					if ((value != null))
					{
						value.ItemTbl.Add(this);
						// A direct write, since the CodeCategory setter would throw now. A
						// category with Code "ABC" leaves CodeCategory as "ABC".
						this._CodeCategory = value.Code;
					}
					else
					{
						// For a string key the default is null, so removing the category leaves
						// CodeCategory null rather than 0.
						this._CodeCategory = default(string);
					}
					this.SendPropertyChanged("CategoryTbl");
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

		/// <summary>
		/// Runs when a position is added to this item's set. Setting its ItemTbl copies this Id
		/// into the position's IdItem.
		/// </summary>
		private void attach_PositionTbl(PositionTbl entity)
		{
			this.SendPropertyChanging();
			entity.ItemTbl = this;
		}

		/// <summary>
		/// Runs when a position is removed. Its IdItem goes back to 0.
		/// </summary>
		private void detach_PositionTbl(PositionTbl entity)
		{
			this.SendPropertyChanging();
			entity.ItemTbl = null;
		}
	}

	/// <summary>
	/// A customer record with name, address and contact columns. Its OrderTbl set holds the orders
	/// whose IdCustomer equals Id.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CustomerTbl")]
	public class CustomerTbl : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;
		
		/// <summary>
		/// A plain int column with no declared association.
		/// </summary>
		private int _IdStatus;
		
		private string _IdentNumber;
		
		private string _FirstName;
		
		private string _LastName;
		
		/// <summary>
		/// A stored int. Nothing here computes or checks it.
		/// </summary>
		private int _Age;
		
		private string _Street;
		
		private string _HouseNumber;
		
		private string _ZipCode;
		
		private string _City;
		
		private string _Country;
		
		private string _Email;
		
		private string _Phone;
		
		private System.DateTime _DT;
		
		private EntitySet<OrderTbl> _OrderTbl;

		public CustomerTbl()
		{
			// The callbacks keep each order's CustomerTbl reference, and with it its IdCustomer,
			// in step with this set.
			this._OrderTbl = new EntitySet<OrderTbl>(new Action<OrderTbl>(this.attach_OrderTbl), new Action<OrderTbl>(this.detach_OrderTbl));
		}

		/// <summary>
		/// Primary key. Orders copy it into IdCustomer when they are linked, so a later change does
		/// not reach orders already linked.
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdStatus", DbType="Int NOT NULL")]
		public int IdStatus
		{
			get
			{
				return this._IdStatus;
			}
			set
			{
				if ((this._IdStatus != value))
				{
					this.SendPropertyChanging();
					this._IdStatus = value;
					this.SendPropertyChanged("IdStatus");
				}
			}
		}

		/// <summary>
		/// Not part of the key. Nothing in this model requires it to be unique.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdentNumber", DbType="VarChar(40) NOT NULL", CanBeNull=false)]
		public string IdentNumber
		{
			get
			{
				return this._IdentNumber;
			}
			set
			{
				if ((this._IdentNumber != value))
				{
					this.SendPropertyChanging();
					this._IdentNumber = value;
					this.SendPropertyChanged("IdentNumber");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FirstName", DbType="VarChar(40) NOT NULL", CanBeNull=false)]
		public string FirstName
		{
			get
			{
				return this._FirstName;
			}
			set
			{
				if ((this._FirstName != value))
				{
					this.SendPropertyChanging();
					this._FirstName = value;
					this.SendPropertyChanged("FirstName");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastName", DbType="VarChar(40) NOT NULL", CanBeNull=false)]
		public string LastName
		{
			get
			{
				return this._LastName;
			}
			set
			{
				if ((this._LastName != value))
				{
					this.SendPropertyChanging();
					this._LastName = value;
					this.SendPropertyChanged("LastName");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Age", DbType="Int NOT NULL")]
		public int Age
		{
			get
			{
				return this._Age;
			}
			set
			{
				if ((this._Age != value))
				{
					this.SendPropertyChanging();
					this._Age = value;
					this.SendPropertyChanged("Age");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Street", DbType="VarChar(40) NOT NULL", CanBeNull=false)]
		public string Street
		{
			get
			{
				return this._Street;
			}
			set
			{
				if ((this._Street != value))
				{
					this.SendPropertyChanging();
					this._Street = value;
					this.SendPropertyChanged("Street");
				}
			}
		}

		/// <summary>
		/// HouseNumber and ZipCode are strings of at most eight characters, so leading zeros and
		/// letters are kept as entered.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HouseNumber", DbType="VarChar(8) NOT NULL", CanBeNull=false)]
		public string HouseNumber
		{
			get
			{
				return this._HouseNumber;
			}
			set
			{
				if ((this._HouseNumber != value))
				{
					this.SendPropertyChanging();
					this._HouseNumber = value;
					this.SendPropertyChanged("HouseNumber");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZipCode", DbType="VarChar(8) NOT NULL", CanBeNull=false)]
		public string ZipCode
		{
			get
			{
				return this._ZipCode;
			}
			set
			{
				if ((this._ZipCode != value))
				{
					this.SendPropertyChanging();
					this._ZipCode = value;
					this.SendPropertyChanged("ZipCode");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_City", DbType="VarChar(40) NOT NULL", CanBeNull=false)]
		public string City
		{
			get
			{
				return this._City;
			}
			set
			{
				if ((this._City != value))
				{
					this.SendPropertyChanging();
					this._City = value;
					this.SendPropertyChanged("City");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Country", DbType="VarChar(40) NOT NULL", CanBeNull=false)]
		public string Country
		{
			get
			{
				return this._Country;
			}
			set
			{
				if ((this._Country != value))
				{
					this.SendPropertyChanging();
					this._Country = value;
					this.SendPropertyChanged("Country");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Email", DbType="VarChar(40) NOT NULL", CanBeNull=false)]
		public string Email
		{
			get
			{
				return this._Email;
			}
			set
			{
				if ((this._Email != value))
				{
					this.SendPropertyChanging();
					this._Email = value;
					this.SendPropertyChanged("Email");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Phone", DbType="VarChar(40) NOT NULL", CanBeNull=false)]
		public string Phone
		{
			get
			{
				return this._Phone;
			}
			set
			{
				if ((this._Phone != value))
				{
					this.SendPropertyChanging();
					this._Phone = value;
					this.SendPropertyChanged("Phone");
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
		/// Orders keyed by Id on this side and IdCustomer on the OrderTbl side.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CustomerTbl_OrderTbl", Storage="_OrderTbl", ThisKey="Id", OtherKey="IdCustomer")]
		public EntitySet<OrderTbl> OrderTbl
		{
			get
			{
				return this._OrderTbl;
			}
			set
			{
				// Copies the items into the existing set, so attach_OrderTbl and detach_OrderTbl
				// still run for each one.
				this._OrderTbl.Assign(value);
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

		/// <summary>
		/// Runs when an order joins this set. Setting its CustomerTbl copies this Id into the
		/// order's IdCustomer, and the order setter's guard stops a second Add.
		/// </summary>
		private void attach_OrderTbl(OrderTbl entity)
		{
			this.SendPropertyChanging();
			entity.CustomerTbl = this;
		}

		/// <summary>
		/// Runs when an order leaves the set. The order's IdCustomer becomes 0.
		/// </summary>
		private void detach_OrderTbl(OrderTbl entity)
		{
			this.SendPropertyChanging();
			entity.CustomerTbl = null;
		}
	}

	/// <summary>
	/// A payment row with an Id and a Title. Its OrderTbl set holds the orders whose IdPayment
	/// equals Id.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PaymentTbl")]
	public class PaymentTbl : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;
		
		private string _Title;
		
		private EntitySet<OrderTbl> _OrderTbl;

		public PaymentTbl()
		{
			// The callbacks keep each order's PaymentTbl reference and IdPayment in step with this
			// set.
			this._OrderTbl = new EntitySet<OrderTbl>(new Action<OrderTbl>(this.attach_OrderTbl), new Action<OrderTbl>(this.detach_OrderTbl));
		}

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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PaymentTbl_OrderTbl", Storage="_OrderTbl", ThisKey="Id", OtherKey="IdPayment")]
		public EntitySet<OrderTbl> OrderTbl
		{
			get
			{
				return this._OrderTbl;
			}
			set
			{
				this._OrderTbl.Assign(value);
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

		/// <summary>
		/// Runs when an order joins this set. Setting its PaymentTbl copies this Id into the
		/// order's IdPayment.
		/// </summary>
		private void attach_OrderTbl(OrderTbl entity)
		{
			this.SendPropertyChanging();
			entity.PaymentTbl = this;
		}

		/// <summary>
		/// Runs when an order leaves this set. Its IdPayment becomes 0.
		/// </summary>
		private void detach_OrderTbl(OrderTbl entity)
		{
			this.SendPropertyChanging();
			entity.PaymentTbl = null;
		}
	}

	/// <summary>
	/// An Id and a Title with no associations. Rows are read and written only through
	/// DataClassesDataContext.StatusTbl.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.StatusTbl")]
	public class StatusTbl : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;
		
		private string _Title;

		public StatusTbl()
		{
		}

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
	/// Keyed by a three-character Code like CategoryTbl, but with no association to any other
	/// entity.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.StoreTbl")]
	public class StoreTbl : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private string _Code;
		
		private string _Title;
		
		private string _Text;

		public StoreTbl()
		{
		}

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
	/// A standalone row with an int key plus code, date, text, capacity and price columns. Nothing
	/// in this model links it to other tables.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.EventTbl")]
	public class EventTbl : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;
		
		/// <summary>
		/// Unlike the Code key of CategoryTbl and StoreTbl, this Code is an ordinary column of up
		/// to 40 characters and not part of the key.
		/// </summary>
		private string _Code;
		
		private System.DateTime _Appointment;
		
		private string _Title;
		
		private string _Text;
		
		private int _MaxMember;
		
		private float _Price;
		
		private System.DateTime _DT;

		public EventTbl()
		{
		}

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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="VarChar(40) NOT NULL", CanBeNull=false)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Appointment", DbType="DateTime NOT NULL")]
		public System.DateTime Appointment
		{
			get
			{
				return this._Appointment;
			}
			set
			{
				if ((this._Appointment != value))
				{
					this.SendPropertyChanging();
					this._Appointment = value;
					this.SendPropertyChanged("Appointment");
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
		/// Allows up to 480 characters, longer than the other text columns in this model; this too
		/// is checked only by the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Text", DbType="VarChar(480) NOT NULL", CanBeNull=false)]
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

		/// <summary>
		/// MaxMember and Price are stored as given; no member here reads them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaxMember", DbType="Int NOT NULL")]
		public int MaxMember
		{
			get
			{
				return this._MaxMember;
			}
			set
			{
				if ((this._MaxMember != value))
				{
					this.SendPropertyChanging();
					this._MaxMember = value;
					this.SendPropertyChanged("MaxMember");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Price", DbType="Real NOT NULL")]
		public float Price
		{
			get
			{
				return this._Price;
			}
			set
			{
				if ((this._Price != value))
				{
					this.SendPropertyChanging();
					this._Price = value;
					this.SendPropertyChanged("Price");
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
	/// Keyed by the pair IdEvent and IdCustomer, so a customer can hold one row per event. IdEvent,
	/// IdCustomer and IdPayment are plain ints with no association, and their setters have no
	/// reference guard.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.EnrollmentTbl")]
	public class EnrollmentTbl : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _IdEvent;
		
		private int _IdCustomer;
		
		private int _IdPayment;
		
		private bool _Paid;
		
		/// <summary>
		/// The only nullable value column in this model: the Int column allows NULL, and a null
		/// here is written as NULL.
		/// </summary>
		private System.Nullable<int> _CountMember;
		
		private float _EventPrice;
		
		private float _TotalPrice;
		
		private System.DateTime _DT;

		public EnrollmentTbl()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEvent", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdEvent
		{
			get
			{
				return this._IdEvent;
			}
			set
			{
				if ((this._IdEvent != value))
				{
					this.SendPropertyChanging();
					this._IdEvent = value;
					this.SendPropertyChanged("IdEvent");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCustomer", DbType="Int NOT NULL", IsPrimaryKey=true)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CountMember", DbType="Int")]
		public System.Nullable<int> CountMember
		{
			get
			{
				return this._CountMember;
			}
			set
			{
				// A lifted comparison on Nullable<int>. Null against 3 counts as a change and
				// raises events; null against null counts as equal and raises nothing.
				if ((this._CountMember != value))
				{
					this.SendPropertyChanging();
					this._CountMember = value;
					this.SendPropertyChanged("CountMember");
				}
			}
		}

		/// <summary>
		/// EventPrice and TotalPrice are independent floats; nothing here multiplies one by
		/// CountMember or by anything else.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EventPrice", DbType="Real NOT NULL")]
		public float EventPrice
		{
			get
			{
				return this._EventPrice;
			}
			set
			{
				if ((this._EventPrice != value))
				{
					this.SendPropertyChanging();
					this._EventPrice = value;
					this.SendPropertyChanged("EventPrice");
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
	/// A standalone row of company settings: contact data, codes, a float Vat and an int IdTheme.
	/// No association ties it to any other entity.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CompanyTbl")]
	public class CompanyTbl : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;
		
		private string _Name;
		
		private string _Slogan;
		
		private string _Street;
		
		private string _HouseNumber;
		
		private string _ZipCode;
		
		private string _City;
		
		private string _Phone;
		
		private string _Fax;
		
		private string _Email;
		
		private string _Web;
		
		private string _TradeId;
		
		private string _LangCode;
		
		private string _Currency;
		
		/// <summary>
		/// A float column stored as given. Nothing here decides whether it holds a fraction or a
		/// percentage.
		/// </summary>
		private float _Vat;
		
		private int _IdTheme;

		public CompanyTbl()
		{
		}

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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="VarChar(40) NOT NULL", CanBeNull=false)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Slogan", DbType="VarChar(120) NOT NULL", CanBeNull=false)]
		public string Slogan
		{
			get
			{
				return this._Slogan;
			}
			set
			{
				if ((this._Slogan != value))
				{
					this.SendPropertyChanging();
					this._Slogan = value;
					this.SendPropertyChanged("Slogan");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Street", DbType="VarChar(40) NOT NULL", CanBeNull=false)]
		public string Street
		{
			get
			{
				return this._Street;
			}
			set
			{
				if ((this._Street != value))
				{
					this.SendPropertyChanging();
					this._Street = value;
					this.SendPropertyChanged("Street");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HouseNumber", DbType="VarChar(8) NOT NULL", CanBeNull=false)]
		public string HouseNumber
		{
			get
			{
				return this._HouseNumber;
			}
			set
			{
				if ((this._HouseNumber != value))
				{
					this.SendPropertyChanging();
					this._HouseNumber = value;
					this.SendPropertyChanged("HouseNumber");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZipCode", DbType="VarChar(8) NOT NULL", CanBeNull=false)]
		public string ZipCode
		{
			get
			{
				return this._ZipCode;
			}
			set
			{
				if ((this._ZipCode != value))
				{
					this.SendPropertyChanging();
					this._ZipCode = value;
					this.SendPropertyChanged("ZipCode");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_City", DbType="VarChar(40) NOT NULL", CanBeNull=false)]
		public string City
		{
			get
			{
				return this._City;
			}
			set
			{
				if ((this._City != value))
				{
					this.SendPropertyChanging();
					this._City = value;
					this.SendPropertyChanged("City");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Phone", DbType="VarChar(40) NOT NULL", CanBeNull=false)]
		public string Phone
		{
			get
			{
				return this._Phone;
			}
			set
			{
				if ((this._Phone != value))
				{
					this.SendPropertyChanging();
					this._Phone = value;
					this.SendPropertyChanged("Phone");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Fax", DbType="VarChar(40) NOT NULL", CanBeNull=false)]
		public string Fax
		{
			get
			{
				return this._Fax;
			}
			set
			{
				if ((this._Fax != value))
				{
					this.SendPropertyChanging();
					this._Fax = value;
					this.SendPropertyChanged("Fax");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Email", DbType="VarChar(40) NOT NULL", CanBeNull=false)]
		public string Email
		{
			get
			{
				return this._Email;
			}
			set
			{
				if ((this._Email != value))
				{
					this.SendPropertyChanging();
					this._Email = value;
					this.SendPropertyChanged("Email");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Web", DbType="VarChar(40) NOT NULL", CanBeNull=false)]
		public string Web
		{
			get
			{
				return this._Web;
			}
			set
			{
				if ((this._Web != value))
				{
					this.SendPropertyChanging();
					this._Web = value;
					this.SendPropertyChanged("Web");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TradeId", DbType="VarChar(40) NOT NULL", CanBeNull=false)]
		public string TradeId
		{
			get
			{
				return this._TradeId;
			}
			set
			{
				if ((this._TradeId != value))
				{
					this.SendPropertyChanging();
					this._TradeId = value;
					this.SendPropertyChanged("TradeId");
				}
			}
		}

		/// <summary>
		/// LangCode holds at most two characters and Currency at most five. As with the other
		/// strings, only the column types limit them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LangCode", DbType="VarChar(2) NOT NULL", CanBeNull=false)]
		public string LangCode
		{
			get
			{
				return this._LangCode;
			}
			set
			{
				if ((this._LangCode != value))
				{
					this.SendPropertyChanging();
					this._LangCode = value;
					this.SendPropertyChanged("LangCode");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Currency", DbType="VarChar(5) NOT NULL", CanBeNull=false)]
		public string Currency
		{
			get
			{
				return this._Currency;
			}
			set
			{
				if ((this._Currency != value))
				{
					this.SendPropertyChanging();
					this._Currency = value;
					this.SendPropertyChanged("Currency");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Vat", DbType="Real NOT NULL")]
		public float Vat
		{
			get
			{
				return this._Vat;
			}
			set
			{
				// A float comparison. For NaN, != is always true, so assigning NaN raises both
				// events every time, even when the field already holds NaN.
				if ((this._Vat != value))
				{
					this.SendPropertyChanging();
					this._Vat = value;
					this.SendPropertyChanged("Vat");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTheme", DbType="Int NOT NULL")]
		public int IdTheme
		{
			get
			{
				return this._IdTheme;
			}
			set
			{
				if ((this._IdTheme != value))
				{
					this.SendPropertyChanging();
					this._IdTheme = value;
					this.SendPropertyChanged("IdTheme");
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
