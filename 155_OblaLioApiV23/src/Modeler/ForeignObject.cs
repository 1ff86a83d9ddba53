namespace OblaLio.Api.V23.Modeler
{
    /// <summary>
    /// Represents the base class for algorithm-specific objects.
    /// </summary>
    public abstract class ForeignObject : KeepAliveObject
    {
    }
}
