using OblaLio.Geometry;

namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    /// Each call builds a new internal Space and wraps it directly, not through the remote-result
    /// path.
    /// </summary>
    internal class SpaceStatic : RemoteStatic
    {
        public Space Create()
        {
            return new Space(new OblaLio.Geometry.Space());
        }
    }
}
