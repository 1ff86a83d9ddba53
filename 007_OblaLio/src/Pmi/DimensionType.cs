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
        /// <summary>A length measured along a curve and placed like an angle, on a circular leader (a new value after ApproximateDimension).</summary>
        AngularForm,
        SizeWithLinear,
        SizeWithDiameter,
        SizeWithRadius,
        SizeBetweenPoints,
        SizeBetweenLines,
        LocationWithLinear,
        LocationFromLine,
        LocationFromPoint,
        LocationFromBaseLine,
        Angular2Lines,
        AngularToThreePoint,
        AngularToTwoPoint,
        PMIAngularOrdinate,
        PMIAngularBaseline,
        ToleranceBetweenLines,
        ToleranceLinear,
        Linear = LinearDimension,
        Angular = AngularDimension,
        Radius = RadialDimension,
        Diameter = DiameterDimension,
        None = DtUnknown,
        Undefined = DtUnknown,
        Distance = LinearStraighttoStraight,
    }
}
