/*
 * Shows categories in a sortable list view and lets the user add, edit and delete them. On load it
 * creates the CategorySL data access object, fills CategoryCollect through LoadData and binds the
 * control to itself. Selection changes keep the category field up to date, and the edit and delete
 * buttons act on that field. Column header clicks and saved edits both go through SortCollect,
 * which keeps one sort description and one header adorner in step with each other.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ValdaTia.Model;
using ValdaTia.SqlLinq;
using ValdaTia.Helper;
using System.ComponentModel;
using System.Windows.Documents;
using ValdaTia.WinView;
using System.Windows;
using System.Windows.Controls;

namespace ValdaTia.UserCtrl
{
    public partial class CategoryUserControl : UserControl
    {
        #region Privates

        /// <summary>
        /// The selected category, or null when the list is empty; edit and delete act on it.
        /// </summary>
        private Category category;
        /// <summary>
        /// Header of the column currently sorted on, with the adorner that marks its direction in
        /// liviHeaderMark.
        /// </summary>
        private GridViewColumnHeader liviColHeader;
        private HeaderMark liviHeaderMark;
        private CategorySL categorySL;
        #endregion Privates

        #region Getter&Setter

        public ObservableCollection<Category> CategoryCollect { get; set; }
        #endregion Data

        #region Constructors

        public CategoryUserControl()
        {
            this.CategoryCollect = new ObservableCollection<Category>();
            InitializeComponent();
        }
        #endregion Constructors

        #region Functions

        /// <summary>
        /// Clicking the same header while it sorts ascending switches it to descending; any other
        /// click sorts ascending. For example, clicking Code three times gives ascending,
        /// descending, then ascending. When reset is true, the remembered header is dropped, so the
        /// sort always starts ascending.
        /// </summary>
        private void SortCollect(bool reset, GridViewColumnHeader colHeader)
        {
            string sortBy = colHeader.Tag.ToString();
            // Only one sort and one adorner exist at a time, so the previous ones are removed
            // before new ones are added.
            if (reset || this.liviColHeader != null)
            {
                if (this.liviHeaderMark != null)
                    AdornerLayer.GetAdornerLayer(this.liviColHeader).Remove(this.liviHeaderMark);
                this.liviCollect.Items.SortDescriptions.Clear();
            }
            if (reset) this.liviColHeader = null;
            ListSortDirection sortDir = ListSortDirection.Ascending;
            if (this.liviColHeader == colHeader && this.liviHeaderMark.LSD == ListSortDirection.Ascending)
                sortDir = ListSortDirection.Descending;
            this.liviColHeader = colHeader;
            this.liviHeaderMark = new HeaderMark(this.liviColHeader, sortDir);
            AdornerLayer.GetAdornerLayer(this.liviColHeader).Add(this.liviHeaderMark);
            this.liviCollect.Items.SortDescriptions.Add(new SortDescription(sortBy, sortDir));
        }
        #endregion Functions

        #region Events

        private void liviColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            SortCollect(false, sender as GridViewColumnHeader);
        }
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.categorySL = new CategorySL();
            LoadData(string.Empty);
            this.DataContext = this;
        }


        /// <summary>
        /// The value from SelectAll is used as a row index; -1 falls back to the first row.
        /// </summary>
        private void LoadData(string code)
        {
            int selCode = this.categorySL.SelectAll(code, this.CategoryCollect, null);
            // A non-null Message signals a failed query and is shown to the user.
            if (this.categorySL.Message != null)
                Auxiliary.ShowMessage("SQL Error", this.categorySL.Message, this);
            if (this.CategoryCollect.Count > 0)
            {
                if (selCode > -1)
                    this.liviCollect.SelectedIndex = selCode;
                else
                    this.liviCollect.SelectedIndex = 0;
            }
        }
        private void liviCollect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.CategoryCollect.Count > 0)
            {
                this.category = (Category)((ListView)sender).SelectedItem;
                // The selection can be null, for example while the collection reloads, so the
                // first category is used instead.
                if (this.category == null)
                    this.category = this.CategoryCollect[0];
            }
            else
                this.category = null;
        }

        private void ShowEdit(bool bEdit)
        {
            EditCategoryWindow editCategoryWindow = new EditCategoryWindow();
            // Passing null opens the dialog for a new category.
            editCategoryWindow.EditCategory = bEdit ? this.category : null;
            editCategoryWindow.Owner = Window.GetWindow(this);
            editCategoryWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            editCategoryWindow.ShowDialog();
            // A non-empty Code means the dialog saved a record. The list is re-sorted ascending by
            // Code and then reloaded with that row selected.
            if (editCategoryWindow.Code != string.Empty)
            {
                SortCollect(true, this.colHeadCode);
                LoadData(editCategoryWindow.Code);
            }
        }
        private void btNew_Click(object sender, RoutedEventArgs e)
        {
            ShowEdit(false);
        }
        private void btEdit_Click(object sender, RoutedEventArgs e)
        {
            if (this.category != null)
                ShowEdit(true);
            else
                Auxiliary.ShowMessage("Warning", "No Category, which can be edited !", this);
        }
        private void btDelete_Click(object sender, RoutedEventArgs e)
        {
            if (this.category != null)
            {
                this.categorySL.Delete(this.category.Code);        
                // The row is removed from the list only after the delete call reports no error.
                if (this.categorySL.Message != null)
                    Auxiliary.ShowMessage("SQL Error", this.categorySL.Message, this);
                else
                    this.CategoryCollect.Remove(this.category);
            }
            else
                Auxiliary.ShowMessage("Warning", "No Category, which can be deleted !", this);
        }
        #endregion Events
    }
}
