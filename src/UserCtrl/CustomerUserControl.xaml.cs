/*
 * A customer list screen: it loads customers through CustomerSL into CustomerCollect, which the
 * ListView shows, and keeps the selected customer in a field for the activate, new, edit and
 * delete buttons. Clicking a column header sorts the view by that header's Tag and draws a
 * HeaderMark showing the direction; clicking the same header again toggles the direction. After
 * the edit dialog saves, the sort is reset to the Id column before reloading, so the index
 * SelectAll returns matches the row order. The active customer is shared with other screens
 * through App.GParam.ActCustomer and the status bar.
 */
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
    public partial class CustomerUserControl : UserControl
    {
        #region Privates

        /// <summary>
        /// Follows the ListView selection; it is null only when the list is empty.
        /// </summary>
        private Customer customer;
        /// <summary>
        /// The currently sorted header and its mark are both null until the first sort and are
        /// always set together.
        /// </summary>
        private GridViewColumnHeader liviColHeader;
        private HeaderMark liviHeaderMark;
        private CustomerSL customerSL;
        #endregion Privates

        #region Getter&Setter

        public ObservableCollection<Customer> CustomerCollect { get; set; }
        #endregion Data

        #region Constructors

        public CustomerUserControl()
        {
            this.CustomerCollect = new ObservableCollection<Customer>();
            InitializeComponent();
        }
        #endregion Constructors

        #region Functions

        private void SortCollect(bool reset, GridViewColumnHeader colHeader)
        {
            // The header's Tag must hold the property name to sort by; a header without a Tag
            // throws here.
            string sortBy = colHeader.Tag.ToString();
            // Any earlier sort and its mark are removed first, so only one column is sorted at a
            // time.
            if (reset || this.liviColHeader != null)
            {
                if (this.liviHeaderMark != null)
                    AdornerLayer.GetAdornerLayer(this.liviColHeader).Remove(this.liviHeaderMark);
                this.liviCollect.Items.SortDescriptions.Clear();
            }
            // Forgetting the last header makes the next sort ascending, even on the same column.
            if (reset) this.liviColHeader = null;
            ListSortDirection sortDir = ListSortDirection.Ascending;
            // The direction toggles only when the same header is clicked again: ascending turns to
            // descending, and anything else turns back to ascending.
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
            // A new CustomerSL is created each time the control loads, for example when its tab is
            // shown again.
            this.customerSL = new CustomerSL();
            // The active customer, if any, is selected again when the tab comes back.
            LoadData(App.GParam.ActCustomer != null ? App.GParam.ActCustomer.Id : -1);
            this.DataContext = this;
        }


        private void LoadData(int id)
        {
            // SelectAll refills the collection and returns the row index of the given id; a value
            // below 0 falls back to the first row.
            int selId = this.customerSL.SelectAll(id, this.CustomerCollect);
            if (this.customerSL.Message != null)
                Auxiliary.ShowMessage("SQL Error", this.customerSL.Message, this);
            // An empty list leaves the selection as it is.
            if (this.CustomerCollect.Count > 0)
            {
                if (selId > -1)
                    this.liviCollect.SelectedIndex = selId;
                else
                    this.liviCollect.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// With items but no selection, the first customer is used, so customer is null only when
        /// the list is empty.
        /// </summary>
        private void liviCollect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.CustomerCollect.Count > 0)
            {
                this.customer = (Customer)((ListView)sender).SelectedItem;
                if (this.customer == null)
                    this.customer = this.CustomerCollect[0];
            }
            else
                this.customer = null;
        }

        private void ShowEdit(bool bEdit)
        {
            EditCustomerWindow editCustomerWindow = new EditCustomerWindow();
            // A null EditCustomer opens the dialog for a new customer.
            editCustomerWindow.EditCustomer = bEdit ? this.customer : null;
            // With the owner set, the dialog centers over this window and stays in front of it;
            // ShowDialog below blocks until it closes.
            editCustomerWindow.Owner = Window.GetWindow(this);
            editCustomerWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            editCustomerWindow.ShowDialog();
            // Id stays -1 unless the dialog saved; SelectAll's index then applies to the Id order.
            if (editCustomerWindow.Id > -1)
            {
                SortCollect(true, this.colHeadId);
                LoadData(editCustomerWindow.Id);
            }
        }
        private void btActivate_Click(object sender, RoutedEventArgs e)
        {
            if (this.customer != null)
            {
                App.GParam.ActCustomer = this.customer;
                Auxiliary.SetStatusBar(App.GParam);
            }
            else
                Auxiliary.ShowMessage("Warning", "No Customer, which can be activated !", this);
        }
        private void btNew_Click(object sender, RoutedEventArgs e)
        {
            ShowEdit(false);
        }
        private void btEdit_Click(object sender, RoutedEventArgs e)
        {
            if (this.customer != null)
                ShowEdit(true);
            else
                Auxiliary.ShowMessage("Warning", "No Customer, which can be edited !", this);
        }
        private void btDelete_Click(object sender, RoutedEventArgs e)
        {
            if (this.customer != null)
            {
                // The row is removed locally only after the delete succeeds, so no reload is
                // needed.
                this.customerSL.Delete(this.customer.Id);
                if (this.customerSL.Message != null)
                    Auxiliary.ShowMessage("SQL Error", this.customerSL.Message, this);
                else
                {
                    // A deleted customer can no longer be the active one.
                    if (App.GParam.ActCustomer != null && App.GParam.ActCustomer.Id == this.customer.Id)
                    {
                        App.GParam.ActCustomer = null;
                        Auxiliary.SetStatusBar(App.GParam);
                    }
                    // Removing the selected item changes the ListView selection, and the selection
                    // handler then picks another customer or null.
                    this.CustomerCollect.Remove(this.customer);
                }
            }
            else
                Auxiliary.ShowMessage("Warning", "No Customer, which can be deleted !", this);
        }
        #endregion Events
    }
}
