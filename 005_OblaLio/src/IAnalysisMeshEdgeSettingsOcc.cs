namespace OblaLio
{
    // Occurrence API

    /// <summary>
    /// Definition for flexible mesh settings for edge (nominal edge).
    /// </summary>
    [ProductAccess(ProductType.Occurrence)]
    [ProductAccess(ProductType.Occurrence, ProductType.CAE)]
    public interface IAnalysisMeshEdgeSettingsOcc : IAnalysisMeshEdgeSettings, IObjectWithFlexibleParameters<AnalysisMeshSettingsParameterType>, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IObjectWithFlexibleParameters<AnalysisMeshSettingsParameterType>>, IHasMoniker<IAnalysisMeshEdgeSettings>, IMelmedexMeshSettingsParameters, IOccurrence<IAnalysisMeshEdgeSettings>, IOccurrence, IHasMoniker<IOccurrence>, IObjectWithFlexibleParametersOcc<AnalysisMeshSettingsParameterType>, IOccurrence<IObjectWithFlexibleParameters<AnalysisMeshSettingsParameterType>>, IEvaluationOcc, IOccurrence<IEvaluation>
    {
        /// <summary>
        /// Returns the base settings represented by this occurrence.
        /// </summary>
        IAnalysisMeshEdgeSettings Original { get; }

        /// <summary>
        /// The base settings for the part containing this node, or for this object if it is not in an occurrence.
        /// </summary>
        IAnalysisMeshEdgeSettings Master { get; }

    }
}
