namespace ApolloAdapter
{
    /// <summary>
    /// Each member name abbreviates the description in its comment.
    /// </summary>
    public enum IntegrantType
    {
        f = 0,  // Value
        fN,     // Projected Norm Value
        fND,    // Projected Norm Dot Direction Value
        fD,     // Projected Dot Direction Value
        None    // No integrand: a calculator that reads no field (a modal frequency)
    }
}
