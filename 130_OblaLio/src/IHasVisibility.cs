namespace OblaLio
{
    /// <summary>
    /// Marks an evaluation that can be shown or hidden. It carries no members of its own: the
    /// visibility is read and set through AppearanceHelper (overrides, presentation table, layer).
    /// </summary>
    public interface IHasVisibility : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    {
    }
}
