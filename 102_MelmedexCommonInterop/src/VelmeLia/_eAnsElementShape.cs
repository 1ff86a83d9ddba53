namespace Melmedex.Common.Interop.VelmeLia
{
	/// <summary>
	/// Values are passed as raw integers across COM, so explicit and implicit numbering must stay
	/// fixed; kAnsNoShape is 0 and kAnsOLine is 9.
	/// </summary>
	public enum _eAnsElementShape
	{
		/// <summary>
		/// Negative values come before the implicit run, which restarts counting from kAnsNoShape =
		/// 0.
		/// </summary>
		kAnsGeneralShape = -2,
		kAnsUnknownShape = -1,    //!< Unknown shape.  Use when it doesn't fit another definition
		kAnsNoShape,              //!< No shape
		kAnsTetrahedra,           //!< Tetrahedra shape
		kAnsHexahedra,            //!< Hexahedra shape
		kAnsWedge,                //!< Wedge shape
		kAnsPyramid,              //!< Pyramid shape
		kAnsTriangle,             //!< Triangle shape
		kAnsQuadrilateral,        //!< Quadrilateral shape
		kAnsLine,                 //!< Line shape
		kAnsPoint,                //!< Point shape
		kAnsOLine                 //!< Oriented Line shape
	}
}
