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
        None,   // No integrand: a calculator that reads no field (a modal frequency)
        // The calculator form's and design parameters' spellings: the scalar value, the scalar
        // times the normal area (projected norm), the scalar times the normal area dotted with the
        // direction, the vector dotted with the direction, and no integrand.
        Scalar = f,
        ScalarXnDA = fN,
        ScalarXnDotDADir = fND,
        Vector = fD,
        Undefined = None
    }
}
