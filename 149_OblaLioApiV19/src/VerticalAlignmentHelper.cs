/*
 * Converts vertical alignment between the annotation enum and the public API enum, which share the
 * three values Top, Center and Bottom.
 */
using OblaLio.Annotations;

namespace OblaLio.Api.V19
{
    internal static class VerticalAlignmentHelper
    {
        public static OblaLio.Api.V19.VerticalAlignment ToExternal(this OblaLio.Annotations.VerticalAlignment alignment)
        {
            switch (alignment)
            {
                case OblaLio.Annotations.VerticalAlignment.Center:
                    return OblaLio.Api.V19.VerticalAlignment.Center;
                case OblaLio.Annotations.VerticalAlignment.Bottom:
                    return OblaLio.Api.V19.VerticalAlignment.Bottom;
                // Any value other than Center or Bottom, including Top and unknown values, maps to
                // Top.
                default:
                    return OblaLio.Api.V19.VerticalAlignment.Top;
            }
        }

        public static OblaLio.Annotations.VerticalAlignment ToInternal(this OblaLio.Api.V19.VerticalAlignment alignment)
        {
            switch (alignment)
            {
                case OblaLio.Api.V19.VerticalAlignment.Top:
                    return OblaLio.Annotations.VerticalAlignment.Top;
                case OblaLio.Api.V19.VerticalAlignment.Center:
                    return OblaLio.Annotations.VerticalAlignment.Center;
                case OblaLio.Api.V19.VerticalAlignment.Bottom:
                    return OblaLio.Annotations.VerticalAlignment.Bottom;
                // Unknown public values also fall back to Top, so both directions agree on the
                // default.
                default:
                    return OblaLio.Annotations.VerticalAlignment.Top;
            }
        }
    }
}
