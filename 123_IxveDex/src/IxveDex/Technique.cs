namespace DxWrapper
{
	/// <summary>
	/// The drawing technique a pass runs under (Device.TechniqueInternal); Empty is none.
	/// </summary>
	public enum Technique
	{
		Empty = 0,
		Normal,
		Flat,
		Shade,
		Set,
		Shadow,
		Picking,
		DxDirect
	}
}
