/*
 * Runs one category through insert, listing, update and delete on the test database that
 * TestDatabase provides, and expects Message to stay null after each write.
 */
using System.Collections.ObjectModel;
using ValdaTia.Model;
using ValdaTia.SqlLinq;
using Xunit;

namespace ValdaTia.Tests
{
    public class CategoryTests : TestDatabase
    {
        [Fact]
        public void InsertListUpdateDelete()
        {
            var sl = new CategorySL();
            sl.Insert(new Category { Code = "BKE", Title = "Bikes", Text = "All bikes" });
            Assert.Null(sl.Message);
            sl.Insert(new Category { Code = "ASK", Title = "Skis", Text = "Alpine skis" });
            Assert.Null(sl.Message);

            var list = new ObservableCollection<Category>();
            // SelectAll returns the index of the given code in a list sorted by code: BKE comes
            // after ASK, so 1.
            Assert.Equal(1, sl.SelectAll("BKE", list, null));
            Assert.Equal(new[] { "ASK", "BKE" }, new[] { list[0].Code, list[1].Code });

            sl.Update(new Category { Code = "BKE", Title = "Bicycles", Text = "City bikes" });
            Assert.Null(sl.Message);
            Category bike = sl.SelectId("BKE");
            Assert.Equal("Bicycles", bike.Title);
            Assert.Equal("City bikes", bike.Text);

            sl.Delete("BKE");
            Assert.Null(sl.Message);
            // The list is refilled, not appended to; after BKE is deleted only ASK remains.
            sl.SelectAll("", list, null);
            Assert.Single(list);
        }
    }
}
