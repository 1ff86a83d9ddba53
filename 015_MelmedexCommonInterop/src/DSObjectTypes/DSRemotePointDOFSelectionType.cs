/*
 * Degree of freedom selection: program chooses 0 or manual 1.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSRemotePointDOFSelectionType : int
	{	// Members:
		kDOF_SELECTION_PROGRAM_CHOOSES = 0,
		kDOF_SELECTION_MANUAL = 1
	}
}
