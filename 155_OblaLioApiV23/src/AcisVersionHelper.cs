namespace OblaLio.Api.V23
{
    /// <summary>
    /// Maps solid-model file format versions between the internal AcisVersionEnum and the public
    /// AcisVersion enum, one case per version in both directions.
    /// </summary>
    internal static class AcisVersionHelper
    {
        /// <summary>
        /// Converts an internal version to its public form; each listed member maps to the public
        /// value with the same number.
        /// </summary>
        public static AcisVersion ToExternal(this AcisVersionEnum version)
        {
            switch (version)
            {
                case AcisVersionEnum.Six: return AcisVersion.V6;
                case AcisVersionEnum.Seven: return AcisVersion.V7;
                case AcisVersionEnum.Fifteen: return AcisVersion.V15;
                case AcisVersionEnum.Sixteen: return AcisVersion.V16;
                case AcisVersionEnum.Seventeen: return AcisVersion.V17;
                case AcisVersionEnum.Eighteen: return AcisVersion.V18;
                case AcisVersionEnum.Nineteen: return AcisVersion.V19;
                case AcisVersionEnum.Twenty: return AcisVersion.V20;
                case AcisVersionEnum.TwentyOne: return AcisVersion.V21;
                case AcisVersionEnum.TwentyTwo: return AcisVersion.V22;
                case AcisVersionEnum.TwentyThree: return AcisVersion.V23;
                case AcisVersionEnum.TwentyFour: return AcisVersion.V24;
                case AcisVersionEnum.TwentyFive: return AcisVersion.V25;
                case AcisVersionEnum.TwentySix: return AcisVersion.V26;
                case AcisVersionEnum.TwentySeven: return AcisVersion.V27;
                case AcisVersionEnum.TwentyEight: return AcisVersion.V28;
                case AcisVersionEnum.TwentyNine: return AcisVersion.V29;
                case AcisVersionEnum.Thirty: return AcisVersion.V30;
                case AcisVersionEnum.ThirtyOne: return AcisVersion.V31;
                // Any internal version without a case here, including one added to the enum later,
                // becomes V31 rather than failing, so a new version must be added here to keep its
                // own number.
                default: return AcisVersion.V31;
            }
        }

        /// <summary>
        /// Converts a public version to the internal enum; this is the reverse of ToExternal and
        /// must list the same versions so that round trips keep the value.
        /// </summary>
        public static AcisVersionEnum ToInternal(this AcisVersion version)
        {
            switch (version)
            {
                case AcisVersion.V6: return AcisVersionEnum.Six;
                case AcisVersion.V7: return AcisVersionEnum.Seven;
                case AcisVersion.V15: return AcisVersionEnum.Fifteen;
                case AcisVersion.V16: return AcisVersionEnum.Sixteen;
                case AcisVersion.V17: return AcisVersionEnum.Seventeen;
                case AcisVersion.V18: return AcisVersionEnum.Eighteen;
                case AcisVersion.V19: return AcisVersionEnum.Nineteen;
                case AcisVersion.V20: return AcisVersionEnum.Twenty;
                case AcisVersion.V21: return AcisVersionEnum.TwentyOne;
                case AcisVersion.V22: return AcisVersionEnum.TwentyTwo;
                case AcisVersion.V23: return AcisVersionEnum.TwentyThree;
                case AcisVersion.V24: return AcisVersionEnum.TwentyFour;
                case AcisVersion.V25: return AcisVersionEnum.TwentyFive;
                case AcisVersion.V26: return AcisVersionEnum.TwentySix;
                case AcisVersion.V27: return AcisVersionEnum.TwentySeven;
                case AcisVersion.V28: return AcisVersionEnum.TwentyEight;
                case AcisVersion.V29: return AcisVersionEnum.TwentyNine;
                case AcisVersion.V30: return AcisVersionEnum.Thirty;
                case AcisVersion.V31: return AcisVersionEnum.ThirtyOne;
                // An unlisted public value, such as a cast integer, falls back to ThirtyOne, so it
                // cannot be told apart from a real V31 after conversion.
                default: return AcisVersionEnum.ThirtyOne;
            }
        }
    }
}
