namespace OblaLio.Api.V18.Unsupported.Live
{
    /// <summary>
    /// Where a calculator is evaluated; Undefined is last, as in V19.
    /// </summary>
    public enum CalculatorDomainType
    {
        Point = 0,
        Surface = 1,
        FacesOfBody = 2,
        Plane = 3,
        Volume = 4,
        Region = 5,
        Undefined = 6
    }
}
