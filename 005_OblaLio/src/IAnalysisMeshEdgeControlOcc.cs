namespace OblaLio
{
    // Occurrence API

    /// <summary>
    /// Placed instance of an anlaysis mesh edge size control.
    /// </summary>
    [ProductAccess(ProductType.Occurrence)]
    [ProductAccess(ProductType.Occurrence, ProductType.CAE)]
    public interface IAnalysisMeshEdgeControlOcc : IAnalysisMeshEdgeControl, IObjectWithFlexibleParameters<AnalysisMeshEdgeControlParameterType>, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IObjectWithFlexibleParameters<AnalysisMeshEdgeControlParameterType>>, IHasMoniker<IAnalysisMeshEdgeControl>, IOccurrence<IAnalysisMeshEdgeControl>, IOccurrence, IHasMoniker<IOccurrence>, IObjectWithFlexibleParametersOcc<AnalysisMeshEdgeControlParameterType>, IOccurrence<IObjectWithFlexibleParameters<AnalysisMeshEdgeControlParameterType>>, IEvaluationOcc, IOccurrence<IEvaluation>
    {
        /// <summary>
        /// Returns the base size control represented by this occurrence.
        /// </summary>
        IAnalysisMeshEdgeControl Original { get; }

        /// <summary>
        /// The base size control for the part containing this node, or for this object if it is not in an occurrence.
        /// </summary>
        IAnalysisMeshEdgeControl Master { get; }
    }
}
