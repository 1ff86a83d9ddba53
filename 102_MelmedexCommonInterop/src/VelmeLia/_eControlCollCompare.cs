/*
 * Three comparison outcomes for control collections, from 0 to 2.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
	public enum _eControlCollCompare
	{
		kMCCollSame = 0,
		kMCCollDiffer,
		kMCCollDifferByRefinement
	}; 
}
