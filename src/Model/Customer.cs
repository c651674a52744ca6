/*
 * A bindable customer record whose setters raise OnPropertyChanged only when the new value
 * differs, so assigning the same value is silent. String properties compare with !=, which for
 * strings compares content, so an equal string held in a different instance also raises nothing.
 * Until they are assigned, ints are 0, strings are null and DT is DateTime.MinValue.
 */
using System;

namespace ValdaTia.Model
{
    /// <summary>
    /// One customer with the title of its status. Every setter notifies, so an edit window that
    /// clears its record shows the change.
    /// </summary>
    public class Customer : BaseNotify
    {
        /// <summary>
        /// CustomerUserControl passes this Id to CustomerSL and compares it with
        /// App.GParam.ActCustomer.Id to find out whether the deleted customer was the active one.
        /// </summary>
        private int _Id;
        public int Id
        {
            get { return _Id; }
            set { if (value != _Id) { _Id = value; OnPropertyChanged("Id"); } }
        }
        private int _IdStatus;
        public int IdStatus
        {
            get { return _IdStatus; }
            set { if (value != _IdStatus) { _IdStatus = value; OnPropertyChanged("IdStatus"); } }
        }
        /// <summary>
        /// StatusTitle is stored next to IdStatus, and nothing in this class keeps the two in step;
        /// whoever sets one has to set the other.
        /// </summary>
        private string _StatusTitle;
        public string StatusTitle
        {
            get { return _StatusTitle; }
            set { if (value != _StatusTitle) { _StatusTitle = value; OnPropertyChanged("StatusTitle"); } }
        }
        private string _IdentNumber;
        public string IdentNumber
        {
            get { return _IdentNumber; }
            set { if (value != _IdentNumber) { _IdentNumber = value; OnPropertyChanged("IdentNumber"); } }
        }
        private string _FirstName;
        public string FirstName
        {
            get { return _FirstName; }
            set { if (value != _FirstName) { _FirstName = value; OnPropertyChanged("FirstName"); } }
        }
        private string _LastName;
        public string LastName
        {
            get { return _LastName; }
            set { if (value != _LastName) { _LastName = value; OnPropertyChanged("LastName"); } }
        }
        /// <summary>
        /// Age is a plain int with no range check in this class; any value, negative ones included,
        /// is stored and reported.
        /// </summary>
        private int _Age;
        public int Age
        {
            get { return _Age; }
            set { if (value != _Age) { _Age = value; OnPropertyChanged("Age"); } }
        }
        private string _Street;
        public string Street
        {
            get { return _Street; }
            set { if (value != _Street) { _Street = value; OnPropertyChanged("Street"); } }
        }
        private string _HouseNumber;
        public string HouseNumber
        {
            get { return _HouseNumber; }
            set { if (value != _HouseNumber) { _HouseNumber = value; OnPropertyChanged("HouseNumber"); } }
        }
        private string _ZipCode;
        public string ZipCode
        {
            get { return _ZipCode; }
            set { if (value != _ZipCode) { _ZipCode = value; OnPropertyChanged("ZipCode"); } }
        }
        private string _City;
        public string City
        {
            get { return _City; }
            set { if (value != _City) { _City = value; OnPropertyChanged("City"); } }
        }
        private string _Country;
        public string Country
        {
            get { return _Country; }
            set { if (value != _Country) { _Country = value; OnPropertyChanged("Country"); } }
        }
        private string _Email;
        public string Email
        {
            get { return _Email; }
            set { if (value != _Email) { _Email = value; OnPropertyChanged("Email"); } }
        }
        private string _Phone;
        public string Phone
        {
            get { return _Phone; }
            set { if (value != _Phone) { _Phone = value; OnPropertyChanged("Phone"); } }
        }
        /// <summary>
        /// DT has no default set here, so a customer that has not been filled in carries
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _DT;
        public DateTime DT
        {
            get { return _DT; }
            set { if (value != _DT) { _DT = value; OnPropertyChanged("DT"); } }
        }
        private bool _UpdateTS;
        public bool UpdateTS
        {
            get { return _UpdateTS; }
            set { if (value != _UpdateTS) { _UpdateTS = value; OnPropertyChanged("UpdateTS"); } }
        }
    }
}
