/*
 * Runs each data job the way the screens do, against the database that TestDatabase sets up, with
 * its helpers adding statuses, payments, customers, events, enrollments and items. Each test
 * writes through one SL class and reads the result back. SelectAll calls return the index of a
 * given key in the filled list, and the tests check both that index and the order of the list. A
 * null Message after a call stands for success.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using ValdaTia.Model;
using ValdaTia.SqlLinq;
using Xunit;

namespace ValdaTia.Tests
{
    /// <summary>
    /// One test a job: each goes through the SL classes as the screens call them.
    /// </summary>
    public class DataJobTests : TestDatabase
    {
        [Fact]
        public void Stores_InsertListUpdateDelete()
        {
            var sl = new StoreSL();
            sl.Insert(new Store { Code = "NRT", Title = "North", Text = "North shop" });
            sl.Insert(new Store { Code = "STH", Title = "South", Text = "South shop" });
            Assert.Null(sl.Message);
            sl.Update(new Store { Code = "STH", Title = "South 2", Text = "Moved" });
            Assert.Equal("South 2", sl.SelectId("STH").Title);

            sl.Delete("NRT");
            var list = new ObservableCollection<Store>();
            // With NRT deleted, STH is the only store, so its index is 0.
            Assert.Equal(0, sl.SelectAll("STH", list, null));
            Assert.Equal("STH", list.Single().Code);
            // With the "All" placeholder in front, SelectAll returns 1, which still points at STH.
            Assert.Equal("STH", list[sl.SelectAll("STH", list, "All")].Code);
        }

        [Fact]
        public void Customers_InsertListSelectDelete()
        {
            AddStatusAndPayment();
            AddCustomer(1, "Ann", "Smith");
            AddCustomer(2, "Bob", "Jones");
            var sl = new CustomerSL();

            var list = new ObservableCollection<Customer>();
            // Customers come ordered Ann, Bob, so id 2 sits at index 1; StatusTitle is read from
            // the status that AddStatusAndPayment adds.
            Assert.Equal(1, sl.SelectAll(2, list));
            Assert.Equal(new[] { "Ann", "Bob" }, list.Select(c => c.FirstName));
            Assert.Equal("Regular", list[0].StatusTitle);

            Customer bob = sl.SelectId(2);
            Assert.Equal("Jones", bob.LastName);
            Assert.Equal(new DateTime(2026, 1, 5, 10, 0, 0), bob.DT);

            sl.Delete(1);
            Assert.Null(sl.Message);
            Assert.Null(sl.SelectId(1));
        }

        [Fact]
        public void Events_InsertListUpdateDelete()
        {
            AddEvent(1, "YOGA", 10, 25f);
            AddEvent(2, "HIKE", 5, 40.5f);
            var sl = new EventSL();

            var list = new ObservableCollection<Event>();
            // The third argument -1 hides no event, so both events are listed and event 2 sits at
            // index 1.
            Assert.Equal(1, sl.SelectAll(2, list, -1));
            Assert.Equal(2, list.Count);

            Event hike = sl.SelectId(2);
            Assert.Equal(40.5f, hike.Price);
            Assert.Equal(new DateTime(2026, 6, 1, 9, 30, 0), hike.Appointment);
            hike.MaxMember = 8;
            // Update writes the whole event back, and only MaxMember changed.
            sl.Update(hike);
            Assert.Equal(8, sl.SelectId(2).MaxMember);

            sl.Delete(1);
            Assert.Null(sl.Message);
            Assert.Null(sl.SelectId(1));
        }

        [Fact]
        public void Enrollments_InsertListUpdateDelete()
        {
            AddStatusAndPayment();
            AddCustomer(1, "Ann", "Smith");
            AddEvent(1, "YOGA", 10, 25f);
            AddEvent(2, "HIKE", 5, 40f);
            // Arguments, as the assertions bear out: event, customer, member count, item price,
            // total price, time. Two members at 25 with a total of 45 give a Discount of 5.
            AddEnrollment(1, 1, 2, 25f, 45f, new DateTime(2026, 2, 1));
            AddEnrollment(2, 1, 1, 40f, 40f, new DateTime(2026, 2, 2));
            var sl = new EnrollmentSL();

            var list = new ObservableCollection<Enrollment>();
            // Ordered by event code: HIKE before YOGA.
            Assert.Equal(1, sl.SelectAll(1, 1, list));
            Enrollment yoga = list[1];
            Assert.Equal("HIKE", list[0].EventCode);
            Assert.Equal("Ann Smith", yoga.CustomerName);
            Assert.Equal("Cash", yoga.PaymentTitle);
            Assert.Equal(2, yoga.CountMember);
            Assert.Equal(5f, yoga.Discount);

            yoga.CountMember = 3;
            yoga.TotalPrice = 75f;
            sl.Update(yoga);
            Assert.Null(sl.Message);
            // Deletes by event and customer, so only the HIKE enrollment goes and the updated YOGA
            // enrollment stays.
            sl.Delete(2, 1);
            sl.SelectAll(-1, 1, list);
            Assert.Equal(75f, list.Single().TotalPrice);
        }

        [Fact]
        public void Economy_ListsOrdersAndEnrollmentsOfThePeriodWithSums()
        {
            AddStatusAndPayment();
            AddCustomer(1, "Ann", "Smith");
            AddEvent(7, "YOGA", 10, 25f);
            AddEnrollment(7, 1, 2, 25f, 45f, new DateTime(2026, 3, 10, 15, 0, 0));
            var orderSL = new OrderSL();
            orderSL.Insert(new Order
            {
                Id = 4, IdCustomer = 1, IdPayment = 1, IdState = 1, ItemPrice = 10f, TotalPrice = 25f,
                Onset = new DateTime(2026, 3, 1), Until = new DateTime(2026, 3, 4), DT = new DateTime(2026, 3, 2)
            });
            orderSL.Insert(new Order
            {
                Id = 5, IdCustomer = 1, IdPayment = 1, IdState = 1, ItemPrice = 10f, TotalPrice = 10f,
                Onset = new DateTime(2026, 4, 1), Until = new DateTime(2026, 4, 2), DT = new DateTime(2026, 4, 1)
            });
            var sl = new EconomySL();
            var list = new ObservableCollection<Economy>();

            // The period starts in the evening of order 4's day, after its midnight time, and ends
            // in the morning of the enrollment's day, before its afternoon time. Both rows are
            // still expected, so the period is compared by day. Order 5 falls in the next month
            // and stays out, and type 0 lists both kinds.
            EconomySum sum = sl.SelectAll(new DateTime(2026, 3, 2, 18, 0, 0), new DateTime(2026, 3, 10, 8, 0, 0), 0, list);

            Assert.Null(sl.Message);
            Assert.Equal(2, list.Count);
            Assert.Equal(new[] { "Order", "Event" }, list.Select(e => e.Type));
            Assert.Equal("004", list[0].Code);
            Assert.Equal("26-03-004-001", list[0].Number);
            // Discount is full price minus total: order 4 spans three days from Onset to Until at
            // ItemPrice 10, giving 30 against a total of 25.
            Assert.Equal(5f, list[0].Discount);
            Assert.Equal("YOGA", list[1].Code);
            Assert.Equal("26-03-007-001", list[1].Number);
            Assert.Equal("Ann Smith", list[1].CustomerName);
            // Two members at 25 give 50 against a total of 45, so again 5.
            Assert.Equal(5f, list[1].Discount);
            // Sums over both rows: totals 25 + 45 = 70, discounts 5 + 5 = 10, prices 30 + 50 = 80.
            Assert.Equal(70f, sum.SumTotalPrice);
            Assert.Equal(10f, sum.SumDiscount);
            Assert.Equal(80f, sum.SumPrice);

            // Type 2 keeps only the event row, although the wider period now also takes in order
            // 5.
            sl.SelectAll(new DateTime(2026, 3, 1), new DateTime(2026, 4, 30), 2, list);
            Assert.Equal("Event", list.Single().Type);
        }

        [Fact]
        public void PaymentsStatusesDiscounts_InsertListUpdateDelete()
        {
            var paymentSL = new PaymentSL();
            // NewPK on the empty payment table gives 1, which the Update and Delete below rely on.
            paymentSL.Insert(new Payment { Id = paymentSL.NewPK(), Title = "Cash" });
            paymentSL.Update(new Payment { Id = 1, Title = "Card" });
            var payments = new ObservableCollection<Payment>();
            paymentSL.SelectAll(payments, null);
            Assert.Equal("Card", payments.Single().Title);
            paymentSL.Delete(1);
            Assert.Null(paymentSL.SelectId(1));

            var statusSL = new StatusSL();
            statusSL.Insert(new Status { Id = 1, Title = "Regular" });
            statusSL.Update(new Status { Id = 1, Title = "Gold" });
            Assert.Equal("Gold", statusSL.SelectId(1).Title);
            statusSL.Delete(1);
            Assert.Null(statusSL.SelectId(1));

            var discountSL = new DiscountSL();
            discountSL.Insert(new Discount { Id = 1, Title = "Week", Offer = 10f, Limit = 30f, Step = 7 });
            discountSL.Update(new Discount { Id = 1, Title = "Week", Offer = 5f, Limit = 20f, Step = 2 });
            var discounts = new ObservableCollection<Discount>();
            discountSL.SelectAll(discounts, null);
            Discount week = discounts.Single();
            // All three discount fields are checked, to show that Update writes each of them.
            Assert.Equal(new object[] { 5f, 20f, 2 }, new object[] { week.Offer, week.Limit, week.Step });
            discountSL.Delete(1);
            Assert.Null(discountSL.SelectId(1));
        }

        [Fact]
        public void Company_InsertSelectUpdate()
        {
            var sl = new CompanySL();
            var company = new CompanyTbl
            {
                Id = 1, Name = "Shop", Slogan = "Best", Street = "Road", HouseNumber = "2", ZipCode = "2000", City = "City",
                Phone = "1", Fax = "2", Email = "a@b.c", Web = "w", TradeId = "T1", LangCode = "de", Currency = "CHF", Vat = 8.1f, IdTheme = 2
            };
            // Every string field is filled, as the company window's checks would require.
            sl.Insert(company);
            Assert.Null(sl.Message);

            CompanyTbl stored = sl.SelectId(1);
            Assert.Equal("de", stored.LangCode);
            stored.Currency = "EUR";
            stored.Vat = 19f;
            sl.Update(stored);
            Assert.Null(sl.Message);
            CompanyTbl updated = sl.SelectId(1);
            Assert.Equal("EUR", updated.Currency);
            Assert.Equal(19f, updated.Vat);
        }

        [Fact]
        public void OrdersWithPositions_InsertSelectUpdateDelete()
        {
            AddStatusAndPayment();
            AddCustomer(1, "Ann", "Smith");
            AddTwoItems();
            var orderSL = new OrderSL();
            var order = new Order
            {
                Id = orderSL.NewPK(), IdCustomer = 1, IdPayment = 1, IdState = 1, ItemPrice = 12f, TotalPrice = 24f,
                Onset = new DateTime(2026, 5, 1), Until = new DateTime(2026, 5, 3), DT = new DateTime(2026, 4, 30)
            };
            orderSL.Insert(order);
            var positionSL = new PositionSL();
            // Each item becomes one position of the order; only the item ids are needed.
            positionSL.InsertCollect(order.Id, new ObservableCollection<Item> { new Item { Id = 1 }, new Item { Id = 2 } });
            Assert.Null(positionSL.Message);

            Order stored = orderSL.SelectId(1);
            Assert.Equal("Cash", stored.PaymentTitle);
            Assert.Equal(24f, stored.TotalPrice);
            stored.Paid = true;
            orderSL.Update(stored);
            Assert.True(orderSL.SelectId(1).Paid);

            // Positions go first: they carry the order's Id, and with foreign keys checked the
            // order couldn't be deleted while they point to it.
            positionSL.DeleteCollect(1);
            orderSL.Delete(1);
            Assert.Null(orderSL.Message);
            Assert.Null(orderSL.SelectId(1));
        }

        [Fact]
        public void Loans_ListTheOrdersHoldingAnItemByOnset()
        {
            AddStatusAndPayment();
            AddCustomer(1, "Ann", "Smith");
            AddCustomer(2, "Bob", "Jones");
            AddTwoItems();
            var orderSL = new OrderSL();
            var positionSL = new PositionSL();
            orderSL.Insert(new Order { Id = 1, IdCustomer = 1, IdPayment = 1, IdState = 2, Onset = new DateTime(2026, 5, 10), Until = new DateTime(2026, 5, 12), DT = new DateTime(2026, 5, 1) });
            orderSL.Insert(new Order { Id = 2, IdCustomer = 2, IdPayment = 1, IdState = 1, Onset = new DateTime(2026, 5, 2), Until = new DateTime(2026, 5, 4), DT = new DateTime(2026, 5, 1) });
            positionSL.InsertCollect(1, new ObservableCollection<Item> { new Item { Id = 1 } });
            positionSL.InsertCollect(2, new ObservableCollection<Item> { new Item { Id = 1 }, new Item { Id = 2 } });
            var sl = new LoanSL();
            var loans = new ObservableCollection<Loan>();

            // Both orders hold item 1; the list comes ordered by Onset, so Bob's order 2, which
            // starts earlier, comes before Ann's order 1.
            sl.SelectAll(1, loans);

            Assert.Null(sl.Message);
            Assert.Equal(new[] { 2, 1 }, loans.Select(l => l.IdOrder));
            Assert.Equal("Bob Jones", loans[0].CustomerName);
            // State 1 reads as "Reserved" and state 2 as "Loaned".
            Assert.Equal("Reserved", loans[0].State);
            Assert.Equal("Loaned", loans[1].State);
        }
    }
}
