/*
 * Part mesh attributes from eVolume 0. The six moment members run from 6 to 11.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
	public enum _pmattribute
	{
		eVolume,
		eBoxDiagonalLength,
		eVisible,
		eCGx,
		eCGy,
		eCGz,
		eMIxx,
		eMIyy,
		eMIzz,
		eMIxy,
		eMIyz,
		eMIxz,
	} ;
}
