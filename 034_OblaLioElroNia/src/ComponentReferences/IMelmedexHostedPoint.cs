using OblaLio.Geometry;

namespace OblaLio.ElroNia.ComponentReferences
{
    /// <summary>
    /// A point attached to a host entity. It records both the host and the object it came from, so
    /// either one can be used to find it again.
    /// </summary>
    public interface IMelmedexHostedPoint
    {
        /// <summary>
        /// Moniker of the originating object.
        /// </summary>
        IMoniker OriginatingObjectMoniker { get; }

        /// <summary>
        /// Moniker of the host.
        /// </summary>
        IMoniker HostMoniker { get; }

        /// <summary>
        /// The hosted point position.
        /// </summary>
        Point3D Point { get; }

        /// <summary>
        /// Topology reference of the hosted point.
        /// </summary>
        IMelmedexTopologyReference VertexReference { get; set; }
    }
}
