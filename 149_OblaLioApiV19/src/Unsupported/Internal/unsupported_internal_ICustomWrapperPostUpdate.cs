/*
 * Declares a two-value message enum, where Error is zero and so the default, and a one-method
 * interface whose PostUpdate takes no arguments and returns nothing.
 */
using OblaLio.Api.V19;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Internal;
using OblaLio.Api.V19.Modeler;
using OblaLio.Api.V19.Unsupported;
using OblaLio.Api.V19.Unsupported.Internal;
using OblaLio.Api.V19.Unsupported.Live;

namespace OblaLio.Api.V19.Unsupported.Internal
{
    public enum FeatureTrackMessageType
    {
        Error = 0,
        Warning = 1
    }

    public interface ICustomWrapperPostUpdate
    {
        void PostUpdate();
    }
}
