/*
 * Converts the mid-surface offset type between OblaLio.MidSurfaceOffsetType and the V23
 * MidSurfaceOffsetType, pairing Middle, Top, Bottom, Variable and Custom by name in both
 * directions.
 */
using OblaLio.Api.V23;

namespace OblaLio.Api.V23
{
    internal static class MidSurfaceHelper
    {
        /// <summary>
        /// Values outside the five mapped members do not throw but become Middle, so an unknown
        /// internal value reaches callers as Middle instead of being rejected.
        /// </summary>
        public static MidSurfaceOffsetType ToExternal(OblaLio.MidSurfaceOffsetType type)
        {
            switch (type)
            {
                case OblaLio.MidSurfaceOffsetType.Middle:
                    return MidSurfaceOffsetType.Middle;
                case OblaLio.MidSurfaceOffsetType.Top:
                    return MidSurfaceOffsetType.Top;
                case OblaLio.MidSurfaceOffsetType.Bottom:
                    return MidSurfaceOffsetType.Bottom;
                case OblaLio.MidSurfaceOffsetType.Variable:
                    return MidSurfaceOffsetType.Variable;
                case OblaLio.MidSurfaceOffsetType.Custom:
                    return MidSurfaceOffsetType.Custom;
                default:
                    return MidSurfaceOffsetType.Middle;
            }
        }

        /// <summary>
        /// Uses the same Middle fallback, so ToInternal(ToExternal(x)) returns x for each of the
        /// five named members and Middle for any other value.
        /// </summary>
        public static OblaLio.MidSurfaceOffsetType ToInternal(MidSurfaceOffsetType type)
        {
            switch (type)
            {
                case MidSurfaceOffsetType.Middle:
                    return OblaLio.MidSurfaceOffsetType.Middle;
                case MidSurfaceOffsetType.Top:
                    return OblaLio.MidSurfaceOffsetType.Top;
                case MidSurfaceOffsetType.Bottom:
                    return OblaLio.MidSurfaceOffsetType.Bottom;
                case MidSurfaceOffsetType.Variable:
                    return OblaLio.MidSurfaceOffsetType.Variable;
                case MidSurfaceOffsetType.Custom:
                    return OblaLio.MidSurfaceOffsetType.Custom;
                default:
                    return OblaLio.MidSurfaceOffsetType.Middle;
            }
        }
    }
}
