/*
 * Chooses whether to scale to thickness; None, valued zero, is the default.
 */
namespace OblaLio.SheetMetal
{
	public enum SheetMetalScalingOptions
	{
		None = 0,
		ScaleToThickness = 1,
	}
}
