namespace OblaLio.SheetMetal
{
    public enum BendGeometryType
    {
        /// <summary>
        /// Cylinder is the zero default.
        /// </summary>
        Cylinder,
        Cone,
        GeneralizedCone,
        Spline,
        /// <summary>
        /// A sharp bend: the walls meet at an edge, with no bend face.
        /// </summary>
        Sharp
    }
}
