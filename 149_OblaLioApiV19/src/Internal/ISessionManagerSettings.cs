/*
 * Exposes a single read-write switch, AllowRemoteManagement, and declares nothing else for the
 * settings contract.
 */
using OblaLio.Api.V19;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Internal;
using OblaLio.Api.V19.Modeler;
using OblaLio.Api.V19.Unsupported;
using OblaLio.Api.V19.Unsupported.Internal;
using OblaLio.Api.V19.Unsupported.Live;

namespace OblaLio.Api.V19.Internal
{
    public interface ISessionManagerSettings
    {
        bool AllowRemoteManagement { get; set; }
    }
}
