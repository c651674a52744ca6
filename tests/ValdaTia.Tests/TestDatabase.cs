/*
 * Base class for database tests. Its constructor rebuilds every table from the schema script in
 * the test output folder, and static helpers seed rows, mostly through the SL classes. The
 * assembly attribute turns off parallel runs, so tests sharing one database never interleave.
 * AddStatusAndPayment must run before AddCustomer or AddEnrollment, because those rows use status
 * 1 and payment 1.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ValdaTia.Model;
using ValdaTia.SqlLinq;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ValdaTia.Tests
{
    /// <summary>
    /// xunit makes a new instance for every test, so every test starts on a fresh stand-in
    /// database made from src/Database/ValdaTia.sql.
    /// </summary>
    public abstract class TestDatabase
    {
        protected TestDatabase()
        {
            // The script is read from Database/ValdaTia.sql under the output directory. If the
            // file is missing, the read throws before any table is touched.
            string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Database", "ValdaTia.sql"));
            // Table names are taken from each "CREATE TABLE [Name]" in script order. A table
            // written without brackets or with non-word characters would not be matched, so it
            // would not be dropped.
            string[] tables = Regex.Matches(schema, @"CREATE TABLE \[(\w+)\]").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
            using (var dc = new DataClassesDataContext())
            {
                // Reverse order drops a table created later, which may refer to an earlier one,
                // before that earlier table. IF EXISTS lets this run against an empty database.
                foreach (string table in tables.Reverse())
                    dc.ExecuteCommand("DROP TABLE IF EXISTS [" + table + "]");
                // The whole script goes through as a single command.
                dc.ExecuteCommand(schema);
            }
        }

        protected static void AddStatusAndPayment()
        {
            // Customers made by AddCustomer use IdStatus 1, and enrollments made by AddEnrollment
            // use IdPayment 1.
            new StatusSL().Insert(new Status { Id = 1, Title = "Regular" });
            new PaymentSL().Insert(new Payment { Id = 1, Title = "Cash" });
        }

        /// <summary>
        /// Items 1 and 2 of category BKE. No SL class writes items, so they go in through the data
        /// context.
        /// </summary>
        protected static void AddTwoItems()
        {
            new CategorySL().Insert(new Category { Code = "BKE", Title = "Bikes", Text = "Bikes" });
            using (var dc = new DataClassesDataContext())
            {
                dc.ItemTbl.InsertOnSubmit(new ItemTbl { Id = 1, CodeCategory = "BKE" });
                dc.ItemTbl.InsertOnSubmit(new ItemTbl { Id = 2, CodeCategory = "BKE" });
                // One SubmitChanges writes both item rows together.
                dc.SubmitChanges();
            }
        }

        protected static Customer AddCustomer(int id, string firstName, string lastName)
        {
            var customer = new Customer
            {
                Id = id, IdStatus = 1, IdentNumber = "ID" + id, FirstName = firstName, LastName = lastName, Age = 30,
                Street = "Main Street", HouseNumber = "1", ZipCode = "1000", City = "Town", Country = "Land",
                Email = "mail@example.org", Phone = "123", DT = new DateTime(2026, 1, 5, 10, 0, 0)
            };
            var sl = new CustomerSL();
            sl.Insert(customer);
            // The result of Insert is read from Message. A non-null value becomes an exception, so
            // a failed seed stops the test right there and does not surface later as a confusing
            // assert.
            if (sl.Message != null) throw new InvalidOperationException(sl.Message);
            return customer;
        }

        protected static Event AddEvent(int id, string code, int maxMember, float price)
        {
            var evend = new Event
            {
                Id = id, Code = code, Title = "Event " + code, Text = "About " + code, MaxMember = maxMember, Price = price,
                Appointment = new DateTime(2026, 6, 1, 9, 30, 0), DT = new DateTime(2026, 1, 5)
            };
            var sl = new EventSL();
            sl.Insert(evend);
            if (sl.Message != null) throw new InvalidOperationException(sl.Message);
            return evend;
        }

        protected static void AddEnrollment(int idEvent, int idCustomer, int countMember, float eventPrice, float totalPrice, DateTime dt)
        {
            var sl = new EnrollmentSL();
            // Each enrollment is marked paid with payment 1, so AddStatusAndPayment must have run
            // first.
            sl.Insert(new Enrollment
            {
                IdEvent = idEvent, IdCustomer = idCustomer, IdPayment = 1, Paid = true, CountMember = countMember,
                EventPrice = eventPrice, TotalPrice = totalPrice, DT = dt
            });
            if (sl.Message != null) throw new InvalidOperationException(sl.Message);
        }
    }
}
