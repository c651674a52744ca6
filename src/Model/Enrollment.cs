/*
 * Holds one customer's enrollment in an event, with event, customer and payment details copied in
 * as plain properties. Only IdPayment, Paid, CountMember, TotalPrice and UpdateTS raise
 * OnPropertyChanged from BaseNotify, and only when the value actually changes, so bound views see
 * edits to those five alone. RegistrationNumber is computed on each read from DT, IdEvent and
 * IdCustomer.
 */
using System;

namespace ValdaTia.Model
{
    public class Enrollment: BaseNotify
    {
        private int _IdPayment;          
        private bool _Paid;            
        private int _CountMember;     
        private float _TotalPrice;    
        private bool _UpdateTS;       
        public int IdEvent           { get; set; }
        public int IdCustomer        { get; set; }
        public DateTime DT           { get; set; }
        public float EventPrice      { get; set; }
        public float Discount        { get; set; }
        public string EventCode      { get; set; }
        public string EventTitle     { get; set; }
        public DateTime EventAppointment   { get; set; }
        public string EventText      { get; set; }
        public string CustomerName   { get; set; }
        public string PaymentTitle   { get; set; }
        public int IdPayment         
        {
            get { return _IdPayment; }
            set 
            {
                // Skipping equal values means no notification fires when nothing changed, and the
                // other notifying setters follow the same pattern.
                if (_IdPayment != value)
                {
                    _IdPayment = value;
                    this.OnPropertyChanged("IdPayment");
                }
            }
        }
        public bool Paid         
        {
            get { return _Paid; }
            set 
            {
                if (_Paid != value)
                {
                    _Paid = value;
                    this.OnPropertyChanged("Paid");
                }
            }
        }
        public int CountMember
        {
            get { return _CountMember; }
            set 
            {
                if (_CountMember != value)
                {
                    _CountMember = value;
                    this.OnPropertyChanged("CountMember");
                }
            }
        }
        public float TotalPrice
        {
            get { return _TotalPrice; }
            set 
            {
                if (_TotalPrice != value)
                {
                    _TotalPrice = value;
                    this.OnPropertyChanged("TotalPrice");
                }
            }
        }        
        public bool UpdateTS
        {
            get { return _UpdateTS; }
            set 
            {
                if (_UpdateTS != value)
                {
                    _UpdateTS = value;
                    this.OnPropertyChanged("UpdateTS");
                }
            }
        } 
        public string RegistrationNumber
        {
            // The yy-MM format takes DT's two-digit year and month, so a DT in month 3 of a year
            // ending in 24, with IdEvent 7 and IdCustomer 42, gives 24-03-007-042. D3 pads each id
            // to three digits, and longer ids print in full.
            get { return String.Format("{0:yy-MM}-{1:D3}-{2:D3}", DT, IdEvent, IdCustomer); }
        }       
    }
}
