/*
 * Holds a single member, narrow bands, with the value 0.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSOctaveBandType : int
	{	// Members:
		kOctaveBand_NarrowBands = 0
	}
}
