using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// A force applied at a remote origin and carried to the condition's faces.
    /// </summary>
    public interface IRemoteForceCondition : IRemoteCondition, INominalBoundaryCondition, ICompositeFaceObject, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<INominalBoundaryCondition>, IHasMeshReplaceableReference, IHasName, ISpecialResultsEvaluation, IHasOrigin
    {
    }
}
