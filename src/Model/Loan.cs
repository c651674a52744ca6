using System;

namespace ValdaTia.Model
{
    /// <summary>
    /// One order that holds an item: who has it, in which state and for which period.
    /// </summary>
    public class Loan
    {
        public int IdOrder { get; set; }
        public string CustomerName { get; set; }
        public string State { get; set; }
        public DateTime Onset { get; set; }
        public DateTime Until { get; set; }
    }
}
