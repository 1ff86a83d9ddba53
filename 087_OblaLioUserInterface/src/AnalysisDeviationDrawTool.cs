namespace OblaLio.UserInterface
{
    public enum AnalysisDeviationGraphicsMode
    {
        Shaded,
        Porcupine
    }
    /// <summary>
    /// Undefined is -1 so the others keep the default 0-based values.
    /// </summary>
    public enum AnalysisDeviationSamplingMode
    {
        Undefined = -1,
        Body,
        Percentage,
        Length
    }
}
