using System;

namespace Melmedex.Common.Interop.VelmeLia
{
	/// <summary>
	/// Bit flags meant to be OR-ed together, e.g. kFromFile | kNoErrorCheck is 2049; members are
	/// not in numeric order.
	/// </summary>
	public enum _eCommitFilters
	{
		kFromFile = 1,                //!< Commited Mesh came from a file and thus was error checked
		kStandardize = 1024,          //!< Makes sure the Element Type goes with the block that was committed
		kStrictStruct = 8192,         //!< Will fail commit if node block size is incorrect
		/// <summary>
		/// Bit 29 (0x20000000), the same bit as kQueryOption in the query filters.
		/// </summary>
		kCommitOption = 536870912,    //!< Used by APIs that commit mesh
		kSharedNodes = 32768,         //!< Loop through mesh data to find nodes that are at the same location
		kNoErrorCheck = 2048,         //!< Don't check the passed in information
		kIndependentOnly = 16384      //!< commit's only independent part (used in APDL mesher)
	}; 
}
