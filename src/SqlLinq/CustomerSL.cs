/*
 * Maps customers between the database tables and the Customer model through a LINQ to SQL data
 * context, opening a fresh context for each call. Reads join each customer row with its status row
 * to fill StatusTitle, and writes copy the model's fields back onto table rows and submit them.
 * Each public method first clears Message and then leaves it null on success, or sets an English
 * error text after a failed check or a caught SqlException. Callers therefore read Message right
 * after each call. NewPK and CheckPK let a caller pick or verify an Id before Insert, which uses
 * the Id as given.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

using ValdaTia.Model;

namespace ValdaTia.SqlLinq
{
    /// <summary>
    /// Basisklasse für das SQL-Mapping der Kunden
    /// </summary>
    public class CustomerSL
    {
        /// <summary>
        /// Outcome of the last call: null after success, otherwise one or more error texts joined
        /// together. Every method overwrites it at its start, so it must be read before the next
        /// call.
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        /// Kunde als IQueryable auswählen
        /// </summary>
        /// <param name="id">ID des Start-Kunden</param>
        /// <param name="customerCollect">Rückgabe der Kunden-Liste</param>
        /// <returns>Index des Startkunden, sonst -1</returns>
        public int SelectAll(int id, ObservableCollection<Customer> customerCollect)
        {
            using (DataClassesDataContext dc = new DataClassesDataContext())
            {
                // Index in customerCollect of the customer whose Id equals id. It stays -1 when id
                // is -1 or when no row matches.
                int found = -1;

                Message = null;

                if (dc == null)
                    Message = "No database connection ! ";

                // Message is null here unless the first check failed. Appending to null gives just
                // the new text, so either error alone, or both together, ends up in Message.
                if (customerCollect == null)
                    Message += "Not a valid Customer collection ! ";

                if (Message != null)
                    return found;

                // Customer-Collection löschen
                customerCollect.Clear();

                // zu übertragende Customer aus SQL selektieren
                try
                {
                    // This is an inner join on IdStatus, so a customer without a matching
                    // StatusTbl row is left out of the list and its index cannot be found.
                    // Ordering by Id fixes the list order that the returned index refers to.
                    IQueryable<Customer> queryC = from customer in dc.CustomerTbl
                                                  join status in dc.StatusTbl on customer.IdStatus equals status.Id
                                                  orderby customer.Id
                                                  select new Customer
                                                  {
                                                      Id = customer.Id,
                                                      IdStatus = customer.IdStatus,
                                                      StatusTitle = status.Title,
                                                      IdentNumber = customer.IdentNumber,
                                                      FirstName = customer.FirstName,
                                                      LastName = customer.LastName,
                                                      Age = customer.Age,
                                                      Street = customer.Street,
                                                      HouseNumber = customer.HouseNumber,
                                                      ZipCode = customer.ZipCode,
                                                      City = customer.City,
                                                      Country = customer.Country,
                                                      Email = customer.Email,
                                                      Phone = customer.Phone,
                                                      DT = customer.DT
                                                  };

                    // Basisdaten für Rückgabe bereitstellen
                    int ix = 0;

                    // The query runs against the database only when it is enumerated here, so a
                    // SqlException is raised inside this loop. Customers added before it stay in
                    // the already cleared collection.
                    foreach (Customer customer in queryC)
                    {
                        customerCollect.Add(customer);

                        // Example: rows with Ids 3, 5 and 8 and id 5 give found = 1, the position
                        // of that customer in customerCollect. An id of -1 skips the search and
                        // only loads the list.
                        if (id != -1 && id == customer.Id)
                            found = ix;

                        ix++;
                    }

                    return found;
                }
                catch (System.Data.SqlClient.SqlException)
                { }

                // SQL-Exception in QueryC
                Message = "All Customers cannot be selected !";
            }

            // Reached only after a caught SqlException, when Message is already set.
            return -1;
        }

        /// <summary>
        /// Auswahl des Kunden über dessen ID
        /// </summary>
        /// <param name="id">ID des Start-Kunden</param>
        /// <returns>Ausgewählter Customer, sonst null</returns>
        public Customer SelectId(int id)
        {
            using (DataClassesDataContext dc = new DataClassesDataContext())
            {
                Message = null;

                if (dc == null)
                    Message = "No database connection ! ";

                // Negative ids are rejected before any query runs; 0 and above are looked up.
                if (id < 0)
                    Message += "Not a valid ID ! ";

                // Error-Message vorhanden
                if (Message != null)
                    return null;

                try
                {
                    // Same join as SelectAll, so a customer without a matching status row comes
                    // back as null, just like an Id that is not there.
                    Customer customer = (from customers in dc.CustomerTbl
                                              join status in dc.StatusTbl on customers.IdStatus equals status.Id
                                              where customers.Id == id
                                              select new Customer
                                              {
                                                  Id = customers.Id,
                                                  IdStatus = customers.IdStatus,
                                                  StatusTitle = status.Title,
                                                  IdentNumber = customers.IdentNumber,
                                                  FirstName = customers.FirstName,
                                                  LastName = customers.LastName,
                                                  Age = customers.Age,
                                                  Street = customers.Street,
                                                  HouseNumber = customers.HouseNumber,
                                                  ZipCode = customers.ZipCode,
                                                  City = customers.City,
                                                  Country = customers.Country,
                                                  Email = customers.Email,
                                                  Phone = customers.Phone,
                                                  DT = customers.DT
                                              }).SingleOrDefault();

                    // A null result here means no matching row. Message stays null in that case,
                    // so callers tell "not found" from "failed" by checking Message.
                    return customer;
                }
                catch (System.Data.SqlClient.SqlException)
                { }

                // SQL-Exception in der Abfrage
                Message = string.Format("Customer with ID{0:D3} cannot be selected !", id);
            }

            // Reached only after a caught SqlException. For id 7, Message then reads "Customer
            // with ID007 cannot be selected !", since D3 pads to at least three digits.
            return null;
        }

        /// <summary>
        /// Reports only through Message: null means no CustomerTbl row has this Id, "ID already
        /// exists !" means one does, and "ID cannot be checked !" means the query threw a
        /// SqlException. Unlike SelectId and Delete, it accepts negative ids.
        /// </summary>
        public void CheckPK(int id)
        {
            using (DataClassesDataContext dc = new DataClassesDataContext())
            {
                Message = null;

                if (dc == null)
                    Message = "No database connection ! ";

                if (Message != null)
                    return;

                // Property auf doppelten Primary-Key
                try
                {
                    // Message is null afterwards only if the ID is free.
                    CustomerTbl customer = (from customers in dc.CustomerTbl.Where(m => m.Id == id)
                                            select customers).SingleOrDefault();

                    if (customer == null)
                        return;
                }
                catch (System.Data.SqlClient.SqlException)
                {
                    Message = "ID cannot be checked !";
                    return;
                }

                // ID vorhanden
                Message = "ID already exists !";
            }
        }

        /// <summary>
        /// Returns one more than the highest existing Id, or 1 for an empty table, and -1 with
        /// Message set on failure. Example: Ids 1, 4 and 9 give 10, so gaps are not reused.
        /// </summary>
        public int NewPK()
        {
            using (DataClassesDataContext dc = new DataClassesDataContext())
            {
                Message = null;

                if (dc == null)
                    Message = "No database connection ! ";

                if (Message != null)
                    return -1;

                // Generate primary Key
                try
                {
                    int newId = 1;
                    // The count is checked first because Max over an empty table has no int value
                    // to return. Count and Max run as two separate queries.
                    if (dc.CustomerTbl.Count() > 0)
                        newId = dc.CustomerTbl.Max(m => m.Id) + 1;

                    return newId;
                }
                catch (System.Data.SqlClient.SqlException)
                { }

                // SQL-Exception beim Ermitteln der ID
                Message = "A valid ID cannot be generated !";
            }

            // Reached only after a caught SqlException, with Message already set.
            return -1;
        }

        /// <summary>
        /// Insert davor bereits bekannt
        /// </summary>
        /// <param name="customer">Customer für Insert</param>
        public void Insert(Customer customer)
        {
            // Insert takes customer.Id as the key without checking it, so the caller obtains it
            // from NewPK or verifies it with CheckPK first.
            using (DataClassesDataContext dc = new DataClassesDataContext())
            {
                Message = null;

                if (dc == null)
                    Message = "No database connection ! ";

                if (customer == null)
                    Message += "Not a valid Customer ! ";

                // Error-Message vorhanden
                if (Message != null)
                    return;

                // Customer einfügen
                try
                {
                    // StatusTitle is not copied, because it comes from StatusTbl and only IdStatus
                    // is stored on the customer row.
                    dc.CustomerTbl.InsertOnSubmit(new CustomerTbl
                    {
                        Id = customer.Id,
                        IdStatus = customer.IdStatus,
                        IdentNumber = customer.IdentNumber,
                        FirstName = customer.FirstName,
                        LastName = customer.LastName,
                        Age = customer.Age,
                        Street = customer.Street,
                        HouseNumber = customer.HouseNumber,
                        ZipCode = customer.ZipCode,
                        City = customer.City,
                        Country = customer.Country,
                        Email = customer.Email,
                        Phone = customer.Phone,
                        DT = customer.DT
                    });

                    // SubmitChanges sends the INSERT. A SqlException here, such as one for an Id
                    // already in use, falls through to the error message naming the customer's Id.
                    dc.SubmitChanges();
                    return;
                }
                catch (System.Data.SqlClient.SqlException)
                { }

                // SQL-Exception beim Einfügen
                Message = string.Format("Customer with ID{0:D3} cannot be inserted !", customer.Id);
            }
        }

        /// <summary>
        /// Update davor bereits bekannt
        /// </summary>
        /// <param name="customer">Customer für Update</param>
        public void Update(Customer customer)
        {
            using (DataClassesDataContext dc = new DataClassesDataContext())
            {
                Message = null;

                if (dc == null)
                    Message = "No database connection ! ";

                if (customer == null)
                    Message += "Not a valid Customer ! ";

                // The null test guards the Id test, so a null customer adds only "Not a valid
                // Customer ! " and the Id is never read.
                if (customer != null && customer.Id < 0)
                    Message += "Not a valid ID ! ";

                if (Message != null)
                    return;

                try
                {
                    // Loads the row by Id through the context, which tracks changes to its
                    // properties so that SubmitChanges writes them as an UPDATE.
                    CustomerTbl tableR = (from customerQ in dc.CustomerTbl.Where(m => m.Id == customer.Id)
                                       select customerQ).SingleOrDefault();

                    // A missing row skips the update and falls through to the same message as a
                    // SqlException, so callers cannot tell the two apart from Message.
                    if (tableR != null)
                    {
                        // Id is not copied: it only selects the row and stays unchanged.
                        tableR.IdStatus = customer.IdStatus;
                        tableR.IdentNumber = customer.IdentNumber;
                        tableR.FirstName = customer.FirstName;
                        tableR.LastName = customer.LastName;
                        tableR.Age = customer.Age;
                        tableR.Street = customer.Street;
                        tableR.HouseNumber = customer.HouseNumber;
                        tableR.ZipCode = customer.ZipCode;
                        tableR.City = customer.City;
                        tableR.Country = customer.Country;
                        tableR.Email = customer.Email;
                        tableR.Phone = customer.Phone;

                        // DT is overwritten only when UpdateTS is set; otherwise the stored value
                        // is kept.
                        if (customer.UpdateTS)
                            tableR.DT = customer.DT;

                        dc.SubmitChanges();
                        return;
                    }
                }
                catch (System.Data.SqlClient.SqlException)
                { }

                // SQL-Exception oder Customer nicht gefunden
                Message = string.Format("Customer with ID{0:D3} cannot be updated !", customer.Id);
            }
        }

        /// <summary>
        /// Delete davor bereits bekannt
        /// </summary>
        /// <param name="id">ID des zu löschenden Customers</param>
        public void Delete(int id)
        {
            using (DataClassesDataContext dc = new DataClassesDataContext())
            {
                Message = null;

                if (dc == null)
                    Message = "No database connection ! ";

                if (id < 0)
                    Message += "Not a valid ID ! ";

                if (Message != null)
                    return;

                try
                {
                    // The row is fetched first because DeleteOnSubmit needs an entity that this
                    // context tracks.
                    CustomerTbl customer = (from customers in dc.CustomerTbl.Where(m => m.Id == id)
                                         select customers).SingleOrDefault();

                    // When no row has this Id, control falls through to the same message as a
                    // failed delete.
                    if (customer != null)
                    {
                        dc.CustomerTbl.DeleteOnSubmit(customer);
                        // A SqlException raised while the DELETE is submitted is caught below and
                        // also ends in the "cannot be deleted" message.
                        dc.SubmitChanges();
                        return;
                    }
                }
                catch (System.Data.SqlClient.SqlException)
                { }

                // SQL-Exception oder Customer nicht gefunden
                Message = string.Format("Customer with ID{0:D3} cannot be deleted.\n" +
                                        "Maybe the customer is just used !", id);
            }
        }
    }
}
