namespace Melmedex.Common.Interop.MelmedexBRep
{
	/// <summary>
	/// Explicit values 0 to 2 choose which geometry a traversal visits.
	/// </summary>
	public enum AnsBRepTraversalType
	{
		kAnsActiveBRep = 0,       //!< Integer values to distinguish Active/suppressed geometry
		kAnsAllBRep = 1,          //!< traverse entire model, regardless of BREP traversal settings
		/// <summary>
		/// Unlike kAnsAllBRep, it leaves out results of boolean operations.
		/// </summary>
		kOriginalBRep = 2         //!< traverse entire model excluding results of a boolean operation (appear anywhere in tree)		
	}
}
