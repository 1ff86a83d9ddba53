namespace OblaLio.Pmi
{
    /// <summary>
    /// The kind of an imported or exported dimension, in the spellings the translators use; the
    /// short forms are aliases of the dimension kinds they name.
    /// </summary>
    public enum DimensionType
    {
        DtUnknown,
        LinearDimension,
        LinearStraighttoStraight,
        AngularDimension,
        RadialDimension,
        DiameterDimension,
        LengthRadialDimension,
        LengthDiameterDimension,
        DiameterLengthDimension,
        ArcLengthDimension,
        AperiodicArcLengthDimension,
        CurveLength,
        BasicDimension,
        ApproximateDimension,
        Linear = LinearDimension,
        Angular = AngularDimension,
        Radius = RadialDimension,
        Diameter = DiameterDimension,
    }
}
