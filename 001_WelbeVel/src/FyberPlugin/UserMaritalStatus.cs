/*
 * Lists five marital status values, with single as value zero.
 */
namespace FyberPlugin
{
	public enum UserMaritalStatus
	{
		single,
		relationship,
		married,
		divorced,
		engaged
	}
}
