namespace OblaLio.Api.V16
{
    /// <summary>
    /// A coordinate system, as the V16 scripting takes and returns it.
    /// </summary>
    public interface ICoordinateSystem : IDocObject
    {
    }
}
