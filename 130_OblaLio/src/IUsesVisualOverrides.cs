namespace OblaLio
{
    /// <summary>
    /// Marks an evaluation that responds to visual overrides (see
    /// AppearanceHelper.HasOccurrenceVisibilityAndUsesVisualOverrides).
    /// </summary>
    public interface IUsesVisualOverrides : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    {
    }
}
