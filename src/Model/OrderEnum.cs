/*
 * Lists order states, where All is explicitly 0 and Reserved through Archived implicitly take 1 to
 * 5.
 */
namespace ValdaTia.Model
{
	public enum OrderEnum
	{
		All = 0,
		Reserved,
		Loaned,
		Exceeded,
		GetBack,
		Archived
	}
}
