namespace OblaLio
{
    /// <summary>
    /// Marks an evaluation (a part) whose occurrences keep their visibility also when loaded
    /// lightweight; it carries no members beyond <see cref="IHasOccurrenceVisibility"/>.
    /// </summary>
    public interface IHasLightWeightOccurrenceVisibility : IHasOccurrenceVisibility, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasVisibility, IUsesVisualOverrides
    {
    }
}
