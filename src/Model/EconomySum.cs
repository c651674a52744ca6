namespace ValdaTia.Model
{
    /// <summary>
    /// Unlike Enrollment, it raises no change notifications, so later assignments don't reach bound
    /// views.
    /// </summary>
    public class EconomySum
    {
        public float SumTotalPrice { get; set; }   // součet ceny faktur
        public float SumDiscount   { get; set; }     // součet slev
        public float SumPrice { get; set; }          // součet ceny na účastníka
    }
}
