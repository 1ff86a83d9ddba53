namespace OblaLio
{
    /// <summary>
    /// Placed instance of the mesh data container of a part. Besides the occurrence relations it
    /// derives from ITransformOcc, so the container is tied to the placement of its part
    /// occurrence, unlike the other occurrence interfaces here.
    /// </summary>
    [ProductAccess(ProductType.Occurrence)]
    [ProductAccess(ProductType.Occurrence, ProductType.CAE)]
    public interface IAnalysisMeshDataContainerOcc : IAnalysisMeshDataContainer, IAnalysisMeshInputs, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IMelmedexMeshDataContainer, IAnalysisMeshOutputs, IOccurrence<IAnalysisMeshDataContainer>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation>, ITransformOcc
    {
        /// <summary>
        /// Returns the base edit requests represented by this occurrence.
        /// </summary>
        IAnalysisMeshDataContainer Original { get; }
        /// <summary>
        /// The base meshing definition for the part containing this node, or for this object if it is not in an occurrence.
        /// </summary>
        IAnalysisMeshDataContainer Master { get; }

    }

}
