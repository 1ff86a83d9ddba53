/*
 * Converts the internal feature-track message type into the public FeatureTrackMessageType through
 * the extension method ToExternal, mapping Error and Warning one to one.
 */
using System;
using OblaLio.Api.V19;
using OblaLio.Api.V19.Geometry;
using OblaLio.Commands.Scripting.Helpers;

namespace OblaLio.Api.V19.Unsupported.Internal
{
    using System;

    internal static class FeatureTrackMessageHelper
    {
        public static FeatureTrackMessageType ToExternal(this APIHelper.FeatureTrackMessageType type)
        {
            switch (type)
            {
                case APIHelper.FeatureTrackMessageType.Error:
                    return FeatureTrackMessageType.Error;
                case APIHelper.FeatureTrackMessageType.Warning:
                    return FeatureTrackMessageType.Warning;
                // Any other value has no public counterpart, so it throws instead of falling back
                // to a default.
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
    }
}
