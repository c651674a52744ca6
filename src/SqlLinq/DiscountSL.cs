/*
 * Reads and writes discount rows through a LINQ to SQL data context, copying each table row into
 * or out of a Discount model object. Every public method opens its own context and resets Message
 * to null. It then appends a text for each failed argument check and returns early if any was
 * added, and otherwise runs its query. A caught SqlException or a missing row becomes a Message
 * text, so a null Message after a call means success. NewPK proposes the next id and CheckPK tells
 * whether an id is taken; Insert does neither check itself.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Data.SqlClient;
using System.Data.Linq.SqlClient;

using ValdaTia.Model;

namespace ValdaTia.SqlLinq  //ValdaTia/SQL/LINQ
{

    public class DiscountSL
    {

        // Properties
        private String message;
        public String Message { get { return message; } set { message = value; } }


        // SELECT - * FROM TABLE - OK
        public void SelectAll(ObservableCollection<Discount> discountCollect, String term)
        {
            using (DataClassesDataContext db = new DataClassesDataContext())
            {
                Message = null;
                if (db == null) Message = "No database connection ! ";
                // Appending with += works on a null Message because string concatenation treats
                // null as empty, so both problems can end up in one text.
                if (discountCollect == null) Message += "Not a valid Discount collection ! ";
                if (Message != null) return;

                // The list is emptied before the query, so after a failure it may still hold the
                // placeholder and any rows added before the exception.
                discountCollect.Clear();
                if (term != null)
                {
                    // The optional first entry has Id 0 and wraps the term in angle brackets, so
                    // term all gives the title < all >; a null term adds no such entry.
                    discountCollect.Add(new Discount() { Id = 0, Title = ("< " + term + " >") });
                }

                try
                {
                    // The query is deferred: it reaches the database only when the foreach
                    // enumerates it, which is why both stay inside the try.
                    var tabelle = from discount in db.DiscountTbl
                                  orderby discount.Id
                                  select new Discount
                                  {
                                      Id = discount.Id,
                                      Title = discount.Title,
                                      Offer = discount.Offer,
                                      Limit = discount.Limit,
                                      Step = discount.Step
                                  };

                    foreach (Discount d in tabelle)
                        discountCollect.Add(d);
                    return;
                }
                catch (SqlException) { /* do nothing */ }
                Message = "All Discounts cannot be selected !";
            }
        }


        // SELECT - * FROM TABLE WHERE Id=Id - OK
        public Discount SelectId(int id)
        {
            using (DataClassesDataContext db = new DataClassesDataContext())
            {
                Message = null;
                if (db == null) Message = "No database connection ! ";
                if (id < 0) Message += "Not a valid ID ! ";
                if (Message != null) return null;

                try
                {
                    // SingleOrDefault yields null when no row has this id; more than one match
                    // would raise an InvalidOperationException, which the catch below does not
                    // take.
                    var unique = (from discount in db.DiscountTbl
                                  where discount.Id == id
                                  select discount).SingleOrDefault<DiscountTbl>();

                    if (unique != null)
                        return new Discount()
                        {
                            Id = unique.Id,
                            Title = unique.Title,
                            Offer = unique.Offer,
                            Limit = unique.Limit,
                            Step = unique.Step
                        };
                }
                catch (SqlException) { /* do nothing */ }
                // Shared by the not-found and the failed-query paths; D3 pads the id, so id 7
                // reads ID007.
                Message = String.Format("Discount with ID{0:D3} cannot be selected !", id);
                return null;
            }
        }


        // SELECT - * FROM TABLE - OK
        public void CheckPK(int id)
        {
            using (DataClassesDataContext db = new DataClassesDataContext())
            {
                Message = null;
                if (db == null) Message = "No database connection ! ";
                if (Message != null) return;

                try
                {
                    var unique = (from discount in db.DiscountTbl
                                  where discount.Id == id
                                  select discount).SingleOrDefault<DiscountTbl>();

                    // Message stays null only when no row has this id.
                    if (unique == null) return;
                }
                catch (SqlException) { Message = "ID cannot be checked !"; return; }
                // Reached only when a row was found, so this text means the id is taken, while a
                // query failure gets its own text in the catch.
                Message = "ID already exists !";
            }
        }


        // SELECT - MAX FROM TABLE - OK
        public int NewPK()
        {
            using (DataClassesDataContext db = new DataClassesDataContext())
            {
                Message = null;
                if (db == null) Message = "No database connection ! ";
                if (Message != null) return -1;
                try
                {
                    int max = 1;
                    // Count is tested first because Max has no value over an empty table; an empty
                    // table gives 1, and ids 1, 2 and 7 give 8.
                    if (db.DiscountTbl.Count<DiscountTbl>() > 0)
                        max = db.DiscountTbl.Max(m => m.Id) + 1;
                    return max;
                }
                catch (SqlException) { /* do nothing */ }
                Message = "A valid ID cannot be generated !";
                return -1;
            }
        }


        // INSERT INTO TABLE VALUES - OK
        public void Insert(Discount discount)
        {
            using (DataClassesDataContext db = new DataClassesDataContext())
            {
                Message = null;
                if (db == null) Message = "No database connection ! ";
                if (discount == null) Message += "Not a valid Discount ! ";
                if (Message != null) return;
                try
                {
                    // The row takes its Id from the caller; if the database rejects it,
                    // SubmitChanges throws and the failure text below is set.
                    db.DiscountTbl.InsertOnSubmit(new DiscountTbl()
                    {
                        Id = discount.Id,
                        Title = discount.Title,
                        Offer = discount.Offer,
                        Limit = discount.Limit,
                        Step = discount.Step
                    });
                    db.SubmitChanges();
                    return;
                }
                catch (SqlException) { /* do nothing */ }
                Message = String.Format("Discount with ID{0:D3} cannot be inserted !", discount.Id);
            }
        }


        // UPDATE TABLE SET VALUES WHERE Id=Id - OK
        public void Update(Discount discount)
        {
            using (DataClassesDataContext db = new DataClassesDataContext())
            {
                Message = null;
                if (db == null) Message = "No database connection ! ";
                if (discount == null) Message += "Not a valid Discount ! ";
                // The null test is repeated because the check above only appends text without
                // returning, so reading Id would otherwise throw.
                if (discount != null && discount.Id < 0) Message += "Not a valid ID ! ";
                if (Message != null) return;

                try
                {
                    // The loaded row is tracked by the context, so changing its fields and calling
                    // SubmitChanges writes them back; Id is only the lookup key and is not
                    // changed.
                    var unique = (from d in db.DiscountTbl
                                  where d.Id == discount.Id
                                  select d).SingleOrDefault();
                    if (unique != null)
                    {
                        unique.Title = discount.Title;
                        unique.Offer = discount.Offer;
                        unique.Limit = discount.Limit;
                        unique.Step = discount.Step;
                        db.SubmitChanges();
                        return;
                    }
                }
                catch (SqlException) { /* do nothing */ }
                // Also reached when no row has the id, so a missing row and a database error give
                // the same text.
                Message = String.Format("Discount with ID{0:D3} cannot be updated !", discount.Id);
            }
        }


        // DELETE FROM TABLE WHERE Id = Id - OK
        public void Delete(int id)
        {
            using (DataClassesDataContext db = new DataClassesDataContext())
            {
                Message = null;
                if (db == null) Message = "No database connection ! ";
                if (id < 0) Message += "Not a valid ID ! ";
                if (Message != null) return;

                try
                {
                    var unique = (from d in db.DiscountTbl
                                  where d.Id == id
                                  select d).SingleOrDefault();
                    if (unique != null)
                    {
                        // DeleteOnSubmit only marks the row; the delete is sent by SubmitChanges,
                        // and if the database refuses it the SqlException leads to the text below.
                        db.DiscountTbl.DeleteOnSubmit(unique);
                        db.SubmitChanges();
                        return;
                    }
                }
                catch (SqlException) { /* do nothing */ }
                Message = String.Format("Discount with ID{0:D3} cannot be deleted.\nMaybe the discount is just used !", id);
            }
        }


    }
}
