/*
 * Nine dimension kinds valued 0 to 8, Linear first and Count last.
 */
namespace OblaLio.Api.V13;

public enum DimensionType
{
	Linear,
	Diametric,
	Radial,
	Arc,
	Area,
	Volume,
	Mass,
	Angular,
	Count
}
