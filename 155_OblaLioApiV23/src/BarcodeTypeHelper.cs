using OblaLio.Annotations;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Maps barcode types one to one, by name, between the public enum and the internal enum.
    /// </summary>
    internal static class BarcodeTypeHelper
    {
        /// <summary>
        /// Internal to public. Every internal value needs a case here, because an unmapped value
        /// throws instead of falling back to a default.
        /// </summary>
        public static BarcodeType ToExternal(this Annotations.BarcodeType type)
        {
            // When a type is added to either enum, add it to both switches in this class so that
            // round trips keep working.
            switch (type)
            {
                case Annotations.BarcodeType.Code25:
                    return BarcodeType.Code25;
                case Annotations.BarcodeType.Code25Interleaved:
                    return BarcodeType.Code25Interleaved;
                case Annotations.BarcodeType.Code39:
                    return BarcodeType.Code39;
                case Annotations.BarcodeType.Codabar2:
                    return BarcodeType.Codabar2;
                case Annotations.BarcodeType.Code93:
                    return BarcodeType.Code93;
                case Annotations.BarcodeType.Code11:
                    return BarcodeType.Code11;
                case Annotations.BarcodeType.Code128A:
                    return BarcodeType.Code128A;
                case Annotations.BarcodeType.Code128B:
                    return BarcodeType.Code128B;
                case Annotations.BarcodeType.Code128C:
                    return BarcodeType.Code128C;
                case Annotations.BarcodeType.Ean8:
                    return BarcodeType.Ean8;
                case Annotations.BarcodeType.Ean13:
                    return BarcodeType.Ean13;
                case Annotations.BarcodeType.Ean14:
                    return BarcodeType.Ean14;
                case Annotations.BarcodeType.Ean128:
                    return BarcodeType.Ean128;
                case Annotations.BarcodeType.UpcA:
                    return BarcodeType.UpcA;
                case Annotations.BarcodeType.UpcE:
                    return BarcodeType.UpcE;
                case Annotations.BarcodeType.Isbn:
                    return BarcodeType.Isbn;
                case Annotations.BarcodeType.Ismn:
                    return BarcodeType.Ismn;
                case Annotations.BarcodeType.Issn:
                    return BarcodeType.Issn;
                case Annotations.BarcodeType.Logmars:
                    return BarcodeType.Logmars;
                case Annotations.BarcodeType.Vin:
                    return BarcodeType.Vin;
                case Annotations.BarcodeType.DataMatrix:
                    return BarcodeType.DataMatrix;
                case Annotations.BarcodeType.Pdf417:
                    return BarcodeType.Pdf417;
                case Annotations.BarcodeType.QRCode:
                    return BarcodeType.QRCode;
                case Annotations.BarcodeType.Aztec:
                    return BarcodeType.Aztec;
                default:
                    throw Error.UnexpectedCase("Unexpected barcode type.");
            }
        }

        /// <summary>
        /// Public to internal. This is the inverse of ToExternal, and an unmapped value also
        /// throws, so a bad public enum value fails fast when Create is called.
        /// </summary>
        public static Annotations.BarcodeType ToInternal(this BarcodeType type)
        {
            switch (type)
            {
                case BarcodeType.Code25:
                    return Annotations.BarcodeType.Code25;
                case BarcodeType.Code25Interleaved:
                    return Annotations.BarcodeType.Code25Interleaved;
                case BarcodeType.Code39:
                    return Annotations.BarcodeType.Code39;
                case BarcodeType.Codabar2:
                    return Annotations.BarcodeType.Codabar2;
                case BarcodeType.Code93:
                    return Annotations.BarcodeType.Code93;
                case BarcodeType.Code11:
                    return Annotations.BarcodeType.Code11;
                case BarcodeType.Code128A:
                    return Annotations.BarcodeType.Code128A;
                case BarcodeType.Code128B:
                    return Annotations.BarcodeType.Code128B;
                case BarcodeType.Code128C:
                    return Annotations.BarcodeType.Code128C;
                case BarcodeType.Ean8:
                    return Annotations.BarcodeType.Ean8;
                case BarcodeType.Ean13:
                    return Annotations.BarcodeType.Ean13;
                case BarcodeType.Ean14:
                    return Annotations.BarcodeType.Ean14;
                case BarcodeType.Ean128:
                    return Annotations.BarcodeType.Ean128;
                case BarcodeType.UpcA:
                    return Annotations.BarcodeType.UpcA;
                case BarcodeType.UpcE:
                    return Annotations.BarcodeType.UpcE;
                case BarcodeType.Isbn:
                    return Annotations.BarcodeType.Isbn;
                case BarcodeType.Ismn:
                    return Annotations.BarcodeType.Ismn;
                case BarcodeType.Issn:
                    return Annotations.BarcodeType.Issn;
                case BarcodeType.Logmars:
                    return Annotations.BarcodeType.Logmars;
                case BarcodeType.Vin:
                    return Annotations.BarcodeType.Vin;
                case BarcodeType.DataMatrix:
                    return Annotations.BarcodeType.DataMatrix;
                case BarcodeType.Pdf417:
                    return Annotations.BarcodeType.Pdf417;
                case BarcodeType.QRCode:
                    return Annotations.BarcodeType.QRCode;
                case BarcodeType.Aztec:
                    return Annotations.BarcodeType.Aztec;
                default:
                    throw Error.UnexpectedCase("Unexpected barcode type.");
            }
        }
    }
}
