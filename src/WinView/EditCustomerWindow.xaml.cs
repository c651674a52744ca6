/*
 * Provides a dialog that either edits an existing customer or creates a new one, depending on
 * whether EditCustomer was set before the window loads. On load it fills the status list, then
 * either copies the given customer into NewRecord or prepares a fresh record with a new key, and
 * makes the window its own DataContext so the form binds to NewRecord and StatusCollect. Confirm
 * validates NewRecord, optionally stamps it, writes it through the customer store and records the
 * saved key in Id before closing.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;

using ValdaTia.Model;

namespace ValdaTia.WinView {
    /// <summary>
    /// Interaction logic for EditCustomerWindow.xaml
    /// </summary>
    public partial class EditCustomerWindow : Window {

        #region Standard Properties for Input Window
        /// <summary>
        /// Set on load to "Update" or "New", matching the path Window_Loaded took.
        /// </summary>
        public string EditMode {get; private set;}

        public bool IsUpdate {get; private set;}

        public int Id {get; private set;}

        /// <summary>
        /// Must be assigned before the window loads; a non-null value selects update mode, and null
        /// selects creating a new customer.
        /// </summary>
        public Customer EditCustomer {get; set;}

        /// <summary>
        /// Captured once at load and written into DT, both for a new record and when the timestamp
        /// box is ticked, so the stored time is when the window opened, not when it was confirmed.
        /// </summary>
        private DateTime dateTime {get; set;}

        private SqlLinq.StatusSL statusSL {get; set;}
        private SqlLinq.CustomerSL customerSL {get; set;}
        #endregion

        #region Specific Properties for Customer Window
        /// <summary>
        /// Filled by the status store on load and reachable from bindings because the window is its
        /// own DataContext.
        /// </summary>
        public ObservableCollection<Status> StatusCollect {
            get {return _StatusCollect;}
            set {_StatusCollect = value;}
        }

        private ObservableCollection<Status> _StatusCollect = new ObservableCollection<Status>();

        /// <summary>
        /// The working copy the form edits and the record passed to Update or Insert on confirm.
        /// </summary>
        public Customer NewRecord {
            get {return _NewRecord;}
            set {_NewRecord = value;}
        }

        private Customer _NewRecord = new Customer();
        #endregion

        public EditCustomerWindow() {
            InitializeComponent();
            // -1 means nothing was stored; it changes only after an update or insert without a
            // store message.
            Id = -1;
        }

        // System Functions
        private void Window_Loaded(object sender, RoutedEventArgs e) {

            // Statuses load first; if the store reports a message the method stops here, so no
            // mode is chosen and DataContext is never set.
            statusSL = new SqlLinq.StatusSL();
            statusSL.SelectAll(StatusCollect, "Select");
            if(statusSL.Message != null) {
                Helper.Auxiliary.ShowMessage("SQL Error", statusSL.Message, this);
                return;
            } 

            customerSL = new SqlLinq.CustomerSL();
            dateTime = DateTime.Now;
            // Fields are copied one by one, so the form edits NewRecord and this window assigns
            // nothing to EditCustomer's properties.
            if(EditCustomer != null) {
                EditMode = "Update";
                NewRecord.Id = EditCustomer.Id;
                NewRecord.IdStatus = EditCustomer.IdStatus;
                NewRecord.IdentNumber = EditCustomer.IdentNumber;
                NewRecord.FirstName = EditCustomer.FirstName;
                NewRecord.LastName = EditCustomer.LastName;
                NewRecord.Age = EditCustomer.Age;
                NewRecord.Street = EditCustomer.Street;
                NewRecord.HouseNumber = EditCustomer.HouseNumber;
                NewRecord.ZipCode = EditCustomer.ZipCode;
                NewRecord.City = EditCustomer.City;
                NewRecord.Country = EditCustomer.Country;
                NewRecord.Email = EditCustomer.Email;
                NewRecord.Phone = EditCustomer.Phone;
                NewRecord.DT = EditCustomer.DT;
                // The stored timestamp is kept unless the user ticks UpdateTS before confirming.
                NewRecord.UpdateTS = false;
                IsUpdate = true;
            }
            else {
                EditMode = "New";
                // The store's Message is checked only after Age is also set; on error the method
                // returns before DataContext is set.
                NewRecord.Id = customerSL.NewPK();
                NewRecord.Age = Helper.Auxiliary.MinAge;
                if(customerSL.Message != null) {
                    Helper.Auxiliary.ShowMessage("SQL Error", customerSL.Message, this);
                    return;
                } 
                NewRecord.IdStatus = Helper.Auxiliary.DefaultStatus;
                NewRecord.DT = dateTime;
                IsUpdate = false;
            }

            this.DataContext = this;
        }

        #region EVENT HANDLER of the CONTROLS

        //------------------------
        //  B U T T O N  E V E N T S
        //------------------------

        private void btClear_Click(object sender, RoutedEventArgs e) {
            // Resets the inputs to the same defaults a new record starts with, but leaves Id and
            // DT alone, so a cleared record keeps its key and timestamp.
            NewRecord.IdStatus          = Helper.Auxiliary.DefaultStatus;
            NewRecord.IdentNumber       = string.Empty;
            NewRecord.FirstName         = string.Empty;
            NewRecord.LastName          = string.Empty;
            NewRecord.Age               = Helper.Auxiliary.MinAge;
            NewRecord.Street            = string.Empty;
            NewRecord.HouseNumber       = string.Empty;
            NewRecord.ZipCode           = string.Empty;
            NewRecord.City              = string.Empty;
            NewRecord.Country           = string.Empty;
            NewRecord.Email             = string.Empty;
            NewRecord.Phone             = string.Empty;            
            NewRecord.UpdateTS          = false;
        }

        private void btConfirm_Click(object sender, RoutedEventArgs e) {
            // Each failing check overwrites errMsgPart, so only the last failing field in this
            // order is reported; with both First name and Phone invalid, the message names only
            // Customer Phone.
            string errMsgPart = string.Empty;

            // A status of 0 counts as none chosen.
            if(NewRecord.IdStatus == 0)                                         errMsgPart = "Customer Status";
            if(Helper.Auxiliary.ErrorString(NewRecord.IdentNumber, Helper.Auxiliary.LenDefault))       errMsgPart = "Customer ID Number";
            if(Helper.Auxiliary.ErrorString(NewRecord.FirstName, Helper.Auxiliary.LenDefault))         errMsgPart = "Customer First name";
            if(Helper.Auxiliary.ErrorString(NewRecord.LastName, Helper.Auxiliary.LenDefault))          errMsgPart = "Customer Last name";
            if(NewRecord.Age < Helper.Auxiliary.MinAge)                          errMsgPart = "Customer Age";
            if(Helper.Auxiliary.ErrorString(NewRecord.Street, Helper.Auxiliary.LenDefault))            errMsgPart = "Customer Street";
            if(Helper.Auxiliary.ErrorString(NewRecord.HouseNumber, Helper.Auxiliary.LenShort))         errMsgPart = "Customer House No.";
            if(Helper.Auxiliary.ErrorString(NewRecord.ZipCode, Helper.Auxiliary.LenShort))             errMsgPart = "Customer Zip code";
            if(Helper.Auxiliary.ErrorString(NewRecord.City, Helper.Auxiliary.LenDefault))              errMsgPart = "Customer City";
            if(Helper.Auxiliary.ErrorString(NewRecord.Country, Helper.Auxiliary.LenDefault))           errMsgPart = "Customer Country";
            if(Helper.Auxiliary.ErrorString(NewRecord.Email, Helper.Auxiliary.LenDefault))             errMsgPart = "Customer Email";
            if(Helper.Auxiliary.ErrorString(NewRecord.Phone, Helper.Auxiliary.LenDefault))             errMsgPart = "Customer Phone";

            if(errMsgPart.Length > 0) {
                Helper.Auxiliary.ShowMessage("Input Error", errMsgPart + " is missing or invalid!\nMaybe too long or not the correct value.", this);
                return;
            }

            // Set the Timestamp if checkBox is set
            if(NewRecord.UpdateTS) NewRecord.DT = dateTime;

            // Store the input data
            if (EditCustomer != null) {
                // Update or insert is chosen by EditCustomer again, not by IsUpdate; after a store
                // message Id stays -1, which tells a failed write apart from a saved one once the
                // window has closed.
                customerSL.Update(NewRecord);
                if(customerSL.Message != null) Helper.Auxiliary.ShowMessage("SQL Error", customerSL.Message, this);
                else Id = NewRecord.Id;
            } else {
                customerSL.Insert(NewRecord);
                if(customerSL.Message != null) Helper.Auxiliary.ShowMessage("SQL Error", customerSL.Message, this);
                else Id = NewRecord.Id;
            }
            
            Close();
        }

        /// <summary>
        /// Closes without storing anything, leaving Id at -1.
        /// </summary>
        private void btCancel_Click(object sender, RoutedEventArgs e) {
            Close();
        }
        #endregion
    }
}
