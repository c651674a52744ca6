/*
 * Reads and writes status rows through a LINQ to SQL data context, copying between the table
 * entity StatusTbl and the model type Status so callers only handle model objects. Every method
 * opens and disposes its own DataClassesDataContext, so no connection or tracked entity outlives a
 * call. The one piece of state shared across calls is Message: each method resets it to null
 * first, then fills it when validation fails or a SqlException is caught. Callers read Message
 * after each call, where null means success, and for CheckPK it means the ID is free.
 */
namespace ValdaTia.SqlLinq {
    using System;
    using System.Collections.ObjectModel;
    using System.Data.SqlClient;
    using System.Linq;
    using Model;

    /// <summary>
    /// Provides operations for the Status entity using LINQ to SQL.
    /// </summary>
    public class StatusSL {
        /// <summary>
        /// Gets the error message if an operation fails.
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        /// Selects all status records from the database.
        /// </summary>
        /// <param name="statusCollect">The observable collection to populate.</param>
        /// <param name="term">An optional display term for the first item.</param>
        public void SelectAll(ObservableCollection<Status> statusCollect, string term) {
            using (DataClassesDataContext data = new DataClassesDataContext()) {
                // Message is cleared here so a message left by an earlier call is not read as this
                // call's failure.
                this.Message = null;
                if (data == null) {
                    Message = "No database connection ! ";
                }

                if (statusCollect == null) {
                    // The += appends to any text already set, so several validation problems can
                    // be reported together in one message.
                    Message += "Not a valid Status collection ! ";
                }

                if (Message != null) {
                    return;
                }

                // The collection is cleared only after validation passes, so a rejected call
                // leaves the caller's existing items untouched.
                statusCollect.Clear();
                if (term != null) {
                    // The placeholder uses Id 0 and sits at index 0, ahead of all database rows;
                    // with term "All" its title reads "< All >".
                    statusCollect.Add(
                       new Status {
                           Id = 0,
                           Title = $"< {term} >"
                       }
                       );
                }

                try {
                    // The query runs lazily, so a SqlException is raised during the foreach
                    // enumeration below and is still caught by this try block.
                    System.Linq.IQueryable<Status> statusList = from status in data.StatusTbl
                                                                orderby status.Id ascending
                                                                select new Status {
                                                                    Id = status.Id,
                                                                    Title = status.Title
                                                                };

                    foreach (Status status in statusList) {
                        statusCollect.Add(status);
                    }

                    return;
                } catch (SqlException) {
                }

                // Reached only after a SqlException; the placeholder and any rows added before the
                // failure stay in the collection.
                this.Message = "All Status cannot be selected !";
            }
        }

        /// <summary>
        /// Selects a specific status by its ID.
        /// </summary>
        /// <param name="id">The status ID.</param>
        /// <returns>The matching Status object, or null.</returns>
        public Status SelectId(int id) {
            using (DataClassesDataContext data = new DataClassesDataContext()) {
                this.Message = null;
                if (data == null) {
                    Message = "No database connection ! ";
                }

                if (id < 0) {
                    Message += "Not a valid ID ! ";
                }

                if (Message != null) {
                    return null;
                }

                try {
                    StatusTbl status =
                       (from m in data.StatusTbl
                        where m.Id == id
                        select m).SingleOrDefault();
                    if (status != null) {
                        return new Status {
                            Id = status.Id,
                            Title = status.Title
                        };
                    }
                } catch (SqlException) {
                }

                // The D3 format pads the ID to three digits, so an id of 7 produces "Status with
                // ID007 cannot be selected !".
                Message = $"Status with ID{id:D3} cannot be selected !";
                return null;
            }
        }

        /// <summary>
        /// Checks if a specific ID exists in the database.
        /// </summary>
        /// <param name="id">The status ID to check.</param>
        public void CheckPK(int id) {
            using (DataClassesDataContext data = new DataClassesDataContext()) {
                // Validation here checks only the context, so any int, including a negative one,
                // is looked up.
                this.Message = null;
                if (data == null) {
                    Message = "No database connection ! ";
                }

                if (Message != null) {
                    return;
                }

                try {
                    StatusTbl status =
                       (from m in data.StatusTbl
                        where m.Id == id
                        select m).SingleOrDefault();
                    // Message stays null only when no row has this ID.
                    if (status == null) {
                        return;
                    }
                } catch (SqlException) {
                    Message = "ID cannot be checked !";
                    return;
                }

                // Reached only when a row was found, so a non-null Message after this call means
                // the ID is either taken or could not be checked.
                Message = "ID already exists !";
            }
        }

        /// <summary>
        /// Generates a new primary key (ID).
        /// </summary>
        /// <returns>The generated ID, or -1 on failure.</returns>
        public int NewPK() {
            using (DataClassesDataContext data = new DataClassesDataContext()) {
                this.Message = null;
                if (data == null) {
                    Message = "No database connection ! ";
                }

                if (Message != null) {
                    return -1;
                }

                try {
                    // With an empty table the first ID is 1; with existing IDs 1, 2 and 5 the
                    // result is Max 5 plus 1, which is 6, so gaps are never reused.
                    int id = 1;
                    // Count is checked first because Max over an empty table has no value to
                    // return.
                    if (data.StatusTbl.Count() > 0) {
                        id = data.StatusTbl.Max(m => m.Id) + 1;
                    }

                    return id;
                } catch (SqlException) {
                }

                Message = "A valid ID cannot be generated !";
                // A return of -1 comes with a non-null Message, so callers can tell failure apart
                // from any valid ID.
                return -1;
            }
        }

        /// <summary>
        /// Inserts a new status.
        /// </summary>
        /// <param name="status">The status to insert.</param>
        public void Insert(Status status) {
            using (DataClassesDataContext data = new DataClassesDataContext()) {
                this.Message = null;
                if (data == null) {
                    Message = "No database connection ! ";
                }

                if (status == null) {
                    Message += "Not a valid Status ! ";
                }

                if (Message != null) {
                    return;
                }

                try {
                    // The caller supplies the ID; this method does not look for an existing row
                    // with it, and CheckPK and NewPK are the methods here that report on IDs.
                    data.StatusTbl.InsertOnSubmit(
                       new StatusTbl {
                           Id = status.Id,
                           Title = status.Title
                       }
                       );
                    // SubmitChanges is the step that sends the queued insert to the database, so a
                    // failure surfaces here as a SqlException.
                    data.SubmitChanges();
                    return;
                } catch (SqlException) {
                }

                Message = $"Status with ID{status.Id:D3} cannot be inserted !";
            }
        }

        /// <summary>
        /// Updates an existing status.
        /// </summary>
        /// <param name="status">The status with updated data.</param>
        public void Update(Status status) {
            using (DataClassesDataContext data = new DataClassesDataContext()) {
                this.Message = null;
                if (data == null) {
                    Message = "No database connection ! ";
                }

                if (status == null) {
                    Message += "Not a valid Status ! ";
                }

                // The status null check comes first so reading Id cannot throw when the argument
                // is missing.
                if (status != null && status.Id < 0) {
                    Message += "Not a valid ID ! ";
                }

                if (Message != null) {
                    return;
                }

                try {
                    StatusTbl existing =
                       (from m in data.StatusTbl
                        where m.Id == status.Id
                        select m).SingleOrDefault();
                    if (existing != null) {
                        // Only Title is copied; the entity is tracked by this context, so
                        // SubmitChanges writes the changed column back to the row.
                        existing.Title = status.Title;
                        data.SubmitChanges();
                        return;
                    }
                } catch (SqlException) {
                }

                // The same message covers both a missing row and a SqlException, so callers cannot
                // tell the two apart.
                Message = $"Status with ID{status.Id:D3} cannot be updated !";
            }
        }

        /// <summary>
        /// Deletes a status by its ID.
        /// </summary>
        /// <param name="id">The ID of the status to delete.</param>
        public void Delete(int id) {
            using (DataClassesDataContext data = new DataClassesDataContext()) {
                this.Message = null;
                if (data == null) {
                    Message = "No database connection ! ";
                }

                if (id < 0) {
                    Message += "Not a valid ID ! ";
                }

                if (Message != null) {
                    return;
                }

                try {
                    StatusTbl status =
                       (from m in data.StatusTbl
                        where m.Id == id
                        select m).SingleOrDefault();
                    if (status != null) {
                        // The row is loaded first because DeleteOnSubmit needs an entity attached
                        // to this context.
                        data.StatusTbl.DeleteOnSubmit(status);
                        data.SubmitChanges();
                        return;
                    }
                } catch (SqlException) {
                }

                // A SqlException from SubmitChanges, such as one raised when other rows still use
                // this status, lands here, and so does an ID with no row.
                Message = $"Status with ID{id:D3} cannot be deleted.\nMaybe the status is just used !";
            }
        }
    }
}
