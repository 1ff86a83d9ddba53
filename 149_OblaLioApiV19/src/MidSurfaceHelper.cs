/*
 * Converts mid-surface offset types between the modeler enum, aliased as
 * ModelerMidSurfaceOffsetType, and the public MidSurfaceOffsetType, pairing Middle, Top, Bottom,
 * Variable and Custom by name. Both directions fall back to Middle for any value without a case
 * rather than throwing.
 */
using OblaLio.Api.V19;
using ModelerMidSurfaceOffsetType = OblaLio.MidSurfaceOffsetType;

namespace OblaLio.Api.V19
{
    internal static class MidSurfaceHelper
    {
        /// <summary>
        /// Called as a plain static method rather than an extension; an unmatched modeler value,
        /// such as a cast integer outside the enum, is reported as Middle.
        /// </summary>
        public static MidSurfaceOffsetType ToExternal(ModelerMidSurfaceOffsetType type)
        {
            switch (type)
            {
                case ModelerMidSurfaceOffsetType.Middle:
                    {
                        return MidSurfaceOffsetType.Middle;
                    }
                case ModelerMidSurfaceOffsetType.Top:
                    {
                        return MidSurfaceOffsetType.Top;
                    }
                case ModelerMidSurfaceOffsetType.Bottom:
                    {
                        return MidSurfaceOffsetType.Bottom;
                    }
                case ModelerMidSurfaceOffsetType.Variable:
                    {
                        return MidSurfaceOffsetType.Variable;
                    }
                case ModelerMidSurfaceOffsetType.Custom:
                    {
                        return MidSurfaceOffsetType.Custom;
                    }
                default:
                    {
                        return MidSurfaceOffsetType.Middle;
                    }
            }
        }

        /// <summary>
        /// Reverse of ToExternal; an unmatched public value is passed on as Middle, so callers see
        /// no error for it.
        /// </summary>
        public static ModelerMidSurfaceOffsetType ToInternal(MidSurfaceOffsetType type)
        {
            switch (type)
            {
                case MidSurfaceOffsetType.Middle:
                    {
                        return ModelerMidSurfaceOffsetType.Middle;
                    }
                case MidSurfaceOffsetType.Top:
                    {
                        return ModelerMidSurfaceOffsetType.Top;
                    }
                case MidSurfaceOffsetType.Bottom:
                    {
                        return ModelerMidSurfaceOffsetType.Bottom;
                    }
                case MidSurfaceOffsetType.Variable:
                    {
                        return ModelerMidSurfaceOffsetType.Variable;
                    }
                case MidSurfaceOffsetType.Custom:
                    {
                        return ModelerMidSurfaceOffsetType.Custom;
                    }
                // Because Middle is the fallback in both methods, a round trip of an unknown value
                // ends at Middle.
                default:
                    {
                        return ModelerMidSurfaceOffsetType.Middle;
                    }
            }
        }
    }
}
