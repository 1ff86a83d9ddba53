namespace OblaLio
{
    /// <summary>
    /// The gravity acting on the whole model (an acceleration condition of a gravity definition).
    /// </summary>
    public interface IGravityCondition : INominalBoundaryCondition, ICompositeFaceObject, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<INominalBoundaryCondition>, IHasMeshReplaceableReference, IHasName, ISpecialResultsEvaluation
    {
    }
}
