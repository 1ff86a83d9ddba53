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
        Fan
    }
}
