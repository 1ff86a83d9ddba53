namespace OblaLio
{
	/// <summary>
	/// Only the names SoftLanding and HardLanding are given here.
	/// </summary>
	public enum AnimatorRatioType
	{
		SoftLanding,
		HardLanding
	}
}
