/*
 * Provides a dialog that edits an existing event or creates a new one, chosen by whether EditEvent
 * is set before the window loads. On load it copies the event into NewRecord or prepares one with
 * a new key and the current time as appointment, then binds the form to the window itself. A
 * calendar popup and a time popup change the appointment's date and time of day separately.
 * Confirm validates NewRecord, optionally stamps it, stores it through the event store and records
 * its key in Id.
 */
using System;
using System.Windows; 
using System.Windows.Controls;

using ValdaTia.Model;

namespace ValdaTia.WinView {
    /// <summary>
    /// Interaction logic for EditEventWindow.xaml
    /// </summary>
    public partial class EditEventWindow : Window {

        #region Standard Properties for Input Window
        public string EditMode {get; private set;}

        public bool IsUpdate {get; private set;}

        public int Id {get; private set;}

        /// <summary>
        /// Read from the global parameters on load and reachable from bindings through the window's
        /// DataContext.
        /// </summary>
        public Currency Currency {get; private set;}

        public Event EditEvent {get; set;}

        /// <summary>
        /// Typed in the time popup (TwoWay binding) and read by its confirm handler, which parses it
        /// into a time of day.
        /// </summary>
        public string NewTimePoint {get; set;}

        /// <summary>
        /// Captured at load and used as the new record's appointment and DT, and as the timestamp
        /// written on confirm when UpdateTS is set.
        /// </summary>
        private DateTime dateTime {get; set;}

        private SqlLinq.EventSL eventSL {get; set;}
        #endregion

        #region Specific Properties for EventWindow
        public Event NewRecord {
            get {return _NewRecord;}
            set {_NewRecord = value;}
        }

        private Event _NewRecord = new Event();
        #endregion

        public EditEventWindow() {
            InitializeComponent();
            // -1 until an update or insert completes without a store message.
            Id = -1;
        }

        // System Functions
        private void Window_Loaded(object sender, RoutedEventArgs e) {

            Currency = App.GParam.Currency;
            eventSL = new SqlLinq.EventSL();

            dateTime = DateTime.Now;
            // A field-by-field copy: the form edits NewRecord, and EditEvent's properties are not
            // assigned here.
            if(EditEvent != null) {
                EditMode = "Update";
                NewRecord.Id = EditEvent.Id;
                NewRecord.Code = EditEvent.Code;
                NewRecord.Appointment = EditEvent.Appointment;
                NewRecord.Title = EditEvent.Title;
                NewRecord.Text = EditEvent.Text;
                NewRecord.MaxMember = EditEvent.MaxMember;
                NewRecord.Price = EditEvent.Price;
                NewRecord.DT = EditEvent.DT;
                NewRecord.UpdateTS = false;
                IsUpdate = true;
            }
            else {
                EditMode = "New";
                // On a key error the method returns before DataContext is set, so the form has
                // nothing to bind to.
                NewRecord.Id = eventSL.NewPK();
                if(eventSL.Message != null) {
                    Helper.Auxiliary.ShowMessage("SQL Error", eventSL.Message, this);
                    return;
                } 
                NewRecord.Appointment = dateTime;
                NewRecord.DT = dateTime;
                IsUpdate = false;
            }

            this.DataContext = this;
        }

        #region EVENT HANDLER of the CONTROLS

        //------------------------
        //  B U T T O N  E V E N T S
        //------------------------

        // Start Date 
        private void btDate_Click(object sender, RoutedEventArgs e) {
            poupCalendar.IsOpen = true;
        }

        private void btTime_Click(object sender, RoutedEventArgs e) {
            poupTime.IsOpen = true;
        }

        private void btCalCancel_Click(object sender, RoutedEventArgs e) {
            poupCalendar.IsOpen = false; 
        }

        private void btTimeConfirm_Click(object sender, RoutedEventArgs e) {
            poupTime.IsOpen = false; 
            DateTime ts = DateTime.Today;
            // The time is applied only when TryParseTime returns true, and only its time of day
            // is used; the date stays. For example, an appointment at 09:00 with 14:30 entered
            // becomes 14:30 on the same day.
            if(Helper.Auxiliary.TryParseTime(NewTimePoint, out ts)) {
                NewRecord.Appointment = NewRecord.Appointment.Date.Add(ts.TimeOfDay);
            } 
        }

        // Calendar Changed 
        private void calendar_SelectedDatesChanged(object sender, SelectionChangedEventArgs e) {
            poupCalendar.IsOpen = false;    // In any case - Popup closed
            // A cleared selection changes nothing. A date from today on replaces only the date
            // part: with an appointment at 14:30 and tomorrow picked, it becomes tomorrow at
            // 14:30; an earlier date leaves the appointment as it was.
            if(calendar.SelectedDate.HasValue) {
                DateTime date = calendar.SelectedDate.Value.Date;
                if(date >= DateTime.Today)  NewRecord.Appointment = date.Add(NewRecord.Appointment.TimeOfDay);
                else {
                    Helper.Auxiliary.ShowMessage("Input Error", "The Starting Date is wrong, it's before Today or after / equal the Retour Date",this);
                }
            }
        }


        //------------------------
        //  B U T T O N  E V E N T S
        //------------------------

        private void btClear_Click(object sender, RoutedEventArgs e) {
            // Keeps Id and DT; the appointment becomes the current moment and Price becomes 0,
            // which the confirm check rejects, so a price must be entered again.
            NewRecord.Code              = string.Empty;
            NewRecord.Appointment       = DateTime.Now;
            NewRecord.Title             = string.Empty;
            NewRecord.Text              = string.Empty;
            NewRecord.MaxMember         = 1;
            NewRecord.Price             = 0.0f;
            NewRecord.UpdateTS          = false;
        }

        private void btConfirm_Click(object sender, RoutedEventArgs e) {
            // Later failing checks overwrite earlier ones, so only the last failing field is
            // named; a Price of 0.05 is rejected because the minimum is 0.1.
            string errMsgPart = string.Empty;

            if(Helper.Auxiliary.ErrorString(NewRecord.Code, Helper.Auxiliary.LenDefault))       errMsgPart  = "Event ID Code";
            if(Helper.Auxiliary.ErrorString(NewRecord.Title, Helper.Auxiliary.LenTitle))        errMsgPart  = "Event Title";
            if(Helper.Auxiliary.ErrorString(NewRecord.Text, Helper.Auxiliary.LenWrapText))      errMsgPart  = "Event Text";
            if(NewRecord.MaxMember < 1)                                                         errMsgPart  = "Event Max Member";
            if(NewRecord.Price < 0.1f)                                                          errMsgPart  = "Event Price";

            if(errMsgPart.Length > 0) {
                Helper.Auxiliary.ShowMessage("Input Error", errMsgPart + " is missing or invalid!\nMaybe too long or not the correct value.", this);
                return;
            }

            // Set the Timestamp if checkBox is set
            if(NewRecord.UpdateTS) NewRecord.DT = dateTime;

            // Store the input data
            if (EditEvent != null) {
                // Update or insert is chosen by EditEvent again; Id keeps -1 when the store
                // reports a message.
                eventSL.Update(NewRecord);
                if(eventSL.Message != null) Helper.Auxiliary.ShowMessage("SQL Error", eventSL.Message, this);
                else Id = NewRecord.Id;
            } else {
                eventSL.Insert(NewRecord);
                if(eventSL.Message != null) Helper.Auxiliary.ShowMessage("SQL Error", eventSL.Message, this);
                else Id = NewRecord.Id;
            }
            
            Close();
        }

        private void btCancel_Click(object sender, RoutedEventArgs e) {
            // Closes without storing; Id remains -1.
            Close();
        }
        #endregion
    }
}
