/*
 * Lists education levels from none to doctorate, with other as value zero.
 */
namespace FyberPlugin
{
	public enum UserEducation
	{
		other,
		none,
		high_school,
		in_college,
		some_college,
		associates,
		bachelors,
		masters,
		doctorate
	}
}
