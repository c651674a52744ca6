/*
 * Reads and writes order rows in OrderTbl through a LINQ to SQL data context, mapping them to and
 * from the Order model. Every public method opens its own DataClassesDataContext in a using block,
 * so no context or tracked entity outlives a call. Failure is reported through Message: each call
 * resets it to null, appends validation texts, and sets a formatted error when it catches an
 * SqlException. Callers must read Message right after a call, before the next call overwrites it,
 * alongside the null, -1 or false result.
 */
using ValdaTia.Model;
using System;
using System.Linq;
using System.Data;

namespace ValdaTia.SqlLinq
{
    public class OrderSL
    {
        #region[Properties]
        private string message;
        /// <summary>
        /// Null after a successful call, or after CheckPK finds the ID free. Every method
        /// overwrites it, so one instance shared by several callers keeps only the latest result.
        /// </summary>
        public string Message
        {
            get { return message; }
            private set { message = value; }
        }
        #endregion

        #region[CRUD]
        public Order SelectId(int id)
        {
            Order orderSelected;
            using (DataClassesDataContext valdaTia = new DataClassesDataContext())
            {
                // Validation texts are appended with +=, and appending to a null string yields
                // just the appended text, so several failures combine; for example id -1 gives
                // "Not a valid ID ! ".
                Message = null;
                if (valdaTia == null) Message = "No database connection ! ";
                if (id < 0) Message += "Not a valid ID ! ";
                if (Message != null) return null;

                try
                {
                    // The inner join on IdPayment supplies PaymentTitle, so an order whose payment
                    // row is missing is not found. When no order matches, SingleOrDefault returns
                    // null, and that null is returned with Message still null, unlike the query
                    // failure below.
                    orderSelected = valdaTia.OrderTbl
                        .Join(valdaTia.PaymentTbl, order => order.IdPayment, payment => payment.Id, (order, payment) => new {order, payment})
                        .Where(h => h.order.Id == id)
                        .Select(h => new Order()
                        {
                            Id = h.order.Id,
                            IdCustomer = h.order.IdCustomer,
                            IdPayment = h.order.IdPayment,
                            PaymentTitle = h.payment.Title,
                            Paid = h.order.Paid,
                            IdState = h.order.IdState,
                            ItemPrice = h.order.ItemPrice,
                            TotalPrice = h.order.TotalPrice,
                            Onset = h.order.Onset,
                            Until = h.order.Until,
                            DT = h.order.DT
                        })
                        .SingleOrDefault<Order>();

                    return orderSelected;
                }
                catch (System.Data.SqlClient.SqlException) { }
                // D3 pads the ID to three digits, so id 7 reads "Order with ID007 cannot be
                // selected !".
                Message = string.Format("Order with ID{0:D3} cannot be selected !", id);
                return null;
            }
        }

        /// <summary>
        /// Message stays null only when no row has this ID. A failed query sets "ID cannot be
        /// checked", so the ID counts as taken when the database cannot be asked.
        /// </summary>
        public void CheckPK(int id)
        {
            using (DataClassesDataContext valdaTia = new DataClassesDataContext())
            {
                Message = null;
                if (valdaTia == null) Message = "No database connection ! ";
                if (Message != null) return;

                try
                {
                    if (valdaTia.OrderTbl.Where(m => m.Id == id).SingleOrDefault<OrderTbl>() == null) return;
                }
                catch (System.Data.SqlClient.SqlException) { Message = "ID cannot be checked !"; return; }
                Message = "ID already exists !";
            }
        }

        /// <summary>
        /// Proposes the next ID as the largest existing Id plus one; rows with Ids 1, 2 and 5 give
        /// 6. On failure it returns -1 with Message set. Nothing is stored here; the value becomes
        /// a row ID only when passed to Insert.
        /// </summary>
        public int NewPK()
        {
            int id;
            using (DataClassesDataContext valdaTia = new DataClassesDataContext())
            {
                Message = null;
                if (valdaTia == null) Message = "No database connection ! ";
                if (Message != null) return -1;

                try
                {
                    id = 1;

                    // Max is taken only when the table has rows, so an empty table keeps the 1 set
                    // above.
                    if (valdaTia.OrderTbl.Count<OrderTbl>() > 0) id = valdaTia.OrderTbl.Max(m => m.Id) + 1;

                    return id;
                }
                catch (System.Data.SqlClient.SqlException) { }
                Message = "A valid ID cannot be generated !";
                return -1;
            }
        }

        /// <summary>
        /// Copies every column from the model, including Id and DT, with no UpdateTS check.
        /// PaymentTitle is not stored, because reads take it from the joined payment table.
        /// </summary>
        public void Insert(Order order)
        {
            using (DataClassesDataContext valdaTia = new DataClassesDataContext())
            {
                Message = null;
                if (valdaTia == null) Message = "No database connection ! ";
                if (order == null) Message += "Not a valid Order ! ";
                if (Message != null) return;

                try
                {
                    valdaTia.OrderTbl.InsertOnSubmit(new OrderTbl
                    {
                        Id = order.Id,
                        IdCustomer = order.IdCustomer,
                        IdPayment = order.IdPayment,
                        Paid = order.Paid,
                        IdState = order.IdState,
                        ItemPrice = order.ItemPrice,
                        TotalPrice = order.TotalPrice,
                        Onset = order.Onset,
                        Until = order.Until,
                        DT = order.DT
                    });
                    // SubmitChanges sends the pending insert, and a duplicate key or any other
                    // rejection by the database arrives as the caught SqlException, which leads to
                    // the message below.
                    valdaTia.SubmitChanges();
                    return;
                }
                catch (System.Data.SqlClient.SqlException) { }
                Message = string.Format("Order with ID{0:D3} cannot be inserted !", order.Id);
            }
        }

        /// <summary>
        /// Every column except Id is overwritten, DT only when UpdateTS is set. An ID with no row
        /// gets the same message as a database failure.
        /// </summary>
        public void Update(Order order)
        {
            using (DataClassesDataContext valdaTia = new DataClassesDataContext())
            {
                Message = null;
                if (valdaTia == null) Message = "No database connection ! ";
                if (order == null) Message += "Not a valid Order ! ";
                else if (order.Id < 0) Message += "Not a valid ID ! ";
                if (Message != null) return;

                try
                {
                    // The values are changed on the loaded, tracked entity, which is what lets
                    // SubmitChanges write them back.
                    OrderTbl orderTbl = valdaTia.OrderTbl.Where(m => m.Id == order.Id).SingleOrDefault<OrderTbl>();
                    if (orderTbl != null)
                    {
                        orderTbl.IdCustomer = order.IdCustomer;
                        orderTbl.IdPayment = order.IdPayment;
                        orderTbl.Paid = order.Paid;
                        orderTbl.IdState = order.IdState;
                        orderTbl.ItemPrice = order.ItemPrice;
                        orderTbl.TotalPrice = order.TotalPrice;
                        orderTbl.Onset = order.Onset;
                        orderTbl.Until = order.Until;
                        // When UpdateTS is false the stored timestamp is kept and the model's DT
                        // is ignored.
                        if (order.UpdateTS) orderTbl.DT = order.DT;
                        valdaTia.SubmitChanges();
                        return;
                    }
                }
                catch (System.Data.SqlClient.SqlException) { }
                Message = string.Format("Order with ID{0:D3} cannot be updated !", order.Id);
            }
        }

        /// <summary>
        /// Removes one order row. A missing ID and a failed submit both end with the same message.
        /// </summary>
        public void Delete(int id)
        {
            using (DataClassesDataContext valdaTia = new DataClassesDataContext())
            {
                Message = null;
                if (valdaTia == null) Message = "No database connection ! ";
                if (id < 0) Message += "Not a valid ID ! ";
                if (Message != null) return;

                try
                {
                    OrderTbl orderTbl = valdaTia.OrderTbl.Where(m => m.Id == id).SingleOrDefault<OrderTbl>();
                    if (orderTbl != null)
                    {
                        valdaTia.OrderTbl.DeleteOnSubmit(orderTbl);
                        valdaTia.SubmitChanges();
                        return;
                    }
                }
                catch (System.Data.SqlClient.SqlException) { }
                Message = string.Format("Order with ID{0:D3} cannot be deleted.\nMaybe the order is just used !", id);
            }
        }
        #endregion

        #region[Methods]
        /// <summary>
        /// Moves every order still in the Loaned state whose Until has passed to Exceeded, and
        /// returns true only when at least one order changed. Both "nothing to change" and a failed
        /// query return false, and only Message tells them apart.
        /// </summary>
        public bool CheckExceeded()
        {
            using (DataClassesDataContext valdaTia = new DataClassesDataContext())
            {
                Message = null;
                if (valdaTia == null) Message = "No database connection ! ";
                if (Message != null) return false;

                try
                {
                    // The query is deferred, so it runs once for the count and again for the loop.
                    // The entities loaded in the loop are tracked, so SubmitChanges writes each
                    // new state.
                    IQueryable<OrderTbl> orderTblExceeded = valdaTia.OrderTbl.Where(orderTbl => orderTbl.IdState == (int)OrderEnum.Loaned && DateTime.Now > orderTbl.Until);
                    if (orderTblExceeded.Count<OrderTbl>() > 0)
                    {
                        foreach (OrderTbl orderTbl in orderTblExceeded) orderTbl.IdState = (int)OrderEnum.Exceeded;
                        valdaTia.SubmitChanges();
                        return true;
                    }
                    
                    return false;
                }
                catch (System.Data.SqlClient.SqlException) { }
                Message = "All Orders cannot be checked if they are exceeded !";
            }
            return false;
        }

        /// <summary>
        /// Sets only IdState of an existing order and leaves the other columns and DT untouched.
        /// The checks accumulate, so a null order with idState 0 gives "Not a valid Order ! Not a
        /// valid State ! ".
        /// </summary>
        public void SetState(int idState, Order order)
        {
            using (DataClassesDataContext valdaTia = new DataClassesDataContext())
            {
                Message = null;
                if (valdaTia == null) Message = "No database connection ! ";
                if (order == null) Message += "Not a valid Order ! ";
                else if (order.Id < 0) Message += "Not a valid ID ! ";
                if (idState < 1) Message += "Not a valid State ! ";
                if (Message != null) return;

                try
                {
                    OrderTbl orderTbl = valdaTia.OrderTbl.Where(m => m.Id == order.Id).SingleOrDefault<OrderTbl>();
                    if (orderTbl != null)
                    {
                        orderTbl.IdState = idState;
                        valdaTia.SubmitChanges();
                        return;
                    }
                }
                catch (System.Data.SqlClient.SqlException) { }
                // This line is reached only with a non-null order, because a null order returns
                // during validation.
                Message = string.Format("Order State with Order ID{0:D3} cannot be updated !", order.Id);
            }
        }
        #endregion
    }
}
