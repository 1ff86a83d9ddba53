namespace OblaLio
{
    /// <summary>
    /// Marks an evaluation whose occurrences keep a visibility of their own instead of following
    /// the master (see AppearanceHelper.HasOccurrenceVisibilityAndUsesVisualOverrides).
    /// </summary>
    public interface IHasOccurrenceVisibility : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasVisibility, IUsesVisualOverrides
    {
    }
}
