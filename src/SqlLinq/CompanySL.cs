/*
 * Reads, inserts and updates company rows through a LINQ to SQL data context, creating a new
 * context per call and disposing it before the call returns. Each method first resets Message to
 * null, appends a text for each failed input check, and stops if any was added. Callers read
 * Message after a call to learn whether it failed. A SqlException is caught and turned into a
 * Message naming the company ID padded to three digits.
 */
using System.Linq;
using System.Data.SqlClient;
using ValdaTia;
using ValdaTia.Model;


namespace ValdaTia.SqlLinq
{
    public class CompanySL
    {
        // Private 
        private string message;

        // Public 
        public string Message
        {
            get { return message; }
            // Only the methods below set it, so callers can read it but not clear it.
            private set { message = value; }
        }

        // Methods
        public CompanyTbl SelectId(int id) // RetValue
        {
            var dataClassesDataContext = new DataClassesDataContext();
                try
                {
                    Message = null;
                    if (dataClassesDataContext == null)
                        Message = "No database connection ! ";
                    // Message is null here, so += gives just "Not a valid ID ! " for id -1, and
                    // the method then returns null, the same as it does for a missing row.
                    if (id < 0)
                        Message += "Not a valid ID ! ";

                    if (Message != null)
                        return null;

                    try
                    {
                        // SingleOrDefault gives null when no row has this Id; a SqlException from
                        // the query becomes a Message instead, e.g. id 7 gives "Company with ID007
                        // cannot be selected !".
                        return dataClassesDataContext.CompanyTbl.Where(m => m.Id == id).SingleOrDefault();
                    }
                    catch (SqlException)
                    {
                        Message = string.Format("Company with ID{0:D3} cannot be selected !", id);
                        return null;
                    }
                }
                finally
                {
                    // Runs on every path, including the early return, so the returned entity comes
                    // from a context that is already disposed.
                    dataClassesDataContext.Dispose();
                }
        }

        public void Insert(CompanyTbl companyTbl)
        {
            using (var dataClassesDataContext = new DataClassesDataContext())
                try
                {
                    Message = null;
                    if (dataClassesDataContext == null)
                        Message = "No database connection ! ";
                    if (companyTbl == null)
                        Message += "Not a valid Company ! ";

                    if (Message != null)
                        return;

                    // The row is only queued here and written by SubmitChanges; unlike SelectId
                    // and Update, a negative Id is not checked.
                    dataClassesDataContext.CompanyTbl.InsertOnSubmit(companyTbl);
                    dataClassesDataContext.SubmitChanges();
                }
                catch (SqlException)
                {
                    Message = string.Format("Company with ID{0:D3} cannot be inserted !", companyTbl.Id);
                }
        }

        public void Update(CompanyTbl companyTbl)
        {
            var dataClassesDataContext = new DataClassesDataContext();
                try
                {
                    Message = null;

                    if (dataClassesDataContext == null)
                        Message = "No database connection ! ";
                    if (companyTbl == null)
                        Message += "Not a valid Company ! ";
                    if (companyTbl != null && companyTbl.Id < 0)
                        Message += "Not a valid ID ! ";

                    if (Message != null)
                        return;

                    try
                    {
                        // Changes are copied onto the row this context tracks, not onto the passed
                        // object, so SubmitChanges writes them as an update.
                        var companyTblPhysical = dataClassesDataContext.CompanyTbl.Where(m => m.Id == companyTbl.Id).SingleOrDefault();

                        // When no row has this Id, nothing is changed, SubmitChanges writes
                        // nothing and Message stays null.
                        if (companyTblPhysical != null)
                        {
                            companyTblPhysical.Name = companyTbl.Name;
                            companyTblPhysical.Slogan = companyTbl.Slogan;
                            companyTblPhysical.Street = companyTbl.Street;
                            companyTblPhysical.HouseNumber = companyTbl.HouseNumber;
                            companyTblPhysical.ZipCode = companyTbl.ZipCode;
                            companyTblPhysical.City = companyTbl.City;
                            companyTblPhysical.Phone = companyTbl.Phone;
                            companyTblPhysical.Fax = companyTbl.Fax;
                            companyTblPhysical.Email = companyTbl.Email;
                            companyTblPhysical.Web = companyTbl.Web;
                            companyTblPhysical.TradeId = companyTbl.TradeId;
                            companyTblPhysical.LangCode = companyTbl.LangCode;
                            companyTblPhysical.Currency = companyTbl.Currency;
                            companyTblPhysical.Vat = companyTbl.Vat;
                            companyTblPhysical.IdTheme = companyTbl.IdTheme;
                        }

                        dataClassesDataContext.SubmitChanges();
                    }
                    catch (SqlException)
                    {
                        Message = string.Format("Company with ID{0:D3} cannot be updated !", companyTbl.Id);
                    }
                }
                finally
                {
                    dataClassesDataContext.Dispose();
                }
        }
    }
}
