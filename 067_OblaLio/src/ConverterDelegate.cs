namespace OblaLio
{
    /// <summary>
    /// A delegate to an evaluation converter.
    /// </summary>
    public delegate IEvaluation ConverterDelegate(IEvaluation eval);
}
