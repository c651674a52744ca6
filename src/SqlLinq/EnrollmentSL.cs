/*
 * Manages enrollment rows, each identified by the pair of event id and customer id, through a
 * fresh LINQ to SQL context per call. SelectAll fills a collection for one customer with joined
 * event, customer and payment details, and can report where a given event landed in it. CheckPK,
 * Insert, Update and Delete work on a single pair, and CheckMember tells how many places an event
 * still has. Each method resets Message to null and collects argument errors into it before
 * touching the table. It sets a failure text when a row is missing or a SqlException is caught.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Data.SqlClient;
using System.Data.Linq.SqlClient;

using ValdaTia.Model;

namespace ValdaTia.SqlLinq  //ValdaTia/SQL/LINQ
{
    public class EnrollmentSL
    {

        // Properties
        private String message;
        public String Message { get { return message; } private set { message = value; } }



        // SELECT - * FROM TABLE JOIN ... WHERE IdCustomer=IdCustomer - OK
        public int SelectAll(int id, int idCustomer, ObservableCollection<Enrollment> enrollmentCollect)
        {
            // -1 is returned on bad input, on failure, and when the requested event is not in the
            // result.
            int rtn = -1;
            using (DataClassesDataContext db = new DataClassesDataContext())
            {
                Message = null;
                if (db == null) Message = "No database connection ! ";
                if (enrollmentCollect == null) Message += "Not a valid Enrollment collection ! ";
                if (Message != null) return rtn;

                enrollmentCollect.Clear();
                try
                {
                    // Inner joins drop an enrollment whose event, customer or payment row is
                    // missing; rows are sorted by event code so the index computed below matches
                    // the collection order.
                    var query = from enrollment in db.EnrollmentTbl
                                join evend in db.EventTbl on enrollment.IdEvent equals evend.Id
                                join customer in db.CustomerTbl on enrollment.IdCustomer equals customer.Id
                                join payment in db.PaymentTbl on enrollment.IdPayment equals payment.Id
                                where enrollment.IdCustomer == idCustomer
                                orderby evend.Code
                                select new
                                {
                                    enrollment.IdEvent, enrollment.IdCustomer, enrollment.IdPayment, enrollment.Paid,
                                    enrollment.CountMember, enrollment.EventPrice, enrollment.TotalPrice, enrollment.DT,
                                    evend.Code, evend.Title, evend.Appointment, evend.Text,
                                    customer.FirstName, customer.LastName, PaymentTitle = payment.Title
                                };

                    int count = 0;
                    foreach (var row in query)
                    {
                        // A null member count becomes 0 both in the item and in Discount, which is
                        // EventPrice times members minus TotalPrice, so 20 times 3 minus 50 gives
                        // 10.
                        int countMember = row.CountMember ?? 0;
                        enrollmentCollect.Add(new Enrollment
                        {
                            IdEvent = row.IdEvent,
                            IdCustomer = row.IdCustomer,
                            IdPayment = row.IdPayment,
                            PaymentTitle = row.PaymentTitle,
                            Paid = row.Paid,
                            CountMember = countMember,
                            EventPrice = row.EventPrice,
                            TotalPrice = row.TotalPrice,
                            Discount = row.EventPrice * countMember - row.TotalPrice,
                            DT = row.DT,
                            EventCode = row.Code,
                            EventTitle = row.Title,
                            EventAppointment = row.Appointment,
                            EventText = row.Text,
                            CustomerName = row.FirstName + " " + row.LastName
                        });
                        // count is the position the row just took in the collection, so for events
                        // 4, 9 and 2 in code order and id 9 the result is 1; passing -1 skips the
                        // search, and if several rows match the last one wins.
                        if (id != -1 && id == row.IdEvent) rtn = count;
                        ++count;
                    }
                    return rtn;
                }
                catch (SqlException) { /* do nothing */ }
                Message = "All Enrollments cannot be selected !";
                return rtn;
            }
        }


        // SELECT - * FROM TABLE WHERE Id=Id - OK
        public void CheckPK(int idEvent, int idCustomer)
        {
            using (DataClassesDataContext db = new DataClassesDataContext())
            {
                Message = null;
                if (db == null) Message = "No database connection ! ";
                if (idEvent < 0) Message += "Not a valid Event ID ! ";
                if (idCustomer < 0) Message += "Not a valid Customer ID ! ";
                if (Message != null) return;

                try
                {
                    var unique = (from enrollment in db.EnrollmentTbl
                                  where enrollment.IdEvent == idEvent
                                  && enrollment.IdCustomer == idCustomer
                                  select enrollment).SingleOrDefault<EnrollmentTbl>();

                    // A null Message means the pair is not yet enrolled.
                    if (unique == null) return;
                }
                catch (SqlException)
                {
                    Message = String.Format("Enrollment with Event ID{0:D3} and Customer ID{1:D3} cannot be checked !", idEvent, idCustomer);
                    return;
                }
                // Reached only when the pair was found; a query failure has its own text above, so
                // callers can tell a taken pair from an unchecked one.
                Message = String.Format("Enrollment with Event ID{0:D3} and Customer ID{1:D3} already exist  !", idEvent, idCustomer);
            }
        }


        // INSERT INTO TABLE VALUES - OK
        public void Insert(Enrollment enrollment)
        {
            using (DataClassesDataContext db = new DataClassesDataContext())
            {
                Message = null;
                if (db == null) Message = "No database connection ! ";
                if (enrollment == null) Message += "Not a valid Enrollment ! ";
                if (Message != null) return;
                try
                {
                    // DT is always copied from the caller here, whereas Update writes it only when
                    // asked.
                    db.EnrollmentTbl.InsertOnSubmit(new EnrollmentTbl()
                    {
                        IdEvent = enrollment.IdEvent,
                        IdCustomer = enrollment.IdCustomer,
                        IdPayment = enrollment.IdPayment,
                        Paid = enrollment.Paid,
                        CountMember = enrollment.CountMember,
                        EventPrice = enrollment.EventPrice,
                        TotalPrice = enrollment.TotalPrice,
                        DT = enrollment.DT
                    });
                    db.SubmitChanges();
                    return;
                }
                catch (SqlException) { /* do nothing */ }
                Message = String.Format("Enrollment with Event ID{0:D3} and Customer ID{1:D3} cannot be inserted !", enrollment.IdEvent, enrollment.IdCustomer);
            }
        }


        // UPDATE TABLE SET VALUES WHERE Id=Id - OK
        public void Update(Enrollment enrollment)
        {
            using (DataClassesDataContext db = new DataClassesDataContext())
            {
                Message = null;
                if (db == null) Message = "No database connection ! ";
                if (enrollment == null) Message += "Not a valid Enrollment ! ";
                // These checks test for null themselves because the null check above only appends
                // text and does not return.
                if (enrollment != null && enrollment.IdEvent < 0) Message += "Not a valid Event ID ! ";
                if (enrollment != null && enrollment.IdCustomer < 0) Message += "Not a valid Customer ID ! ";
                if (Message != null) return;

                try
                {
                    // The pair found here is the same pair written back in the next lines, so
                    // Update changes payment, members, prices and paid state but never moves an
                    // enrollment to another event or customer.
                    var unique = (from m in db.EnrollmentTbl
                                  where m.IdEvent == enrollment.IdEvent
                                  && m.IdCustomer == enrollment.IdCustomer
                                  select m).SingleOrDefault();
                    if (unique != null)
                    {
                        unique.IdEvent = enrollment.IdEvent;
                        unique.IdCustomer = enrollment.IdCustomer;
                        unique.IdPayment = enrollment.IdPayment;
                        unique.Paid = enrollment.Paid;
                        unique.CountMember = enrollment.CountMember;
                        unique.EventPrice = enrollment.EventPrice;
                        unique.TotalPrice = enrollment.TotalPrice;
                        // With UpdateTS false the stored timestamp is kept and the caller's DT is
                        // ignored.
                        if (enrollment.UpdateTS) unique.DT = enrollment.DT; // TS = TimeStamp
                        db.SubmitChanges();
                        return;
                    }
                }
                catch (SqlException) { /* do nothing */ }
                // Also reached when the pair has no row, giving the same text as a database error.
                Message = String.Format("Enrollment with Event ID{0:D3} and Customer ID{1:D3} cannot be updated !", enrollment.IdEvent, enrollment.IdCustomer);
            }
        }


        // DELETE FROM TABLE WHERE Id=Id - OK
        public void Delete(int idEvent, int idCustomer)
        {
            using (DataClassesDataContext db = new DataClassesDataContext())
            {
                Message = null;
                if (db == null) Message = "No database connection ! ";
                if (idEvent < 0) Message += "Not a valid Event ID ! ";
                if (idCustomer < 0) Message += "Not a valid Customer ID ! ";
                if (Message != null) return;

                try
                {
                    var unique = (from m in db.EnrollmentTbl
                                  where m.IdEvent == idEvent
                                  && m.IdCustomer == idCustomer
                                  select m).SingleOrDefault();
                    if (unique != null)
                    {
                        // The row is removed only when SubmitChanges runs; if the database
                        // refuses, the SqlException leads to the text below.
                        db.EnrollmentTbl.DeleteOnSubmit(unique);
                        db.SubmitChanges();
                        return;
                    }
                }
                catch (SqlException) { /* do nothing */ }
                Message = String.Format("Enrollment with Event ID{0:D3} and Customer ID{1:D3} cannot be deleted.\nMaybe the enrollment is just used !", idEvent, idCustomer);
            }
        }


        // Method Members SELECT SUM - OK
        public int CheckMember(int idEvent, int idCustomer)
        {
            using (DataClassesDataContext db = new DataClassesDataContext())
            {
                Message = null;
                if (db == null) Message = "No database connection ! ";
                if (idEvent < 0) Message += "Not a valid Event ID ! ";
                if (idCustomer < 0) Message += "Not a valid Customer ID ! ";
                if (Message != null) return -1;

                try
                {
                    // Members of every other customer in the event are summed, leaving out this
                    // customer's own enrollment, so the result is the room left for this customer
                    // whether or not they are already enrolled; Sum over no rows or only null
                    // counts gives null, which becomes 0.
                    int member = db.EnrollmentTbl
                                        .Where(enrollment => enrollment.IdEvent == idEvent && enrollment.IdCustomer != idCustomer)
                                        .Select(enrollment => enrollment.CountMember)
                                        .Sum() ?? 0;

                    var unique = (from m in db.EventTbl
                                  where m.Id == idEvent
                                  select m).SingleOrDefault();
                    // MaxMember 30 with other enrollments of 12 and 8 gives 10; a negative value
                    // means the others already exceed the maximum, and an unknown event falls
                    // through to -1 with a message, so Message rather than the value marks a
                    // failure.
                    if (unique != null)
                        return unique.MaxMember - member;
                }
                catch (SqlException) { /* do nothing */ }
                Message = String.Format("Check of counted Member with Event ID{0:D3} and Customer ID{1:D3} cannot be performed !", idEvent, idCustomer);
            }
            return -1;
        }



    }
}
