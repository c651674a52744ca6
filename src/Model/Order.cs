using System;

namespace ValdaTia.Model
{
    /// <summary>
    /// One rental order. DayCount, OrderPrice and Discount are not stored; Auxiliary.CalculateOrder
    /// derives them from the dates and prices.
    /// </summary>
    public class Order
    {
        public int Id { get; set; }
        public int IdCustomer { get; set; }
        public int IdPayment { get; set; }
        public string PaymentTitle { get; set; }
        public bool Paid { get; set; }
        public int IdState { get; set; }
        public float ItemPrice { get; set; }
        public float TotalPrice { get; set; }
        public DateTime Onset { get; set; }
        public DateTime Until { get; set; }
        public DateTime DT { get; set; }
        public bool UpdateTS { get; set; }
        public int DayCount { get; set; }
        public float OrderPrice { get; set; }
        public float Discount { get; set; }
    }
}
