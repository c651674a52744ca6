/*
 * Carries one integer count and three float totals as plain settable properties, with no logic or
 * validation.
 */
namespace ValdaTia.Model
{
    public class OrderSum
    {
        public int SumDayCount { get; set; }
        public float SumOrderPrice { get; set; }
        public float SumTotalPrice { get; set; }
        public float SumDiscount { get; set; }
    }
}
