namespace OblaLio
{
    /// <summary>
    /// An evaluation of an Datum Target Set Datum Feature.
    /// </summary>
    /// <remarks>
    /// An IDatumTargetSetDatumFeature cannot be constructed directly and must be created by from an IDatumTargetSetDatumFeatureDef.
    /// </remarks>
    public interface IDatumTargetSetDatumFeature : IDatumFeature, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDatumFeature>, IHasLayer, IHasVisibility
    {
        /// <summary>
        /// The definition on which this evaluation is based.
        /// </summary>
        new IDatumTargetSetDatumFeatureDef Definition { get; }
    }
}
