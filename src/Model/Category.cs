/*
 * Defines Category, an empty BaseNotifyCTT subclass with a parameterless constructor.
 */
namespace ValdaTia.Model
{
    public class Category : BaseNotifyCTT
    {

        public Category()
        {
        }
        
    }
}
