/*
 * Validation display styles, from DisplayScaledSphere at 0 to DisplayContours at 6.
 */
namespace Melmedex.Common.Interop.MappingWrapper
{
	public enum MappingValidationDisplayOption
	{
		DisplayScaledSphere,
		DisplayColoredSphere,
		DisplayBoxes,
		DisplayColoredPoints,
		DisplayColoredDiamonds,
		DisplayIsolines,
		DisplayContours
	}
}
