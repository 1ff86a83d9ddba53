namespace OblaLio
{
    /// <summary>
    /// An occurrence of an arc-length dimension.
    /// </summary>
    public interface IArcLengthDimensionOcc : IArcLengthDimension, IOccurrence<IArcLengthDimension>, IOccurrence
    {
        new IArcLengthDimension Original { get; }
        new IArcLengthDimension Master { get; }
    }
}
