/*
 * Lists four orientation values, with unknown as the last member.
 */
namespace FyberPlugin
{
	public enum UserSexualOrientation
	{
		straight,
		bisexual,
		gay,
		unknown
	}
}
