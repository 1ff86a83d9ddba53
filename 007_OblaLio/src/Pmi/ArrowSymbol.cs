namespace OblaLio.Pmi
{
    /// <summary>
    /// Which ends of a dimension line carry a terminator symbol.
    /// </summary>
    public enum ArrowSymbol
    {
        None,
        Start,
        End,
        Both,
    }
}
