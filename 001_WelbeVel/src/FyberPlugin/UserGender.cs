namespace FyberPlugin
{
	/// <summary>
	/// Underlying values follow declaration order: male 0, female 1, other 2.
	/// </summary>
	public enum UserGender
	{
		/** Male */
		male,
		/** Female */
		female,
		/** Neutral gender */
		other
	}
}
