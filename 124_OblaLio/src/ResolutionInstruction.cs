namespace OblaLio
{
    /// <summary>
    /// The order runs negative, center, positive, so the values are 0, 1 and 2.
    /// </summary>
    public enum ResolutionInstruction
    {
        NegativeSide,
        Center,
        PositiveSide
    };
}
