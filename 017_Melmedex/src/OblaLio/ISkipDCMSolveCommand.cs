namespace OblaLio
{
    /// <summary>
    /// A command after which the sketch context does not solve the sketch constraints (SuperSketchContext tests
    /// the completed and the current command for it): the feature track commands and the document openers.
    /// </summary>
    public interface ISkipDCMSolveCommand
    {
    }
}
