/// <summary>
/// The lattice codes of the program's own native lattice code: the strut cells that
/// ConnectedLattice.ToLatticeTypeInternal maps infill types to (kUninitializedNode for none), then
/// the spine shapes that Module1.ConvertToSpineType maps to the lattice library's spine types, in
/// the order it tests them.
/// </summary>
public enum LatticeTypeInternal
{
	kUninitializedNode,
	kRegularCube,
	kRegularCubeWithCenter,
	kRegularCubeWithSideCenters,
	kRegularCubeWithBottomCenter,
	kRegularCubeWithBottomCenterWithoutVerticals,
	kRegularCubeWithDiagonals,
	kRegularDoublePyramidAndFaceDiagonals,
	kRegularDoublePyramidAndVerticalFaceDiagonals,
	kRegularDoublePyramidAndVerticalFaceDiagonalsAndCross,
	kRegularDoublePyramid,
	kRegularDiamond,
	kRegularDoublePyramidWithCross,
	kTetrahedron,
	Line,
	Sphere,
	MobiusStrip,
	Plane,
	Mesh,
	Cylinder,
	Torus,
	KLEIN,
	CYLINDER_S_CLOSED,
	CYLINDER_S_OPEN,
	CUBOID_EDGE_BASED,
	CUBOID_VERTEX_BASED,
	Custom,
}
