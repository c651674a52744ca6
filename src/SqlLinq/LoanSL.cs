/*
 * For one item, reads every order that contains it by joining positions, orders and customers with
 * LINQ to SQL, and turns each match into a Loan. Failures are not thrown to the caller but
 * reported in Message, which is reset at the start of the call and should be checked after it.
 */
using ValdaTia.Helper;
using ValdaTia.Model;
using System;
using System.Linq;
using System.Collections.ObjectModel;

namespace ValdaTia.SqlLinq
{
    public class LoanSL
    {
        #region[Properties]
        private string message;
        public string Message
        {
            get { return message; }
            private set { message = value; }
        }
        #endregion

        #region[Select]
        /// <summary>
        /// Clears the collection and refills it with the orders that hold the item, ordered by
        /// Onset, each with its customer's name and the title of its state.
        /// </summary>
        public void SelectAll(int idItem, ObservableCollection<Loan> loanCollect)
        {
            using (DataClassesDataContext valdaTia = new DataClassesDataContext())
            {
                Message = null;
                if (valdaTia == null) Message = "No database connection ! ";
                // Each failed check appends its text, so several problems show in one message; an
                // id of 0 passes.
                if (idItem < 0) Message += "Not a valid Item ID ! ";
                if (loanCollect == null) Message += "Not a valid Loan collection ! ";
                if (Message != null) return;

                // The collection is cleared before the query, so after an SQL error it holds only
                // the rows added before the failure.
                loanCollect.Clear();
                try
                {
                    // These are inner joins: a position whose order or customer is missing yields
                    // no Loan. The query runs during the foreach, so an SqlException raised while
                    // reading is caught below too.
                    var loans = from position in valdaTia.PositionTbl
                                join order in valdaTia.OrderTbl on position.IdOrder equals order.Id
                                join customer in valdaTia.CustomerTbl on order.IdCustomer equals customer.Id
                                where position.IdItem == idItem
                                orderby order.Onset
                                select new { order.Id, order.IdState, order.Onset, order.Until, customer.FirstName, customer.LastName };

                    foreach (var loan in loans)
                    {
                        loanCollect.Add(new Loan
                        {
                            IdOrder = loan.Id,
                            CustomerName = loan.FirstName + " " + loan.LastName,
                            State = Auxiliary.OrderStates[loan.IdState - 1],
                            Onset = loan.Onset,
                            Until = loan.Until
                        });
                    }
                    return;
                }
                catch (System.Data.SqlClient.SqlException) { }
                // Reached only after an SqlException, because the successful path returns above.
                Message = "All Loans cannot be selected !";
            }
        }
        #endregion
    }
}
