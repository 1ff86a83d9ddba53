namespace OblaLio.Api.V19.Modeler
{
    /// <summary>
    /// Represents the base class for algorithm-specific objects.
    /// </summary>
    public abstract class ForeignObject : KeepAliveObject
    {
    }
}
