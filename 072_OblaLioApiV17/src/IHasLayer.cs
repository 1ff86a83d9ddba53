namespace OblaLio.Api.V17
{
    /// <summary>
    /// An object that sits on a layer (as V19's); the V17 callers use no member of it.
    /// </summary>
    public interface IHasLayer : IDocObject
    {
    }
}
