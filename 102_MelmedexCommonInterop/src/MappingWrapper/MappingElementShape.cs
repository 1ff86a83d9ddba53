/*
 * Element shapes; Unknown is -1, so Point is 0 and Tee is 10, and a default-initialized value
 * reads as Point, not Unknown.
 */
namespace Melmedex.Common.Interop.MappingWrapper
{
	public enum MappingElementShape
	{
		MappingElementUnknown = -1,
		MappingElementPoint,
		MappingElementLine,
		MappingElementTriangle,
		MappingElementQuadrilateral,
		MappingElementTetrahedra,
		MappingElementPyramid,
		MappingElementWedge,
		MappingElementHexahedra,
		MappingElementLayerHexahedra,
		MappingElementLayerWedge,
		MappingElementTee
	}
}
