namespace ValdaTia.Model
{
    /// <summary>
    /// One rentable item of an order; Enable picks its template in ItemTemplateSelector.
    /// </summary>
    public class Item
    {
        public int Id { get; set; }
        public bool Enable { get; set; }
    }
}
