namespace OblaLio
{
	/// <summary>
	/// Quadratic is SoftLanding, which eases out quadratically; Linear moves in equal steps.
	/// </summary>
	public enum AnimatorRatioType
	{
		SoftLanding,
		HardLanding,
		Linear,
		Quadratic = SoftLanding,
		// The flyouts' smooth show and hide: the soft landing.
		Smooth = SoftLanding
	}
}
