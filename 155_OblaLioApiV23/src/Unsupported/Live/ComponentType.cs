
namespace OblaLio.Api.V23.Unsupported.Live
{
    /// <summary>
    /// Sum combines the X, Y and Z parts instead of picking one axis.
    /// </summary>
    public enum ComponentType
    {
        X = 0,
        Y = 1,
        Z = 2,
        Sum = 3
    }
}
