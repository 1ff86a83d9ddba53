namespace OblaLio
{
    /// <summary>
    /// The kinds of product surface a member is offered on: the design's occurrences, its definitions, and the
    /// simulation (CAE) product. It names where a feature is reachable; it grants no licence.
    /// </summary>
    public enum ProductType
    {
        Occurrence = 0,
        Definition = 1,
        CAE = 2
    }
}
