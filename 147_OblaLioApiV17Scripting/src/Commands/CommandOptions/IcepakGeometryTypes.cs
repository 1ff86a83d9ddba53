/*
 * Icepak geometry kinds with implicit values from UnknownGeometry at 0 to Fan at 22, so the
 * default is UnknownGeometry. Values follow declaration order, so inserting a member renumbers
 * every member after it.
 */
using ScriptFoundation.Source;

namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    public enum IcepakGeometryTypes
    {
        UnknownGeometry,
        AxisAlignedRectangle,
        Circle,
        InclinedRectangle,
        TwoDimensionalPolygon,
        AxisAlignedBox,
        Cylinder,
        Ellipsoid,
        EllipticalCylinder,
        ThreeDimensionalPolygon,
        TetMesh,
        ThreeDimensionalPolygonWithCurvedEdgesX,
        ThreeDimensionalPolygonWithCurvedEdgesY,
        ThreeDimensionalPolygonWithCurvedEdgesZ,
        AnnularCylinder,
        Frustum,
        AnnularFrustum,
        ShelledBox,
        TetMeshVeryCoarse,
        TetMeshCoarse,
        TetMeshFine,
        TetMeshVeryFine,
        Fan
    }
}
