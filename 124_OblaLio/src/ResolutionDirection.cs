namespace OblaLio
{
    /// <summary>
    /// Same is the zero default.
    /// </summary>
    public enum ResolutionDirection
    {
        Same,
        Opposite
    }
}
