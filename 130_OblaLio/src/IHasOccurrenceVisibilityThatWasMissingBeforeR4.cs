namespace OblaLio
{
    /// <summary>
    /// Marks an evaluation that had occurrence visibility added after it was first released; it
    /// carries no members beyond <see cref="IHasOccurrenceVisibility"/>.
    /// </summary>
    public interface IHasOccurrenceVisibilityThatWasMissingBeforeR4 : IHasOccurrenceVisibility, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasVisibility, IUsesVisualOverrides
    {
    }
}
