namespace OblaLio.Api.V18.Unsupported.Live
{
    /// <summary>
    /// The integrand of an integral calculator; the member names are used as they stand.
    /// </summary>
    public enum IntegrantType
    {
        f = 0,
        fD = 1,
        fN = 2,
        fND = 3
    }
}
