using ScriptFoundation.Source;

namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// None is 0 and is the default. The numbers follow declaration order, so HexHoles is 25;
    /// adding a member anywhere but the end renumbers every later member and any stored number.
    /// </summary>
    public enum MeshInfillType
    {
        None,
        Square,
        Hex,
        Hex3D,
        Lattice,
        Custom,
        CustomHole,
        CustomRectangle,
        CustomRectangleHole,
        Tet,
        Gyroid,
        SchwarzD,
        SchwarzP,
        Irregular,
        RegularCube,
        RegularCubeWithCenter,
        RegularCubeWithDiagonals,
        RegularCubeWithSideCenters,
        RegularCubeWithBottomCenter,
        RegularCubeWithBottomCenterWithoutVerticals,
        RegularDoublePyramidAndFaceDiagonals,
        RegularDoublePyramid,
        RegularDiamond,
        RegularDoublePyramidWithCross,
        TriangleHoles,
        HexHoles
    }
}
