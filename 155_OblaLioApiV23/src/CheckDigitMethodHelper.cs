using OblaLio.Annotations;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// One-to-one map of check-digit methods by name; both directions must gain a case whenever
    /// either enum gains a value.
    /// </summary>
    internal static class CheckDigitMethodHelper
    {
        /// <summary>
        /// An internal method with no case here is reported as Standard, not None, so a new method
        /// missing from this list still shows a check digit.
        /// </summary>
        public static CheckDigitType ToExternal(this OblaLio.Annotations.CheckDigitMethod type)
        {
            switch (type)
            {
                case OblaLio.Annotations.CheckDigitMethod.None:
                    return CheckDigitType.None;
                case OblaLio.Annotations.CheckDigitMethod.Standard:
                    return CheckDigitType.Standard;
                case OblaLio.Annotations.CheckDigitMethod.Mod10:
                    return CheckDigitType.Mod10;
                case OblaLio.Annotations.CheckDigitMethod.Mod43:
                    return CheckDigitType.Mod43;
                case OblaLio.Annotations.CheckDigitMethod.Mod47_2:
                    return CheckDigitType.Mod47_2;
                case OblaLio.Annotations.CheckDigitMethod.DPLeit:
                    return CheckDigitType.DPLeit;
                case OblaLio.Annotations.CheckDigitMethod.DPIdent:
                    return CheckDigitType.DPIdent;
                case OblaLio.Annotations.CheckDigitMethod.Code11_1:
                    return CheckDigitType.Code11_1;
                case OblaLio.Annotations.CheckDigitMethod.Code11_2:
                    return CheckDigitType.Code11_2;
                case OblaLio.Annotations.CheckDigitMethod.USPSPostnet:
                    return CheckDigitType.USPSPostnet;
                case OblaLio.Annotations.CheckDigitMethod.MSI_1:
                    return CheckDigitType.MSI_1;
                case OblaLio.Annotations.CheckDigitMethod.MSI_2:
                    return CheckDigitType.MSI_2;
                case OblaLio.Annotations.CheckDigitMethod.Plessey:
                    return CheckDigitType.Plessey;
                case OblaLio.Annotations.CheckDigitMethod.EAN8:
                    return CheckDigitType.EAN8;
                case OblaLio.Annotations.CheckDigitMethod.EAN13:
                    return CheckDigitType.EAN13;
                case OblaLio.Annotations.CheckDigitMethod.UPCA:
                    return CheckDigitType.UPCA;
                case OblaLio.Annotations.CheckDigitMethod.UPCE:
                    return CheckDigitType.UPCE;
                case OblaLio.Annotations.CheckDigitMethod.EAN128:
                    return CheckDigitType.EAN128;
                case OblaLio.Annotations.CheckDigitMethod.Code128:
                    return CheckDigitType.Code128;
                case OblaLio.Annotations.CheckDigitMethod.RM4SCC:
                    return CheckDigitType.RM4SCC;
                case OblaLio.Annotations.CheckDigitMethod.PZN:
                    return CheckDigitType.PZN;
                case OblaLio.Annotations.CheckDigitMethod.Mod11W7:
                    return CheckDigitType.Mod11W7;
                case OblaLio.Annotations.CheckDigitMethod.EAN14:
                    return CheckDigitType.EAN14;
                case OblaLio.Annotations.CheckDigitMethod.Mod10Kor:
                    return CheckDigitType.Mod10Kor;
                case OblaLio.Annotations.CheckDigitMethod.Mod10Pla:
                    return CheckDigitType.Mod10Pla;
                case OblaLio.Annotations.CheckDigitMethod.Mod10ItlPst25:
                    return CheckDigitType.Mod10ItlPst25;
                case OblaLio.Annotations.CheckDigitMethod.Mod36:
                    return CheckDigitType.Mod36;
                case OblaLio.Annotations.CheckDigitMethod.Mod16:
                    return CheckDigitType.Mod16;
                case OblaLio.Annotations.CheckDigitMethod.Mod10Luhn:
                    return CheckDigitType.Mod10Luhn;
                case OblaLio.Annotations.CheckDigitMethod.VIN:
                    return CheckDigitType.VIN;
                case OblaLio.Annotations.CheckDigitMethod.Mod10LuhnRev:
                    return CheckDigitType.Mod10LuhnRev;
                case OblaLio.Annotations.CheckDigitMethod.Mod23PPSN:
                    return CheckDigitType.Mod23PPSN;
                case OblaLio.Annotations.CheckDigitMethod.Mod10IMPackage:
                    return CheckDigitType.Mod10IMPackage;
                case OblaLio.Annotations.CheckDigitMethod.Mod11W10:
                    return CheckDigitType.Mod11W10;
                case OblaLio.Annotations.CheckDigitMethod.SwedishPostal:
                    return CheckDigitType.SwedishPostal;
                case OblaLio.Annotations.CheckDigitMethod.Mod11W9:
                    return CheckDigitType.Mod11W9;
                case OblaLio.Annotations.CheckDigitMethod.Mod37WP2:
                    return CheckDigitType.Mod37WP2;
                default:
                    // Standard is the fallback, so a round trip of an unmapped value always ends
                    // at Standard.
                    return CheckDigitType.Standard;
            }
        }

        /// <summary>
        /// Mirror of ToExternal; any cast integer outside the listed values becomes Standard.
        /// </summary>
        public static OblaLio.Annotations.CheckDigitMethod ToInternal(this CheckDigitType type)
        {
            switch (type)
            {
                case CheckDigitType.None:
                    return OblaLio.Annotations.CheckDigitMethod.None;
                case CheckDigitType.Standard:
                    return OblaLio.Annotations.CheckDigitMethod.Standard;
                case CheckDigitType.Mod10:
                    return OblaLio.Annotations.CheckDigitMethod.Mod10;
                case CheckDigitType.Mod43:
                    return OblaLio.Annotations.CheckDigitMethod.Mod43;
                case CheckDigitType.Mod47_2:
                    return OblaLio.Annotations.CheckDigitMethod.Mod47_2;
                case CheckDigitType.DPLeit:
                    return OblaLio.Annotations.CheckDigitMethod.DPLeit;
                case CheckDigitType.DPIdent:
                    return OblaLio.Annotations.CheckDigitMethod.DPIdent;
                case CheckDigitType.Code11_1:
                    return OblaLio.Annotations.CheckDigitMethod.Code11_1;
                case CheckDigitType.Code11_2:
                    return OblaLio.Annotations.CheckDigitMethod.Code11_2;
                case CheckDigitType.USPSPostnet:
                    return OblaLio.Annotations.CheckDigitMethod.USPSPostnet;
                case CheckDigitType.MSI_1:
                    return OblaLio.Annotations.CheckDigitMethod.MSI_1;
                case CheckDigitType.MSI_2:
                    return OblaLio.Annotations.CheckDigitMethod.MSI_2;
                case CheckDigitType.Plessey:
                    return OblaLio.Annotations.CheckDigitMethod.Plessey;
                case CheckDigitType.EAN8:
                    return OblaLio.Annotations.CheckDigitMethod.EAN8;
                case CheckDigitType.EAN13:
                    return OblaLio.Annotations.CheckDigitMethod.EAN13;
                case CheckDigitType.UPCA:
                    return OblaLio.Annotations.CheckDigitMethod.UPCA;
                case CheckDigitType.UPCE:
                    return OblaLio.Annotations.CheckDigitMethod.UPCE;
                case CheckDigitType.EAN128:
                    return OblaLio.Annotations.CheckDigitMethod.EAN128;
                case CheckDigitType.Code128:
                    return OblaLio.Annotations.CheckDigitMethod.Code128;
                case CheckDigitType.RM4SCC:
                    return OblaLio.Annotations.CheckDigitMethod.RM4SCC;
                case CheckDigitType.PZN:
                    return OblaLio.Annotations.CheckDigitMethod.PZN;
                case CheckDigitType.Mod11W7:
                    return OblaLio.Annotations.CheckDigitMethod.Mod11W7;
                case CheckDigitType.EAN14:
                    return OblaLio.Annotations.CheckDigitMethod.EAN14;
                case CheckDigitType.Mod10Kor:
                    return OblaLio.Annotations.CheckDigitMethod.Mod10Kor;
                case CheckDigitType.Mod10Pla:
                    return OblaLio.Annotations.CheckDigitMethod.Mod10Pla;
                case CheckDigitType.Mod10ItlPst25:
                    return OblaLio.Annotations.CheckDigitMethod.Mod10ItlPst25;
                case CheckDigitType.Mod36:
                    return OblaLio.Annotations.CheckDigitMethod.Mod36;
                case CheckDigitType.Mod16:
                    return OblaLio.Annotations.CheckDigitMethod.Mod16;
                case CheckDigitType.Mod10Luhn:
                    return OblaLio.Annotations.CheckDigitMethod.Mod10Luhn;
                case CheckDigitType.VIN:
                    return OblaLio.Annotations.CheckDigitMethod.VIN;
                case CheckDigitType.Mod10LuhnRev:
                    return OblaLio.Annotations.CheckDigitMethod.Mod10LuhnRev;
                case CheckDigitType.Mod23PPSN:
                    return OblaLio.Annotations.CheckDigitMethod.Mod23PPSN;
                case CheckDigitType.Mod10IMPackage:
                    return OblaLio.Annotations.CheckDigitMethod.Mod10IMPackage;
                case CheckDigitType.Mod11W10:
                    return OblaLio.Annotations.CheckDigitMethod.Mod11W10;
                case CheckDigitType.SwedishPostal:
                    return OblaLio.Annotations.CheckDigitMethod.SwedishPostal;
                case CheckDigitType.Mod11W9:
                    return OblaLio.Annotations.CheckDigitMethod.Mod11W9;
                case CheckDigitType.Mod37WP2:
                    return OblaLio.Annotations.CheckDigitMethod.Mod37WP2;
                default:
                    // Same fallback as ToExternal so both directions agree on unknown values.
                    return OblaLio.Annotations.CheckDigitMethod.Standard;
            }
        }
    }
}
