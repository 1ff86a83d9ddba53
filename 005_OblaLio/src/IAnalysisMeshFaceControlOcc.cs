namespace OblaLio
{
    // Occurrence API

    /// <summary>
    /// Placed instance of an analysis mesh face size control.
    /// </summary>
    [ProductAccess(ProductType.Occurrence)]
    [ProductAccess(ProductType.Occurrence, ProductType.CAE)]
    public interface IAnalysisMeshFaceControlOcc : IAnalysisMeshFaceControl, IObjectWithFlexibleParameters<AnalysisMeshFaceControlParameterType>, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IObjectWithFlexibleParameters<AnalysisMeshFaceControlParameterType>>, IHasMoniker<IAnalysisMeshFaceControl>, IOccurrence<IAnalysisMeshFaceControl>, IOccurrence, IHasMoniker<IOccurrence>, IObjectWithFlexibleParametersOcc<AnalysisMeshFaceControlParameterType>, IOccurrence<IObjectWithFlexibleParameters<AnalysisMeshFaceControlParameterType>>, IEvaluationOcc, IOccurrence<IEvaluation>
    {
        /// <summary>
        /// Returns the base size control represented by this occurrence.
        /// </summary>
        IAnalysisMeshFaceControl Original { get; }

        /// <summary>
        /// The base size control for the part containing this node, or for this object if it is not in an occurrence.
        /// </summary>
        IAnalysisMeshFaceControl Master { get; }
    }
}
