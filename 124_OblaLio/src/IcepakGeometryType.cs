namespace OblaLio
{
    /// <summary>
    /// The numbering is implicit, starting at zero with UnknownGeometry, so inserting a member
    /// shifts every later value.
    /// </summary>
    public enum IcepakGeometryType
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
        /// <summary>
        /// The TetMesh fineness variants are separate members rather than a flag combined with
        /// TetMesh.
        /// </summary>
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
        Fan,

        // 171 IcepakTranslator's spellings of the same shapes; its CAD mesh kinds are the TetMesh
        // finenesses by the facet quality it writes for each (1 very coarse to 5 very fine).
        AxisAlgnRect = AxisAlignedRectangle,
        InclRect = InclinedRectangle,
        Polygon = TwoDimensionalPolygon,
        AxisAlgnBox = AxisAlignedBox,
        EllipticCylinder = EllipticalCylinder,
        ThreeDPlnr = ThreeDimensionalPolygon,
        ThickBox = ShelledBox,
        CADSheetMetal = TetMeshVeryCoarse,
        SheetMetal = TetMeshCoarse,
        CADModel = TetMesh,
        ENCrect = TetMeshFine,
        SQUareENCrect = TetMeshVeryFine,
        Invalid = UnknownGeometry,

        // Cylinders with holes, written as cylinders (171 IcepakTranslator): kinds of their own, next numbers.
        RoundHole = Fan + 1,
        HoleFilletAllEdges,
        HoleTapered
    }
}
