/*
 * Reads and writes payment methods, each an Id and a Title, in PaymentTbl through a LINQ to SQL
 * data context. Each method opens and disposes its own context, resets Message to null and
 * collects validation texts. On a caught SqlException it sets a formatted error, so apart from a
 * null or -1 result, Message is the only signal that a call failed. SelectAll fills a collection
 * the caller supplies instead of returning a new one.
 */
using ValdaTia.Model;
using System;
using System.Linq;
using System.Data;
using System.Collections.ObjectModel;

namespace ValdaTia.SqlLinq
{
    public class PaymentSL
    {
        #region[Properties]
        private string message;
        /// <summary>
        /// Null after a successful call, or after CheckPK finds the ID free. Each call overwrites
        /// it.
        /// </summary>
        public string Message
        {
            get { return message; }
            private set { message = value; }
        }
        #endregion

        #region[CRUD]
        /// <summary>
        /// Replaces the contents of paymentCollect with all payments ordered by Id. A non-null term
        /// first adds an entry with Id 0 and Title "&lt; term &gt;"; for example, term "All" gives
        /// "&lt; All &gt;". A null term adds no such entry.
        /// </summary>
        public void SelectAll(ObservableCollection<Payment> paymentCollect, String term)
        {
            using (DataClassesDataContext valdaTia = new DataClassesDataContext())
            {
                Message = null;
                if (valdaTia == null) Message = "No database connection ! ";
                if (paymentCollect == null) Message += "Not a valid Payment collection ! ";
                if (Message != null) return;

                // Clearing happens before the query runs. A failed query therefore leaves only any
                // term entry, and rows already added stay if enumeration fails partway.
                paymentCollect.Clear();
                if (term != null)
                {
                    paymentCollect.Add(new Payment
                    {
                        Id = 0,
                        Title = "< " + term + " >"
                    });
                }
                try
                {
                    // The query runs only when the loop below enumerates it, so a database error
                    // is thrown there, inside the try.
                    IQueryable<Payment> payments = 
                        from payment in valdaTia.PaymentTbl
                        orderby payment.Id
                        select new Payment
                        {
                            Id = payment.Id,
                            Title = payment.Title
                        };

                        foreach (Payment payment in payments)
                    {
                        paymentCollect.Add(payment);
                    }

                    return;
                }
                catch (System.Data.SqlClient.SqlException) { }
                Message = "All Payments cannot be selected !";
            }
        }
        /// <summary>
        /// Returns the payment with this ID as a model, or null with Message set. A missing row
        /// also sets the message, so a null result always comes with a message.
        /// </summary>
        public Payment SelectId(int id)
        {
            using (DataClassesDataContext valdaTia = new DataClassesDataContext())
            {
                Message = null;
                if (valdaTia == null) Message = "No database connection ! ";
                if (id < 0) Message += "Not a valid ID ! ";
                if (Message != null) return null;

                try
                {
                    PaymentTbl paymentTbl = valdaTia.PaymentTbl.Where(m => m.Id == id).SingleOrDefault<PaymentTbl>();
                    if (paymentTbl != null) return new Payment
                    {
                        Id = paymentTbl.Id,
                        Title = paymentTbl.Title
                    };
                }
                catch (System.Data.SqlClient.SqlException) { }
                // D3 pads the ID, so id 4 gives "Payment with ID004 cannot be selected !".
                Message = string.Format("Payment with ID{0:D3} cannot be selected !", id);
                return null;
            }
        }

        /// <summary>
        /// Message stays null only when the ID is free; a failed query reports that the ID
        /// cannot be checked.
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
                    if (valdaTia.PaymentTbl.Where(m => m.Id == id).SingleOrDefault<PaymentTbl>() == null) return;
                }
                catch (System.Data.SqlClient.SqlException) { Message = "ID cannot be checked !"; return; }
                Message = "ID already exists !";
            }
        }

        /// <summary>
        /// Returns the highest Id plus one, or 1 when the table is empty; Ids 1 and 3 give 4. On
        /// failure it returns -1 with Message set. Nothing is stored until Insert is called with
        /// the value.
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

                    if (valdaTia.PaymentTbl.Count<PaymentTbl>() > 0) id = valdaTia.PaymentTbl.Max(m => m.Id) + 1;

                    return id;
                }
                catch (System.Data.SqlClient.SqlException) { }
                Message = "A valid ID cannot be generated !";
                return -1;
            }
        }

        /// <summary>
        /// Stores a new row with the caller's Id and Title. A null payment sets a message and skips
        /// the database.
        /// </summary>
        public void Insert(Payment payment)
        {
            using (DataClassesDataContext valdaTia = new DataClassesDataContext())
            {
                Message = null;
                if (valdaTia == null) Message = "No database connection ! ";
                if (payment == null) Message += "Not a valid Payment ! ";
                if (Message != null) return;

                try
                {
                    valdaTia.PaymentTbl.InsertOnSubmit(new PaymentTbl
                    {
                        Id = payment.Id,
                        Title = payment.Title
                    });
                    valdaTia.SubmitChanges();
                    return;
                }
                catch (System.Data.SqlClient.SqlException) { }
                Message = string.Format("Payment with ID{0:D3} cannot be inserted !", payment.Id);
            }
        }

        /// <summary>
        /// Overwrites only the Title of the row with this Id. A missing row and a database error
        /// give the same message.
        /// </summary>
        public void Update(Payment payment)
        {
            using (DataClassesDataContext valdaTia = new DataClassesDataContext())
            {
                Message = null;
                if (valdaTia == null) Message = "No database connection ! ";
                if (payment == null) Message += "Not a valid Payment ! ";
                else if (payment.Id < 0) Message += "Not a valid ID ! ";
                if (Message != null) return;

                try
                {
                    PaymentTbl paymentTbl = valdaTia.PaymentTbl.Where(m => m.Id == payment.Id).SingleOrDefault<PaymentTbl>();
                    if (paymentTbl != null)
                    {
                        paymentTbl.Title = payment.Title;
                        valdaTia.SubmitChanges();
                        return;
                    }
                }
                catch (System.Data.SqlClient.SqlException) { }
                Message = string.Format("Payment with ID{0:D3} cannot be updated !", payment.Id);
            }
        }

        /// <summary>
        /// Removes the payment row with this Id. A missing row and a failed submit both end with
        /// the same message.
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
                    PaymentTbl paymentTbl = valdaTia.PaymentTbl.Where(m => m.Id == id).SingleOrDefault<PaymentTbl>();
                    if (paymentTbl != null)
                    {
                        valdaTia.PaymentTbl.DeleteOnSubmit(paymentTbl);
                        valdaTia.SubmitChanges();
                        return;
                    }
                }
                catch (System.Data.SqlClient.SqlException) { }
                Message = string.Format("Payment with ID{0:D3} cannot be deleted.\nMaybe the payment is just used !", id);
            }
        }
        #endregion
    }
}
