using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Internal;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Api.V23.Unsupported.Internal;
using OblaLio.Api.V23.Unsupported.Live;

namespace OblaLio.Api.V23.Unsupported.Internal
{
    /// <summary>
    /// Lets a custom wrapper run work once an update has finished.
    /// </summary>
    public interface ICustomWrapperPostUpdate
    {
        void PostUpdate();
    }
}
