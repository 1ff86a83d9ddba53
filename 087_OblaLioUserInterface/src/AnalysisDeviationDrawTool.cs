namespace OblaLio.UserInterface
{
    public enum AnalysisDeviationGraphicsMode
    {
        Shaded,
        Porcupine,
        // The analysis panels' spellings; wire (wireframe) graphics is its own mode (appended).
        Shading = Shaded,
        Porcupines = Porcupine,
        Wire = 2,
        Wireframe = Wire
    }
    /// <summary>
    /// Undefined is -1 so the others keep the default 0-based values.
    /// </summary>
    public enum AnalysisDeviationSamplingMode
    {
        Undefined = -1,
        Body,
        Percentage,
        Length,
        // The analysis panels' spellings: no sampling mode set (none, off, the default), sampling by percentage.
        None = Undefined,
        Off = Undefined,
        Default = Undefined,
        Percent = Percentage
    }
}
