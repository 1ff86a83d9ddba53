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
        Spline
    }
}
