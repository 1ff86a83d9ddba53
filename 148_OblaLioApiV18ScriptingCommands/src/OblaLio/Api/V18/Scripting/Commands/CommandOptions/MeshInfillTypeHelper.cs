namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Maps MeshInfillType between the scripting API and the UserInterface enum one name at a time.
    /// Any value without a case maps to None, so a member added to only one enum quietly becomes no
    /// infill.
    /// </summary>
    internal static class MeshInfillTypeHelper
    {
        internal static OblaLio.UserInterface.MeshInfillType GetInternalInfillType(this MeshInfillType type)
        {
            switch (type)
            {
                case MeshInfillType.None:
                    return OblaLio.UserInterface.MeshInfillType.None;
                case MeshInfillType.Square:
                    return OblaLio.UserInterface.MeshInfillType.Square;
                case MeshInfillType.Hex:
                    return OblaLio.UserInterface.MeshInfillType.Hex;
                case MeshInfillType.Hex3D:
                    return OblaLio.UserInterface.MeshInfillType.Hex3D;
                case MeshInfillType.Lattice:
                    return OblaLio.UserInterface.MeshInfillType.Lattice;
                case MeshInfillType.Custom:
                    return OblaLio.UserInterface.MeshInfillType.Custom;
                case MeshInfillType.CustomHole:
                    return OblaLio.UserInterface.MeshInfillType.CustomHole;
                case MeshInfillType.CustomRectangle:
                    return OblaLio.UserInterface.MeshInfillType.CustomRectangle;
                case MeshInfillType.CustomRectangleHole:
                    return OblaLio.UserInterface.MeshInfillType.CustomRectangleHole;
                case MeshInfillType.Tet:
                    return OblaLio.UserInterface.MeshInfillType.Tet;
                case MeshInfillType.Gyroid:
                    return OblaLio.UserInterface.MeshInfillType.Gyroid;
                case MeshInfillType.SchwarzD:
                    return OblaLio.UserInterface.MeshInfillType.SchwarzD;
                case MeshInfillType.SchwarzP:
                    return OblaLio.UserInterface.MeshInfillType.SchwarzP;
                case MeshInfillType.Irregular:
                    return OblaLio.UserInterface.MeshInfillType.Irregular;
                case MeshInfillType.RegularCube:
                    return OblaLio.UserInterface.MeshInfillType.RegularCube;
                case MeshInfillType.RegularCubeWithCenter:
                    return OblaLio.UserInterface.MeshInfillType.RegularCubeWithCenter;
                case MeshInfillType.RegularCubeWithDiagonals:
                    return OblaLio.UserInterface.MeshInfillType.RegularCubeWithDiagonals;
                case MeshInfillType.RegularCubeWithSideCenters:
                    return OblaLio.UserInterface.MeshInfillType.RegularCubeWithSideCenters;
                case MeshInfillType.RegularCubeWithBottomCenter:
                    return OblaLio.UserInterface.MeshInfillType.RegularCubeWithBottomCenter;
                case MeshInfillType.RegularCubeWithBottomCenterWithoutVerticals:
                    return OblaLio.UserInterface.MeshInfillType.RegularCubeWithBottomCenterWithoutVerticals;
                case MeshInfillType.RegularDoublePyramidAndFaceDiagonals:
                    return OblaLio.UserInterface.MeshInfillType.RegularDoublePyramidAndFaceDiagonals;
                case MeshInfillType.RegularDoublePyramid:
                    return OblaLio.UserInterface.MeshInfillType.RegularDoublePyramid;
                case MeshInfillType.RegularDiamond:
                    return OblaLio.UserInterface.MeshInfillType.RegularDiamond;
                case MeshInfillType.RegularDoublePyramidWithCross:
                    return OblaLio.UserInterface.MeshInfillType.RegularDoublePyramidWithCross;
                case MeshInfillType.TriangleHoles:
                    return OblaLio.UserInterface.MeshInfillType.TriangleHoles;
                case MeshInfillType.HexHoles:
                    return OblaLio.UserInterface.MeshInfillType.HexHoles;
                default:
                    // Any scripting value without a case becomes None, not an exception.
                    return OblaLio.UserInterface.MeshInfillType.None;
            }
        }
    }
}
