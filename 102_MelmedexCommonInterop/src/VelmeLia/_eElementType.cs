namespace Melmedex.Common.Interop.VelmeLia
{
	/// <summary>
	/// Explicit codes from -2; the quadratic types occupy 0 to 9 and the linear types 10 to 19.
	/// </summary>
	public enum _eElementType
	{
		kAnsGeneral = -2,             //!< General element shape handling used by polys and graphical editing
		kAnsAll = -1,                 //!< All element types
		kAnsTet10 = 0,                //!< Quadratic Tetrahedra with 4 corner and 6 mid nodes
		kAnsHex20,                    //!< Quadratic hexahedra with 8 corner and 12 mid nodes
		kAnsWedge15,                  //!< Quadratic wedge element with 6 corner and 9 mid nodes
		kAnsPyramid13,                //!< Quadratic pyramid element with 5 corner and 8 mid nodes
		kAnsTri6,                     //!< Quadratic triangle with 3 corner and 3 mid nodes
		kAnsTriShell6,                //!< Quadratic triangle with 3 corner and 3 mid nodes for shell elements
		/// <summary>
		/// Eight nodes total: four corner and four mid.
		/// </summary>
		kAnsQuad8,                    //!< Quadratic quadrilateral with 4 nodes and 4 mid nodes
		kAnsQuadShell8,               //!< Quadratic quadrilateral with 4 nodes and 4 mid nodes for shell elements
		kAnsLine3,                    //!< Quadratic one dimensional element with 2 corner and 1 mid nodes
		kAnsPoint1,                   //!< One dimensional element with 1 Nodes
		kAnsTet4,                     //!< Linear Tetrahedra with 4 corner nodes
		kAnsHex8,                     //!< Linear hexahedra with 8 corner nodes
		kAnsWedge6,                   //!< Linear wedge element with 6 corner nodes
		kAnsPyramid5,                 //!< Linear pyramid element with 5 corner nodes
		kAnsTri3,                     //!< Linear triangle with 3 corner nodes
		kAnsTriShell3,                //!< Linear triangle with 3 corner nodes for shell elements
		kAnsQuad4,                    //!< Linear quadrilateral with 4 corner nodes
		kAnsQuadShell4,               //!< Linear quadrilateral with 4 corner nodes for shell elements
		kAnsLine2,                    //!< Linear one dimensional element with 2 corner nodes
		/// <summary>
		/// Equals 20, the count of the types listed from 0 upwards; types declared after it are not
		/// counted.
		/// </summary>
		kAnsNumElementTypes,          //!< Total number of element types
		/// <summary>
		/// Has the value 21, not -1, despite its comment.
		/// </summary>
		kAnsUnknown,                  //!< Unknown element type. Maps to enum -1 which is an invalid value, but we don't use -1 in code so this can't be a negative value.
		/// <summary>
		/// Types from here on lie beyond kAnsNumElementTypes, so tables sized by that count do not
		/// cover them.
		/// </summary>
		kAnsEMagLine,                 //!< Quadratic one dimensional element with 2 corner nodes for Electromagnetic applications
		kAnsEMagArc,                  //!< Quadratic one dimensional element with 2 corner nodes for Electromagnetic applications
		kAnsEMagCircle,               //!< Quadratic circular figure with conical origina and radus for Electromagnetic applications
		kAnsSurface3,                 //!< Quadratic Surface effect element with 3 nodes in a triangular configuration 
		kAnsSurface4,                 //!< Quadratic Surface effect element with 4 nodes in a square configuration 
		kAnsSurface6,                 //!< Quadratic Surface effect element with 6 nodes in a triangular configuration - 3 surface, 3 radial - for axisymmterics
		kAnsSurface8,                 //!< Quadratic Surface effect element with 8 nodes in a square configuration - 4 surface, 4 radial - for axisymmetrics
		kAnsEdge2,	                  //!< Linear one dimensional edge element for CONTA175
		kAnsEdge3,	                  //!< Quadratic one dimensional edge element for CONTA175
		kAnsBeam3,
	    kAnsBeam4,
		kAnsGeneralPlaceholder,       //!< Placeholder for lower order to higher order general elements
		kAnsPolygon,                  //!< pseudo element type for polygon element, originally introduced for hanging node
		/// <summary>
		/// Equals 36, one past kAnsPolygon; covers every type with a non-negative code.
		/// </summary>
		kAnsActualNumElementTypes
	}
}
