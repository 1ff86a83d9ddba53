using OblaLio.Annotations;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Converts between the API TextFit and the internal BBoxLimits. The names differ: Scale
    /// corresponds to Fit.
    /// </summary>
    internal static class TextFitHelper
    {
        /// <summary>
        /// NoLimits and any unrecognised value both map to None.
        /// </summary>
        public static TextFit ToExternal(this BBoxLimits limits)
        {
            switch (limits)
            {
                case BBoxLimits.Wrap:
                    return TextFit.Wrap;
                case BBoxLimits.Fit:
                    return TextFit.Scale;
                case BBoxLimits.Stretch:
                    return TextFit.Stretch;
                default:
                    return TextFit.None;
            }
        }

        /// <summary>
        /// Unknown values fall back to NoLimits, the same as None.
        /// </summary>
        public static BBoxLimits ToInternal(this TextFit fit)
        {
            switch (fit)
            {
                case TextFit.None:
                    return BBoxLimits.NoLimits;
                case TextFit.Wrap:
                    return BBoxLimits.Wrap;
                case TextFit.Scale:
                    return BBoxLimits.Fit;
                case TextFit.Stretch:
                    return BBoxLimits.Stretch;
                default:
                    return BBoxLimits.NoLimits;
            }
        }
    }
}
