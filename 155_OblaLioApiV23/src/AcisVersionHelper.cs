/*
 * Translates versions in both directions between the internal AcisVersionEnum and the external
 * AcisVersion enum, as extension methods on each. The two switches mirror each other over the same
 * nineteen versions: V6, V7, and V15 through V31. A listed version therefore survives a round trip
 * unchanged, and any other value becomes V31 in either direction.
 */
namespace OblaLio.Api.V23
{
    internal static class AcisVersionHelper
    {
        /// <summary>
        /// Each case maps to the member of the same name. A version added to either enum needs a
        /// case here and in ToInternal, or it reaches the default and maps to V31.
        /// </summary>
        public static AcisVersion ToExternal(this AcisVersionEnum version)
        {
            switch (version)
            {
                case AcisVersionEnum.V6: return AcisVersion.V6;
                case AcisVersionEnum.V7: return AcisVersion.V7;
                case AcisVersionEnum.V15: return AcisVersion.V15;
                case AcisVersionEnum.V16: return AcisVersion.V16;
                case AcisVersionEnum.V17: return AcisVersion.V17;
                case AcisVersionEnum.V18: return AcisVersion.V18;
                case AcisVersionEnum.V19: return AcisVersion.V19;
                case AcisVersionEnum.V20: return AcisVersion.V20;
                case AcisVersionEnum.V21: return AcisVersion.V21;
                case AcisVersionEnum.V22: return AcisVersion.V22;
                case AcisVersionEnum.V23: return AcisVersion.V23;
                case AcisVersionEnum.V24: return AcisVersion.V24;
                case AcisVersionEnum.V25: return AcisVersion.V25;
                case AcisVersionEnum.V26: return AcisVersion.V26;
                case AcisVersionEnum.V27: return AcisVersion.V27;
                case AcisVersionEnum.V28: return AcisVersion.V28;
                case AcisVersionEnum.V29: return AcisVersion.V29;
                case AcisVersionEnum.V30: return AcisVersion.V30;
                case AcisVersionEnum.V31: return AcisVersion.V31;
                // A value without a case, such as one cast from an out-of-range integer, yields
                // V31, the highest listed version, rather than throwing.
                default: return AcisVersion.V31;
            }
        }

        /// <summary>
        /// This is the inverse of ToExternal, so ToInternal(ToExternal(v)) equals v for each of the
        /// nineteen listed versions.
        /// </summary>
        public static AcisVersionEnum ToInternal(this AcisVersion version)
        {
            switch (version)
            {
                case AcisVersion.V6: return AcisVersionEnum.V6;
                case AcisVersion.V7: return AcisVersionEnum.V7;
                case AcisVersion.V15: return AcisVersionEnum.V15;
                case AcisVersion.V16: return AcisVersionEnum.V16;
                case AcisVersion.V17: return AcisVersionEnum.V17;
                case AcisVersion.V18: return AcisVersionEnum.V18;
                case AcisVersion.V19: return AcisVersionEnum.V19;
                case AcisVersion.V20: return AcisVersionEnum.V20;
                case AcisVersion.V21: return AcisVersionEnum.V21;
                case AcisVersion.V22: return AcisVersionEnum.V22;
                case AcisVersion.V23: return AcisVersionEnum.V23;
                case AcisVersion.V24: return AcisVersionEnum.V24;
                case AcisVersion.V25: return AcisVersionEnum.V25;
                case AcisVersion.V26: return AcisVersionEnum.V26;
                case AcisVersion.V27: return AcisVersionEnum.V27;
                case AcisVersion.V28: return AcisVersionEnum.V28;
                case AcisVersion.V29: return AcisVersionEnum.V29;
                case AcisVersion.V30: return AcisVersionEnum.V30;
                case AcisVersion.V31: return AcisVersionEnum.V31;
                // As in ToExternal, an unlisted value falls back to V31 instead of raising an
                // error.
                default: return AcisVersionEnum.V31;
            }
        }
    }
}
