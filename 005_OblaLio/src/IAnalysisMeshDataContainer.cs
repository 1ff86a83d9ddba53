namespace OblaLio
{
    /// <summary>
    /// Container for the mesh inputs and outputs of a part.
    /// </summary>
    [ProductAccess(ProductType.Occurrence, ProductType.Definition)]
    [ProductAccess(ProductType.Occurrence, ProductType.Definition, ProductType.CAE)]
    public interface IAnalysisMeshDataContainer : IAnalysisMeshInputs, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IMelmedexMeshDataContainer, IAnalysisMeshOutputs
    {
        /// <summary>
        /// Gets the moniker that identifies this data container under the given source context.
        /// </summary>
        new IMoniker<IAnalysisMeshDataContainer> GetTargetMoniker(IEvalContext sourceContext);
    }
}
