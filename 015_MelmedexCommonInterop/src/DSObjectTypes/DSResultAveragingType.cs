/*
 * Averaging kinds numbered 0 to 8 with no gaps; 0, unaveraged, is also the default, and the
 * elemental kinds take 4 to 7.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSResultAveragingType : int
	{	// Members:
		kDSAveraging_Unaveraged = 0,
		kDSAveraging_Averaged = 1,
		kDSAveraging_NodalDifference = 2,
		kDSAveraging_NodalFraction = 3,
		kDSAveraging_ElementalDifference = 4,
		kDSAveraging_ElementalFraction = 5,
		kDSAveraging_ElementalMean = 6,
		kDSAveraging_ElementalMaximum = 7,
		kDSAveraging_PlyMaximum = 8
	}
}
