/*
 * Holds one payment record as plain properties: who was charged, for what, the total and discount,
 * whether it is paid, and a timestamp. Unlike the other models, it raises no change notifications,
 * so bound views do not refresh when its values change.
 */
using System;

namespace ValdaTia.Model
{
    public class Economy
    {
        private string _Type;
        public string Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        private string _CustomerName;
        public string CustomerName
        {
            get { return _CustomerName; }
            set { _CustomerName = value; }
        }
        private string _Code;
        public string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }
        private string _Number;
        public string Number
        {
            get { return _Number; }
            set { _Number = value; }
        }
        private string _PaymentTitle;
        public string PaymentTitle
        {
            get { return _PaymentTitle; }
            set { _PaymentTitle = value; }
        }
        /// <summary>
        /// Defaults to false until set.
        /// </summary>
        private bool _Paid;
        public bool Paid
        {
            get { return _Paid; }
            set { _Paid = value; }
        }
        private float _TotalPrice;
        public float TotalPrice
        {
            get { return _TotalPrice; }
            set { _TotalPrice = value; }
        }
        private float _Discount;
        public float Discount
        {
            get { return _Discount; }
            set { _Discount = value; }
        }
        /// <summary>
        /// DateTime is a value type, so an unset record holds DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _DT;
        public DateTime DT
        {
            get { return _DT; }
            set { _DT = value; }
        }
    }
}
