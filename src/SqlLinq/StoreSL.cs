namespace ValdaTia.SqlLinq {
    using System;
    using System.Collections.ObjectModel;
    using System.Data.SqlClient;
    using System.Linq;
    using Model;

    /// <summary>
    /// Provides operations for the Store entity using LINQ to SQL.
    /// </summary>
    public class StoreSL {
        /// <summary>
        /// Gets the error message if an operation fails.
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        /// Selects all stores from the database and returns the index of the specified item.
        /// </summary>
        /// <param name="code">The code of the store to locate.</param>
        /// <param name="storeCollect">The observable collection to populate.</param>
        /// <param name="term">An optional display term for the first item.</param>
        /// <returns>The index of the specified store, or -1.</returns>
        public int SelectAll(string code, ObservableCollection<Store> storeCollect, string term) {
            // n stays -1 when validation fails, when the query fails, or when no store has this
            // code.
            int n = -1;
            using (DataClassesDataContext data = new DataClassesDataContext()) {
                this.Message = null;
                if (data == null) {
                    Message = "No database connection ! ";
                }

                if (storeCollect == null) {
                    Message += "Not a valid Store collection ! ";
                }

                // Validation text stops the call before Clear, so the collection is left
                // untouched.
                if (Message != null) {
                    return n;
                }

                storeCollect.Clear();
                if (term != null) {
                    // The placeholder carries empty Code and Text so it holds no real key. A
                    // caller can tell it apart from stored rows by the empty Code.
                    storeCollect.Add(
                       new Store {
                           Code = string.Empty,
                           Title = $"< {term} >",
                           Text = string.Empty
                       }
                       );
                }

                try {
                    // Ordering by Code fixes which position n refers to. Projecting into new Store
                    // objects keeps them usable after the context is disposed.
                    System.Linq.IQueryable<Store> storeList = from store in data.StoreTbl
                                                              orderby store.Code ascending
                                                              select new Store {
                                                                  Code = store.Code,
                                                                  Title = store.Title,
                                                                  Text = store.Text
                                                              };
                    // i starts after the placeholder, so n is the store's index in the collection.
                    // With a term present and the third store matching, n is 3.
                    int i = storeCollect.Count;
                    foreach (Store store in storeList) {
                        storeCollect.Add(store);
                        // An empty code never matches, so passing "" leaves n at -1 even though
                        // the placeholder's Code is also empty.
                        if (!(code.Equals("")) && code.Equals(store.Code)) {
                            n = i;
                        }

                        i++;
                    }

                    // Returning here skips the failure message below. That message is set only
                    // when the query throws.
                    return n;
                } catch (SqlException) {
                }

                this.Message = "All Stores cannot be selected !";

                return n;
            }
        }

        /// <summary>
        /// Selects a specific store by its code.
        /// </summary>
        /// <param name="code">The store code.</param>
        /// <returns>The matching Store object, or null.</returns>
        public Store SelectId(string code) {
            using (DataClassesDataContext data = new DataClassesDataContext()) {
                this.Message = null;
                if (data == null) {
                    Message = "No database connection ! ";
                }

                // An empty code is rejected before any query runs.
                if (code.Equals("")) {
                    Message += "Not a valid Code ! ";
                }

                if (Message != null) {
                    return null;
                }

                try {
                    // SingleOrDefault yields null when no row matches. Only SqlException is
                    // caught, so other exceptions reach the caller.
                    StoreTbl store =
                       (from m in data.StoreTbl
                        where m.Code == code
                        select m).SingleOrDefault();
                    if (store != null) {
                        return new Store {
                            Code = store.Code,
                            Title = store.Title,
                            Text = store.Text
                        };
                    }
                } catch (SqlException) {
                }

                Message = $"Store with {code} cannot be selected !";
                return null;
            }
        }

        /// <summary>
        /// Checks if a specific code exists in the database.
        /// </summary>
        /// <param name="code">The store code to check.</param>
        public void CheckPK(string code) {
            using (DataClassesDataContext data = new DataClassesDataContext()) {
                this.Message = null;
                if (data == null) {
                    Message = "No database connection ! ";
                }

                if (Message != null) {
                    return;
                }

                try {
                    StoreTbl store =
                       (from m in data.StoreTbl
                        where m.Code == code
                        select m).SingleOrDefault();
                    // Message stays null only when no store has this code.
                    if (store == null) {
                        return;
                    }
                } catch (SqlException) {
                    Message = "Code cannot be checked !";
                    return;
                }

                Message = "Code already exists !";
            }
        }

        /// <summary>
        /// Inserts a new store.
        /// </summary>
        /// <param name="store">The store to insert.</param>
        public void Insert(Store store) {
            using (DataClassesDataContext data = new DataClassesDataContext()) {
                this.Message = null;
                if (data == null) {
                    Message = "No database connection ! ";
                }

                if (store == null) {
                    Message += "Not a valid Store ! ";
                }

                if (Message != null) {
                    return;
                }

                try {
                    data.StoreTbl.InsertOnSubmit(
                       new StoreTbl {
                           Code = store.Code,
                           Title = store.Title,
                           Text = store.Text
                       }
                       );
                    // The row is written only here. A duplicate Code or another constraint
                    // violation surfaces as a SqlException and becomes the message below.
                    data.SubmitChanges();
                    return;
                } catch (SqlException) {
                }

                Message = "Store with Code " + store.Code + " cannot be inserted !";
            }
        }

        /// <summary>
        /// Updates an existing store.
        /// </summary>
        /// <param name="store">The store with updated data.</param>
        public void Update(Store store) {
            using (DataClassesDataContext data = new DataClassesDataContext()) {
                this.Message = null;
                if (data == null) {
                    Message = "No database connection ! ";
                }

                if (store == null) {
                    Message += "Not a valid Store ! ";
                }

                // Both null and empty codes are rejected, since Code is the lookup key. The null
                // test on store comes first so it is never dereferenced.
                if (store != null && string.IsNullOrEmpty(store.Code)) {
                    Message += "Not a valid Code ! ";
                }

                if (Message != null) {
                    return;
                }

                try {
                    StoreTbl existing =
                       (from m in data.StoreTbl
                        where m.Code == store.Code
                        select m).SingleOrDefault();
                    if (existing != null) {
                        // Title and Text are copied, while Code is the key and never changes
                        // through this method.
                        existing.Title = store.Title;
                        existing.Text = store.Text;
                        data.SubmitChanges();
                        return;
                    }
                } catch (SqlException) {
                }

                Message = "Store with Code " + store.Code + " cannot be updated !";
            }
        }

        /// <summary>
        /// Deletes a store by its code.
        /// </summary>
        /// <param name="code">The code of the store to delete.</param>
        public void Delete(string code) {
            using (DataClassesDataContext data = new DataClassesDataContext()) {
                this.Message = null;
                if (data == null) {
                    Message = "No database connection ! ";
                }

                // Unlike SelectId, this check rejects both null and empty codes.
                if (string.IsNullOrEmpty(code)) {
                    Message += "Not a valid Code ! ";
                }

                if (Message != null) {
                    return;
                }

                try {
                    StoreTbl store =
                       (from m in data.StoreTbl
                        where m.Code == code
                        select m).SingleOrDefault();
                    // A missing row and a SqlException from SubmitChanges both lead to the same
                    // message.
                    if (store != null) {
                        data.StoreTbl.DeleteOnSubmit(store);
                        data.SubmitChanges();
                        return;
                    }
                } catch (SqlException) {
                }

                Message = "Store with Code " + code + " cannot be deleted.\nMaybe the store is just used !";
            }
        }
    }
}
