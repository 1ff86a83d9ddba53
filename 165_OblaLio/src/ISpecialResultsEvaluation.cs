namespace OblaLio
{
    /// <summary>
    /// Marks the evaluations of the simulation (special results) feature: solutions, load cases, boundary conditions,
    /// calculations and their settings.
    /// </summary>
    public interface ISpecialResultsEvaluation
    {
    }
}
