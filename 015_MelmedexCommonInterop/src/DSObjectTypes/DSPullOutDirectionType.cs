namespace Melmedex.Common.Interop.DSObjectTypes
{
	/// <summary>
	/// Zero is the positive direction. Both directions is a separate value, 2, not a flag
	/// combination.
	/// </summary>
	public enum DSPullOutDirectionType : int
	{	// Members:
		kDSPullOutDirectionPositive = 0,
		kDSPullOutDirectionNegative = 1,
		kDSPullOutDirectionBoth = 2
	}
}
