using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// A point mass at a remote origin, attached to the condition's faces.
    /// </summary>
    public interface IMassCondition : IRemoteCondition, INominalBoundaryCondition, ICompositeFaceObject, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<INominalBoundaryCondition>, IHasMeshReplaceableReference, IHasName, ISpecialResultsEvaluation, IHasOrigin
    {
    }
}
