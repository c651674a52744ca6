/*
 * Checks the rules the SL classes keep, each test on its own fresh database: list indexes with and
 * without a placeholder, the messages for duplicate or blocked writes, key numbering, hiding
 * events a customer is enrolled in, counting free places, moving overdue loans, and keeping time
 * stamps.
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
    /// The rules the data jobs rest on, each on its own fresh database.
    /// </summary>
    public class DataRuleTests : TestDatabase
    {
        [Fact]
        public void SelectAll_IndexCountsTheTermPlaceholder()
        {
            var sl = new CategorySL();
            sl.Insert(new Category { Code = "AAA", Title = "A", Text = "A" });
            sl.Insert(new Category { Code = "BBB", Title = "B", Text = "B" });
            var list = new ObservableCollection<Category>();

            // The "all" term adds a "< all >" row with an empty code at the top, pushing BBB from
            // index 1 to 2.
            Assert.Equal(2, sl.SelectAll("BBB", list, "all"));
            Assert.Equal(new[] { "< all >", "A", "B" }, list.Select(c => c.Title));
            Assert.Equal(string.Empty, list[0].Code);
            // An empty or unknown code gives -1.
            Assert.Equal(-1, sl.SelectAll("", list, null));
            Assert.Equal(-1, sl.SelectAll("ZZZ", list, null));
        }

        [Fact]
        public void DuplicateKeyAndDeleteWhileUsed_GiveTheMessages()
        {
            var categorySL = new CategorySL();
            categorySL.Insert(new Category { Code = "BKE", Title = "Bikes", Text = "Bikes" });
            categorySL.Insert(new Category { Code = "BKE", Title = "Other", Text = "Other" });
            Assert.Equal("Category with Code BKE cannot be inserted !", categorySL.Message);
            // CheckPK sets a message when the code is already taken.
            categorySL.CheckPK("BKE");
            Assert.Equal("Code already exists !", categorySL.Message);

            AddStatusAndPayment();
            AddCustomer(1, "Ann", "Smith");
            var statusSL = new StatusSL();
            statusSL.Delete(1);
            // Customer 1 uses status 1, so the delete fails with this message and the row stays;
            // ids appear padded to three digits.
            Assert.Equal("Status with ID001 cannot be deleted.\nMaybe the status is just used !", statusSL.Message);
            Assert.NotNull(statusSL.SelectId(1));

            var customerSL = new CustomerSL();
            customerSL.Delete(7);
            // No customer 7 exists, yet the same kind of message appears.
            Assert.Equal("Customer with ID007 cannot be deleted.\nMaybe the customer is just used !", customerSL.Message);
        }

        [Fact]
        public void NewPK_IsOneOnEmptyTablesElseTheHighestPlusOne()
        {
            var eventSL = new EventSL();
            Assert.Equal(1, eventSL.NewPK());
            AddEvent(1, "A", 1, 1f);
            AddEvent(4, "B", 1, 1f);
            // The highest Id plus one: with ids 1 and 4 the next is 5, and the gap is not filled.
            Assert.Equal(5, eventSL.NewPK());
            Assert.Null(eventSL.Message);

            AddStatusAndPayment();
            Assert.Equal(1, new CustomerSL().NewPK());
            // AddStatusAndPayment adds payment 1 but no customer, so 2 and 1.
            Assert.Equal(2, new PaymentSL().NewPK());
        }

        [Fact]
        public void EventSelectAll_HidesTheEventsTheCustomerIsEnrolledIn()
        {
            AddStatusAndPayment();
            AddCustomer(1, "Ann", "Smith");
            AddCustomer(2, "Bob", "Jones");
            AddEvent(1, "YOGA", 10, 25f);
            AddEvent(2, "HIKE", 10, 40f);
            AddEvent(3, "SWIM", 10, 15f);
            AddEnrollment(2, 1, 1, 40f, 40f, new DateTime(2026, 2, 1));
            var sl = new EventSL();
            var list = new ObservableCollection<Event>();

            // Customer 1 is enrolled in event 2, so it is hidden, the list holds 1 and 3, and
            // looking up event 2 gives -1.
            Assert.Equal(-1, sl.SelectAll(2, list, 1));
            Assert.Equal(new[] { 1, 3 }, list.Select(e => e.Id));
            // Customer 2 has no enrollment, so all three events show and event 2 is at index 1.
            Assert.Equal(1, sl.SelectAll(2, list, 2));
            Assert.Equal(3, list.Count);
        }

        [Fact]
        public void CheckMember_LeavesOutTheCustomersOwnPlaces()
        {
            AddStatusAndPayment();
            AddCustomer(1, "Ann", "Smith");
            AddCustomer(2, "Bob", "Jones");
            AddEvent(1, "YOGA", 10, 25f);
            AddEnrollment(1, 1, 3, 25f, 75f, new DateTime(2026, 2, 1));
            AddEnrollment(1, 2, 4, 25f, 100f, new DateTime(2026, 2, 1));
            var sl = new EnrollmentSL();

            // Event 1 has 10 places: for Ann the count leaves out her 3, so 10 - 4 = 6; for Bob it
            // leaves out his 4, so 10 - 3 = 7.
            Assert.Equal(6, sl.CheckMember(1, 1));
            Assert.Equal(7, sl.CheckMember(1, 2));
            Assert.Null(sl.Message);
            // An unknown event gives -1 and sets Message.
            Assert.Equal(-1, sl.CheckMember(9, 1));
            Assert.NotNull(sl.Message);
        }

        [Fact]
        public void Orders_CheckExceededMovesOnlyOverdueLoansAndSetStateRejectsStatesBelowOne()
        {
            AddStatusAndPayment();
            AddCustomer(1, "Ann", "Smith");
            var sl = new OrderSL();
            DateTime past = DateTime.Today.AddDays(-2), future = DateTime.Today.AddDays(2);
            sl.Insert(new Order { Id = 1, IdCustomer = 1, IdPayment = 1, IdState = 2, Onset = past.AddDays(-3), Until = past, DT = past });
            sl.Insert(new Order { Id = 2, IdCustomer = 1, IdPayment = 1, IdState = 2, Onset = past, Until = future, DT = past });
            sl.Insert(new Order { Id = 3, IdCustomer = 1, IdPayment = 1, IdState = 1, Onset = past.AddDays(-3), Until = past, DT = past });

            // Only order 1 is loaned (state 2) and past its Until, so it moves to 3. Order 2 is
            // still running, and order 3 is only reserved (state 1).
            Assert.True(sl.CheckExceeded());
            Assert.Equal(new[] { 3, 2, 1 }, new[] { 1, 2, 3 }.Select(id => sl.SelectId(id).IdState));
            // Nothing is left to move, so the second run returns false.
            Assert.False(sl.CheckExceeded());
            Assert.Null(sl.Message);

            sl.SetState(4, new Order { Id = 1 });
            Assert.Equal(4, sl.SelectId(1).IdState);
            // State 0 is rejected with a message, and the stored state stays 4.
            sl.SetState(0, new Order { Id = 1 });
            Assert.Equal("Not a valid State ! ", sl.Message);
            Assert.Equal(4, sl.SelectId(1).IdState);
        }

        [Fact]
        public void CustomerUpdate_KeepsTheStoredTimeStampUnlessUpdateTS()
        {
            AddStatusAndPayment();
            Customer ann = AddCustomer(1, "Ann", "Smith");
            var sl = new CustomerSL();

            ann.City = "Village";
            ann.DT = new DateTime(2026, 7, 7);
            // Without UpdateTS the new DT is ignored, while City is written.
            sl.Update(ann);
            Customer stored = sl.SelectId(1);
            Assert.Equal("Village", stored.City);
            Assert.Equal(new DateTime(2026, 1, 5, 10, 0, 0), stored.DT);

            // With UpdateTS set, the given DT is stored too.
            ann.UpdateTS = true;
            sl.Update(ann);
            Assert.Equal(new DateTime(2026, 7, 7), sl.SelectId(1).DT);
        }
    }
}
