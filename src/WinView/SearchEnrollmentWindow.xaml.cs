/*
 * Lets the user pick one enrollment of the current customer. On load it fills the collection
 * through EnrollmentSL, attaches Filter to the collection's default view and binds to itself. Each
 * change of the search text refreshes the view, which runs Filter again over every enrollment. OK
 * stores the chosen enrollment's event Id in IdEvent, which the caller reads after the window
 * closes.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using ValdaTia.Model;

namespace ValdaTia.WinView {
    /// <summary>
    /// Interaction logic for SearchEnrollmentWindow.xaml
    /// </summary>
    public partial class SearchEnrollmentWindow : Window {

        /// <summary>
        /// Stays -1 unless an enrollment is chosen with OK.
        /// </summary>
        public int IdEvent {get; private set;}

        public string SearchText {get; set;}

        public ObservableCollection<Enrollment> EnrollmentCollect {
            get {return _EnrollmentCollect;}
            set {_EnrollmentCollect = value;}
        }

        private ObservableCollection<Enrollment> _EnrollmentCollect = new ObservableCollection<Enrollment>();

        /// <summary>
        /// Null until Window_Loaded, which is why the TextChanged handler checks it before
        /// refreshing.
        /// </summary>
        private System.ComponentModel.ICollectionView view {get; set;}

        public SearchEnrollmentWindow() {
            InitializeComponent();
            IdEvent = -1;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e) {
            SqlLinq.EnrollmentSL enrollmentSL = new SqlLinq.EnrollmentSL();
            // The first argument names an event whose index SelectAll returns, as the tests show;
            // -1 names none. After an SQL error the window still opens, with whatever the
            // collection holds.
            enrollmentSL.SelectAll(-1, App.GParam.ActCustomer.Id, EnrollmentCollect);
            if(enrollmentSL.Message != null) Helper.Auxiliary.ShowMessage("SQL Error", enrollmentSL.Message, this);

            view = CollectionViewSource.GetDefaultView(EnrollmentCollect);
            view.Filter = Filter;
            this.DataContext = this;
        }

        /// <summary>
        /// Case-insensitive substring match on every shown column. An empty text shows all.
        /// </summary>
        private bool Filter(object obj) {
            Enrollment enrollment = obj as Enrollment;
            if(string.IsNullOrEmpty(SearchText)) return true;
            // The columns are joined with newlines, so a match cannot span two columns: code
            // "YOGA" and title "Morning" do not match "AM". The date is formatted as a short date
            // in the current culture.
            string shown = string.Join("\n", enrollment.EventCode, enrollment.EventTitle,
                enrollment.EventAppointment.ToString("d", CultureInfo.CurrentCulture), enrollment.PaymentTitle);
            return shown.IndexOf(SearchText, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private void tbSearch_TextChanged(object sender, TextChangedEventArgs e) {
            if(view != null) view.Refresh();
        }

        private void btOk_Click(object sender, RoutedEventArgs e) {
            Enrollment enrollment = liviCollect.SelectedItem as Enrollment;
            // With nothing selected the window still closes, and IdEvent stays -1.
            if(enrollment != null) IdEvent = enrollment.IdEvent;
            Close();
        }

        private void btCancel_Click(object sender, RoutedEventArgs e) {
            Close();
        }
    }
}
