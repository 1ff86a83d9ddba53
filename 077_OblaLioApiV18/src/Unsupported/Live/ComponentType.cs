namespace OblaLio.Api.V18.Unsupported.Live
{
    /// <summary>
    /// Which component of a vector result; Sum combines X, Y and Z.
    /// </summary>
    public enum ComponentType
    {
        X = 0,
        Y = 1,
        Z = 2,
        Sum = 3
    }
}
