/*
 * Maps support types between the engine's SupportType and the public SupportType. The engine enum
 * is aliased as ScSupportType because the public enum in this namespace has the same name. All
 * five listed members keep their names, and null or any unlisted value becomes Unknown in both
 * directions, so even the fallback round-trips consistently.
 */
using ScSupportType = OblaLio.SupportType;

namespace OblaLio.Api.V23.Unsupported.Live
{
    internal static class SupportBoudnaryConditionTypeHelper
    {
        public static SupportType ToExternal(this ScSupportType? internalSupportType)
        {
            // Null returns Unknown, the same result as the engine's own Unknown member.
            if (!internalSupportType.HasValue)
                return SupportType.Unknown;
            switch (internalSupportType.Value)
            {
                case ScSupportType.Unknown: return SupportType.Unknown;
                case ScSupportType.Hinged: return SupportType.Hinged;
                case ScSupportType.Cylindrical: return SupportType.Cylindrical;
                case ScSupportType.Planar: return SupportType.Planar;
                case ScSupportType.Ball: return SupportType.Ball;
            }
            return SupportType.Unknown;
        }

        public static ScSupportType ToInternal(this SupportType supportType)
        {
            switch (supportType)
            {
                case SupportType.Unknown: return ScSupportType.Unknown;
                case SupportType.Hinged: return ScSupportType.Hinged;
                case SupportType.Cylindrical: return ScSupportType.Cylindrical;
                case SupportType.Planar: return ScSupportType.Planar;
                case SupportType.Ball: return ScSupportType.Ball;
            }
            return ScSupportType.Unknown;
        }
    }
}
