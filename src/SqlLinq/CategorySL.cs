using System.Collections.ObjectModel;
using System.Data.SqlClient;
using System.Linq;
using ValdaTia.Model;

namespace ValdaTia.SqlLinq
{
    /// <summary>
    /// Each call opens its own DataContext and first resets Message. Afterwards a null Message
    /// means success; otherwise it holds the reason.
    /// </summary>
    public class CategorySL
    {
        private string _Message;
        public string Message
        {
            get { return _Message; }
            private set { _Message = value; }
        }

        #region Select
        /// <summary>
        /// This method SELECTS all categories.
        /// </summary>
        /// <param name="code">
        /// If the code is not an empty string, the method
        /// returns the index of the category as an integer.
        /// That means, the method checks if the collection
        /// contains a category with the appropriate code.
        /// </param>
        /// <param name="categoryCollect">All categories which are selected.</param>
        /// <param name="term">If not null, a leading entry "&lt; term &gt;" is added.</param>
        /// <returns>The index of a category.</returns>
        public int SelectAll(
            string code,
            ObservableCollection<Category> categoryCollect,
            string term)
        {
            // -1 means no row matched, which includes an empty code and a failed query.
            int result = -1;
            using (var conn = new DataClassesDataContext())
            {
                Message = null;
                if (conn == null)
                    Message = "No database connection ! ";
                if (categoryCollect == null)
                    Message += "Not a valid Category collection ! ";
                // Texts are appended so several failed preconditions are reported together. Any
                // text stops the call before the collection is touched.
                if (Message != null) return result;
                // Cleared before the query runs, so after a SqlException the collection keeps the
                // placeholder and any rows read before the failure.
                categoryCollect.Clear();
                // The returned index counts this placeholder too, so it is the collection position.
                if (term != null)
                    categoryCollect.Add(new Category
                    {
                        Code = string.Empty,
                        Title = "< " + term + " >",
                        Text = string.Empty
                    });
                try
                {
                    // Rows are ordered by Code, and the returned index follows that order. The
                    // query runs during the foreach, so a SqlException raised while reading is
                    // caught below.
                    var items = conn.CategoryTbl.OrderBy(category => category.Code)
                        .Select(category => new Category
                        {
                            Code = category.Code,
                            Title = category.Title,
                            Text = category.Text
                        });
                    var i = categoryCollect.Count;
                    foreach (var item in items)
                    {
                        categoryCollect.Add(item);
                        // code must not be null, because Equals is called on it. An empty code
                        // skips matching, and the Code key allows at most one match.
                        if (!code.Equals("") && code.Equals(item.Code))
                            result = i;
                        i++;
                    }
                    return result;
                }
                catch (SqlException) { }
                Message = "All Categories cannot be selected !";
            }
            return result;
        }
        /// <summary>
        /// This method SELECTS a category identified by a code.
        /// </summary>
        /// <param name="code">A unique code - primary key field.</param>
        /// <returns>A category instance.</returns>
        public Category SelectId(string code)
        {
            using (var conn = new DataClassesDataContext())
            {
                Message = null;
                if (conn == null)
                    Message = "No database connection ! ";
                // Only the empty string is rejected with a message. A null code throws here.
                if (code.Equals(""))
                    Message += "Not a valid Code ! ";
                if (Message != null) return null;
                try
                {
                    // SingleOrDefault expects at most one row per Code. A second match throws
                    // InvalidOperationException, which the SqlException handler does not catch.
                    var item = conn.CategoryTbl.SingleOrDefault(m => m.Code == code);
                    if (item != null)
                    {
                        // The result is a detached copy, so edits to it reach the database only
                        // through Update.
                        return new Category
                        {
                            Code = item.Code,
                            Title = item.Title,
                            Text = item.Text
                        };
                    }
                }
                catch (SqlException) { }
                // The same text is used for a missing row and for a database error.
                Message = "Category with "+code+" cannot be selected !";
                return null;
            }
        }
        #endregion
        #region Check, insert, update, delete
        /// <summary>
        /// This method checks if a Code does NOT allready exist
        /// for a new insert.
        /// </summary>
        /// <param name="code">A unique code - primary key field.</param>
        public void CheckPK(string code)
        {
            // A null Message afterwards means no row has this code. A SqlException also leaves
            // Message null.
            using (var conn = new DataClassesDataContext())
            {
                Message = null;
                if (conn == null)
                    Message = "No database connection ! ";
                if (Message != null) return;
                try
                {
                    var category = conn.CategoryTbl.SingleOrDefault(m => m.Code == code);
                    if (category != null) { Message = "Code already exists !"; return; }
                }
                catch (SqlException) { }
            }
        }
        /// <summary>
        /// The method INSERTS a category.
        /// </summary>
        /// <param name="category">A category instance.</param>
        public void Insert(Category category)
        {
            using (var conn = new DataClassesDataContext())
            {
                Message = null;
                if (conn == null)
                    Message = "No database connection ! ";
                if (category == null)
                    Message += "Not a valid Category ! ";
                if (Message != null) return;
                try
                {
                    // The values are copied into a new table row. A database rejection, such as a
                    // duplicate Code, arrives as a SqlException and is reported below.
                    conn.CategoryTbl.InsertOnSubmit(new CategoryTbl
                    {
                        Code = category.Code,
                        Title = category.Title,
                        Text = category.Text
                    });
                    conn.SubmitChanges();
                }
                catch (SqlException) { Message = "Category with Code " + category.Code + " cannot be inserted !"; }
            }
        }
        /// <summary>
        /// The method UPDATES a category.
        /// </summary>
        /// <param name="category">A category instance.</param>
        public void Update(Category category)
        {
            using (var conn = new DataClassesDataContext())
            {
                Message = null;
                if (conn == null)
                    Message = "No database connection ! ";
                if (category == null)
                    Message += "Not a valid Category ! ";
                if (category != null && string.IsNullOrEmpty(category.Code))
                    Message += "Not a valid Code ! ";
                if (Message != null) return;
                try
                {
                    var item = conn.CategoryTbl.SingleOrDefault(
                    m => m.Code == category.Code);
                    if (item != null)
                    {
                        // Only Title and Text are written. Code selects the row and cannot be
                        // changed through Update.
                        item.Title = category.Title;
                        item.Text = category.Text;
                        conn.SubmitChanges();
                        return;
                    }
                }
                catch (SqlException) { }
                // Reached when no row has the code or when the database call threw.
                Message = "Category with Code "+category.Code+" cannot be updated !";
            }
        }
        /// <summary>
        /// The method DELETES a category
        /// identified with a code.
        /// </summary>
        /// <param name="code">A unique code - primary key field.</param>
        public void Delete(string code)
        {
            using (var conn = new DataClassesDataContext())
            {
                Message = null;
                if (conn == null)
                    Message = "No database connection ! ";
                if (string.IsNullOrEmpty(code))
                    Message += "Not a valid Code ! ";
                if (Message != null) return;
                try
                {
                    var item = conn.CategoryTbl.SingleOrDefault(m => m.Code == code);
                    if (item != null)
                    {
                        conn.CategoryTbl.DeleteOnSubmit(item);
                        conn.SubmitChanges();
                        return;
                    }
                }
                catch (SqlException) { }
                // Shown both when no row has the code and when SubmitChanges throws a
                // SqlException.
                Message = "Category with Code "+code+" cannot be deleted.\nMaybe the category is just used !";
            }
        }
        #endregion
    }
}
