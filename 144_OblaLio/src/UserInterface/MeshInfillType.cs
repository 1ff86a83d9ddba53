namespace OblaLio.UserInterface
{
    /// <summary>
    /// The interior pattern of a facet shell: none, a 2D pattern of holes, a 3D lattice of struts or a periodic
    /// surface. The values are those of the scripting API's infill type, which is converted to and from this one
    /// member by member. The lowercase names are the spellings the native glue uses for the same members.
    /// </summary>
    public enum MeshInfillType
    {
        None = 0,
        Square = 1,
        Triangle = 2,
        Hex = 3,
        Hex3D = 4,
        Lattice = 5,
        Custom = 6,
        CustomHole = 7,
        CustomRectangle = 8,
        CustomRectangleHole = 9,
        Tet = 10,
        Gyroid = 11,
        SchwarzD = 12,
        SchwarzP = 13,
        Irregular = 14,
        RegularCube = 15,
        RegularCubeWithCenter = 16,
        RegularCubeWithDiagonals = 17,
        RegularCubeWithSideCenters = 18,
        RegularCubeWithBottomCenter = 19,
        RegularCubeWithBottomCenterWithoutVerticals = 20,
        RegularDoublePyramidAndFaceDiagonals = 21,
        regularDoublePyramidAndVerticalFaceDiagonals = 22,
        regularDoublePyramidAndVerticalFaceDiagonalsAndCross = 23,
        RegularDoublePyramid = 24,
        RegularDiamond = 25,
        RegularDoublePyramidWithCross = 26,
        TriangleHoles = 27,
        HexHoles = 28,
        Neovius = 29,
        Lidinoid = 30,

        /// <summary>
        /// Cells that are solid shapes (drawn at the full thickness) and wall patterns (drawn as a clip plane's
        /// quad), which the scripting type does not hold: numbered after it.
        /// </summary>
        Spherical = 31,
        Cube = 32,
        Pyramid = 33,
        Octahedral = 34,
        Walls = 35,
        XWalls = 36,
        YWalls = 37,
        ZWalls = 38,
        XYZWalls = 39,

        // The regular lattices of the lattice test command, each with a wide (and a very wide) cell.
        PyramidLattice = 40,
        PyramidWideLattice = 41,
        StelliferousAsymmetricLattice = 42,
        StelliferousAsymmetricWideLattice = 43,
        StelliferousAsymmetricVeryWideLattice = 44,
        StraightLattice = 45,
        StraightWideLattice = 46,
        StellarSkewedLattice = 47,
        StellarSkewedWideLattice = 48,
        StellarSkewedVeryWideLattice = 49,

        // The preview's spellings: each takes the shader of the surface it is aliased to.
        Schwarz = SchwarzD,
        Diamond = SchwarzP,
        LidinoidCellular = Lidinoid,
        NeoviusCellular = Neovius,
        tet = Tet,
        gyroid = Gyroid,
        schwarzD = SchwarzD,
        schwarzP = SchwarzP,
        neovius = Neovius,
        lidinoid = Lidinoid,
        regularCube = RegularCube,
        regularCubeWithCenter = RegularCubeWithCenter,
        regularCubeWithDiagonals = RegularCubeWithDiagonals,
        regularCubeWithSideCenters = RegularCubeWithSideCenters,
        regularCubeWithBottomCenter = RegularCubeWithBottomCenter,
        regularCubeWithBottomCenterWithoutVerticals = RegularCubeWithBottomCenterWithoutVerticals,
        regularDoublePyramidAndFaceDiagonals = RegularDoublePyramidAndFaceDiagonals,
        regularDoublePyramid = RegularDoublePyramid,
        regularDiamond = RegularDiamond,
        regularDoublePyramidWithCross = RegularDoublePyramidWithCross,
    }
}
