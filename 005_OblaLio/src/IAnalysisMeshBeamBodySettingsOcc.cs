namespace OblaLio
{
    /// <summary>
    /// Definition for flexible mesh settings for line body.
    /// </summary>
    public interface IAnalysisMeshBeamBodySettingsOcc : IAnalysisMeshBeamBodySettings, IObjectWithFlexibleParameters<AnalysisMeshSettingsParameterType>, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IObjectWithFlexibleParameters<AnalysisMeshSettingsParameterType>>, IHasMoniker<IAnalysisMeshBeamBodySettings>, IMelmedexMeshSettingsParameters, IOccurrence<IAnalysisMeshBeamBodySettings>, IOccurrence, IHasMoniker<IOccurrence>, IObjectWithFlexibleParametersOcc<AnalysisMeshSettingsParameterType>, IOccurrence<IObjectWithFlexibleParameters<AnalysisMeshSettingsParameterType>>, IEvaluationOcc, IOccurrence<IEvaluation>
    {
        /// <summary>
        /// Returns the base settings represented by this occurrence.
        /// </summary>
        IAnalysisMeshBeamBodySettings Original { get; }
        /// <summary>
        /// The base settings for the part containing this node, or for this object if it is not in an occurrence.
        /// </summary>
        IAnalysisMeshBeamBodySettings Master { get; }

    }
}
