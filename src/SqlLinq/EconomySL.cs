/*
 * Builds one list of takings for a day range from two sources, orders and enrollments, each joined
 * to its customer and payment rows and turned into Economy items. It then merges them by timestamp
 * into the caller's collection while adding up three totals. Orders take their discount from a
 * temporary Order passed through Auxiliary.CalculateOrder, while enrollments compute it from price
 * times members minus the total. Message is null after success and holds an error text otherwise.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Data.SqlClient;
using System.Data.Linq.SqlClient;

using ValdaTia.Helper;
using ValdaTia.Model;

namespace ValdaTia.SqlLinq  //ValdaTia/SQL/LINQ
{
    /// <summary>
    /// Reads the takings: orders and enrollments of a period as Economy rows with their sums.
    /// </summary>
    public class EconomySL
    {

        // Properties
        private String message;
        public String Message { get { return message; } private set { message = value; } }


        // SELECT - orders and enrollments FROM onset's day THROUGH until's day - OK
        // idType 0 takes both, 1 only orders, 2 only enrollments.
        public EconomySum SelectAll(DateTime onset, DateTime until, int idType, ObservableCollection<Economy> economyCollect)
        {
            // Created before any check so that every return path, the early one included, hands
            // back an object.
            EconomySum economySum = new EconomySum();
            using (DataClassesDataContext db = new DataClassesDataContext())
            {
                Message = null;
                if (db == null) Message = "No database connection ! ";
                if (economyCollect == null) Message += "Not a valid Economy collection ! ";
                if (Message != null) return economySum;

                economyCollect.Clear();
                // The window is half-open, from midnight of onset's day up to but not including
                // midnight after until's day, so onset at 15:00 and until at 09:00 still cover
                // both whole days and everything between.
                DateTime first = onset.Date;
                DateTime next = until.Date.AddDays(1);
                try
                {
                    List<Economy> economies = new List<Economy>();
                    // An idType other than 0, 1 or 2 runs neither query, leaving the collection
                    // empty and the sums as constructed.
                    if (idType == 0 || idType == 1)
                    {
                        // These are inner joins, so an order whose customer or payment row is
                        // missing is left out.
                        var orders = from order in db.OrderTbl
                                     join customer in db.CustomerTbl on order.IdCustomer equals customer.Id
                                     join payment in db.PaymentTbl on order.IdPayment equals payment.Id
                                     where order.DT >= first && order.DT < next
                                     select new
                                     {
                                         order.Id, order.IdCustomer, order.Paid, order.ItemPrice, order.TotalPrice,
                                         order.Onset, order.Until, order.DT,
                                         customer.FirstName, customer.LastName, PaymentTitle = payment.Title
                                     };
                        foreach (var row in orders)
                        {
                            // Only the prices and the period are copied into a temporary Order; it
                            // is passed to Auxiliary.CalculateOrder and its Discount is read back,
                            // and the order itself is not kept.
                            Order order = new Order { ItemPrice = row.ItemPrice, TotalPrice = row.TotalPrice, Onset = row.Onset, Until = row.Until };
                            Auxiliary.CalculateOrder(order, false);
                            // Order 12 of customer 5 gets a Number of the form yy-MM-012-005, with
                            // year and month taken from DT.
                            economies.Add(new Economy
                            {
                                Type = Auxiliary.EconomyTypes[0],
                                CustomerName = row.FirstName + " " + row.LastName,
                                Code = String.Format("{0:D3}", row.Id),
                                Number = String.Format("{0:yy-MM}-{1:D3}-{2:D3}", row.DT, row.Id, row.IdCustomer),
                                PaymentTitle = row.PaymentTitle,
                                Paid = row.Paid,
                                TotalPrice = row.TotalPrice,
                                Discount = order.Discount,
                                DT = row.DT
                            });
                        }
                    }
                    if (idType == 0 || idType == 2)
                    {
                        var enrollments = from enrollment in db.EnrollmentTbl
                                          join evend in db.EventTbl on enrollment.IdEvent equals evend.Id
                                          join customer in db.CustomerTbl on enrollment.IdCustomer equals customer.Id
                                          join payment in db.PaymentTbl on enrollment.IdPayment equals payment.Id
                                          where enrollment.DT >= first && enrollment.DT < next
                                          select new
                                          {
                                              enrollment.IdEvent, enrollment.IdCustomer, enrollment.Paid, enrollment.CountMember,
                                              enrollment.EventPrice, enrollment.TotalPrice, enrollment.DT,
                                              evend.Code, customer.FirstName, customer.LastName, PaymentTitle = payment.Title
                                          };
                        foreach (var row in enrollments)
                        {
                            // Discount is list price times members minus what was charged, a null
                            // member count counting as 0: price 20, 3 members and total 50 give
                            // 10.
                            economies.Add(new Economy
                            {
                                Type = Auxiliary.EconomyTypes[1],
                                CustomerName = row.FirstName + " " + row.LastName,
                                Code = row.Code,
                                Number = new Enrollment { DT = row.DT, IdEvent = row.IdEvent, IdCustomer = row.IdCustomer }.RegistrationNumber,
                                PaymentTitle = row.PaymentTitle,
                                Paid = row.Paid,
                                TotalPrice = row.TotalPrice,
                                Discount = row.EventPrice * (row.CountMember ?? 0) - row.TotalPrice,
                                DT = row.DT
                            });
                        }
                    }

                    // Sorting by DT interleaves both sources; this loop touches no database, so a
                    // SqlException can only come from the two queries and leaves the collection
                    // empty.
                    foreach (Economy economy in economies.OrderBy(e => e.DT))
                    {
                        economyCollect.Add(economy);
                        economySum.SumTotalPrice += economy.TotalPrice;
                        economySum.SumDiscount += economy.Discount;
                        // SumPrice adds the discount back, so the enrollment above with total 50
                        // and discount 10 contributes 60.
                        economySum.SumPrice += economy.TotalPrice + economy.Discount;
                    }
                    return economySum;
                }
                catch (SqlException) { /* do nothing */ }
                // Reached only after a caught SqlException; the returned EconomySum then still
                // holds its initial values.
                Message = "All Economies cannot be selected !";
            }
            return economySum;
        }




    }
}
