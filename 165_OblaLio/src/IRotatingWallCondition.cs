using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// A wall turning about a remote origin.
    /// </summary>
    public interface IRotatingWallCondition : IRemoteCondition, INominalBoundaryCondition, ICompositeFaceObject, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<INominalBoundaryCondition>, IHasMeshReplaceableReference, IHasName, ISpecialResultsEvaluation, IHasOrigin
    {
    }
}
