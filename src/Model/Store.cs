/*
 * Store derives from BaseNotifyCTT, adding only an empty public parameterless constructor.
 */
namespace ValdaTia.Model
{
	public class Store : BaseNotifyCTT
	{
		public Store()
		{ }
	} // Class
}
