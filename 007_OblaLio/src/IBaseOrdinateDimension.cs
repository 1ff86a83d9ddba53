namespace OblaLio
{
    using OblaLio.Geometry;

    /// <summary>
    /// The base (zero) dimension of a set of ordinate dimensions, measured from one item along an
    /// alignment direction; the offset ordinate dimensions measure from it.
    /// </summary>
    public interface IBaseOrdinateDimension : IOrdinateDimension, IHasMoniker<IBaseOrdinateDimension>
    {
        new IMoniker<IBaseOrdinateDimension> GetTargetMoniker(IEvalContext sourceContext);

        // Properties
        new IMoniker<IBaseOrdinateDimension> Moniker { get; }
        new IBaseOrdinateDimensionDef Definition { get; }
        IDerivedGeometry ItemA { get; set; }
        AlignmentDirection AlignmentDirection { get; set; }
        ITrimmedCurve ResolvedProjectedTrimmedCurve { get; }
    }
}
