namespace OblaLio.Api.V18.Unsupported.Live
{
    /// <summary>
    /// The operator applied to a result field, as V19's.
    /// </summary>
    public enum DiscreteOperatorType
    {
        Curl = 0,
        Divergence = 1,
        Gradient = 2,
        Laplacian = 3,
        Unity = 4,
        Value = 5
    }
}
