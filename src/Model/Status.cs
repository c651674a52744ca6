/*
 * Status inherits everything from BaseIT and adds just an empty constructor.
 */
namespace ValdaTia.Model
{
	public class Status : BaseIT
	{
		public Status()
		{ }
	}
}
