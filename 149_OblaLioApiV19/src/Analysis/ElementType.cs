/*
 * Mesh element kinds; General and All are negative, and the entries after All count up from zero
 * in declaration order.
 */
namespace OblaLio.Api.V19.Analysis
{
    public enum ElementType
	{
		General = -2,
		All = -1,
		Tet10,
		Hex20,
		Wedge15,
		Pyramid13,
		Tri6,
		TriShell6,
		Quad8,
		QuadShell8,
		Line3,
		Point1,
		Tet4,
		Hex8,
		Wedge6,
		Pyramid5,
		Tri3,
		TriShell3,
		Quad4,
		QuadShell4,
		Line2,
		/// <summary>
		/// Equals 19, the count of entries from Tet10 (0) to Line2 (18); entries after it have
		/// larger values.
		/// </summary>
		NumElementTypes,
		Unknown,
		EMagLine,
		EMagArc,
		EMagCircle,
		Surface3,
		Surface4,
		Surface6,
		Surface8,
		Edge2,
		Edge3,
		Beam3,
		Beam4,
		GeneralPlaceholder,
		Polygon,
		ActualNumElementTypes
	}
}
