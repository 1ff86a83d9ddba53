using OblaLio.Annotations;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Converts Data Matrix symbol sizes between the public and internal forms. The public form
    /// splits automatic sizing into a square variant and a rectangular variant, while the internal
    /// form has a single automatic value plus a separate shape flag.
    /// </summary>
    internal static class DataMatrixSymbolSizeHelper
    {
        /// <summary>
        /// Internal to public. The isRectangular flag is read only for the Automatic case; for
        /// fixed sizes the shape comes from the size itself.
        /// </summary>
        public static DataMatrixBarcodeSize ToExternal(this DataMatrixSize size, bool isRectangular)
        {
            switch (size)
            {
                // The choice between the two automatic values comes only from the caller's flag,
                // so a caller must pass the barcode's current shape to round-trip correctly.
                case DataMatrixSize.Automatic:
                    return isRectangular ? DataMatrixBarcodeSize.AutomaticRectangular : DataMatrixBarcodeSize.AutomaticSquare;
                case DataMatrixSize.Square10x10:
                    return DataMatrixBarcodeSize.Square10x10;
                case DataMatrixSize.Square12x12:
                    return DataMatrixBarcodeSize.Square12x12;
                case DataMatrixSize.Square14x14:
                    return DataMatrixBarcodeSize.Square14x14;
                case DataMatrixSize.Square16x16:
                    return DataMatrixBarcodeSize.Square16x16;
                case DataMatrixSize.Square18x18:
                    return DataMatrixBarcodeSize.Square18x18;
                case DataMatrixSize.Square20x20:
                    return DataMatrixBarcodeSize.Square20x20;
                case DataMatrixSize.Square22x22:
                    return DataMatrixBarcodeSize.Square22x22;
                case DataMatrixSize.Square24x24:
                    return DataMatrixBarcodeSize.Square24x24;
                case DataMatrixSize.Square26x26:
                    return DataMatrixBarcodeSize.Square26x26;
                case DataMatrixSize.Square32x32:
                    return DataMatrixBarcodeSize.Square32x32;
                case DataMatrixSize.Square36x36:
                    return DataMatrixBarcodeSize.Square36x36;
                case DataMatrixSize.Square40x40:
                    return DataMatrixBarcodeSize.Square40x40;
                case DataMatrixSize.Square44x44:
                    return DataMatrixBarcodeSize.Square44x44;
                case DataMatrixSize.Square48x48:
                    return DataMatrixBarcodeSize.Square48x48;
                case DataMatrixSize.Square52x52:
                    return DataMatrixBarcodeSize.Square52x52;
                case DataMatrixSize.Square64x64:
                    return DataMatrixBarcodeSize.Square64x64;
                case DataMatrixSize.Square72x72:
                    return DataMatrixBarcodeSize.Square72x72;
                case DataMatrixSize.Square80x80:
                    return DataMatrixBarcodeSize.Square80x80;
                case DataMatrixSize.Square88x88:
                    return DataMatrixBarcodeSize.Square88x88;
                case DataMatrixSize.Square96x96:
                    return DataMatrixBarcodeSize.Square96x96;
                case DataMatrixSize.Square104x104:
                    return DataMatrixBarcodeSize.Square104x104;
                case DataMatrixSize.Square120x120:
                    return DataMatrixBarcodeSize.Square120x120;
                case DataMatrixSize.Square132x132:
                    return DataMatrixBarcodeSize.Square132x132;
                case DataMatrixSize.Square144x144:
                    return DataMatrixBarcodeSize.Square144x144;
                case DataMatrixSize.Rectangular8x18:
                    return DataMatrixBarcodeSize.Rectangular8x18;
                case DataMatrixSize.Rectangular8x32:
                    return DataMatrixBarcodeSize.Rectangular8x32;
                case DataMatrixSize.Rectangular12x26:
                    return DataMatrixBarcodeSize.Rectangular12x26;
                case DataMatrixSize.Rectangular12x36:
                    return DataMatrixBarcodeSize.Rectangular12x36;
                case DataMatrixSize.Rectangular16x36:
                    return DataMatrixBarcodeSize.Rectangular16x36;
                case DataMatrixSize.Rectangular16x48:
                    return DataMatrixBarcodeSize.Rectangular16x48;
                case DataMatrixSize.RectangularExtension8x48:
                    return DataMatrixBarcodeSize.RectangularExtension8x48;
                case DataMatrixSize.RectangularExtension8x64:
                    return DataMatrixBarcodeSize.RectangularExtension8x64;
                case DataMatrixSize.RectangularExtension12x64:
                    return DataMatrixBarcodeSize.RectangularExtension12x64;
                case DataMatrixSize.RectangularExtension16x64:
                    return DataMatrixBarcodeSize.RectangularExtension16x64;
                case DataMatrixSize.RectangularExtension24x32:
                    return DataMatrixBarcodeSize.RectangularExtension24x32;
                case DataMatrixSize.RectangularExtension24x36:
                    return DataMatrixBarcodeSize.RectangularExtension24x36;
                case DataMatrixSize.RectangularExtension24x48:
                    return DataMatrixBarcodeSize.RectangularExtension24x48;
                case DataMatrixSize.RectangularExtension24x64:
                    return DataMatrixBarcodeSize.RectangularExtension24x64;
                case DataMatrixSize.RectangularExtension26x32:
                    return DataMatrixBarcodeSize.RectangularExtension26x32;
                case DataMatrixSize.RectangularExtension26x40:
                    return DataMatrixBarcodeSize.RectangularExtension26x40;
                case DataMatrixSize.RectangularExtension26x48:
                    return DataMatrixBarcodeSize.RectangularExtension26x48;
                case DataMatrixSize.RectangularExtension26x64:
                    return DataMatrixBarcodeSize.RectangularExtension26x64;
                // Unknown internal sizes fall back to AutomaticSquare rather than throwing, unlike
                // the barcode-type mapping.
                default:
                    return DataMatrixBarcodeSize.AutomaticSquare;
            }
        }

        /// <summary>
        /// Public to internal. Both automatic variants collapse into Automatic, so the square or
        /// rectangular choice is lost and has to be kept in the shape flag elsewhere.
        /// </summary>
        public static DataMatrixSize ToInternal(this DataMatrixBarcodeSize size)
        {
            switch (size)
            {
                // Together with ToExternal, AutomaticRectangular comes back as
                // AutomaticRectangular only if isRectangular is true on the return trip.
                case DataMatrixBarcodeSize.AutomaticSquare:
                case DataMatrixBarcodeSize.AutomaticRectangular:
                    return DataMatrixSize.Automatic;
                case DataMatrixBarcodeSize.Square10x10:
                    return DataMatrixSize.Square10x10;
                case DataMatrixBarcodeSize.Square12x12:
                    return DataMatrixSize.Square12x12;
                case DataMatrixBarcodeSize.Square14x14:
                    return DataMatrixSize.Square14x14;
                case DataMatrixBarcodeSize.Square16x16:
                    return DataMatrixSize.Square16x16;
                case DataMatrixBarcodeSize.Square18x18:
                    return DataMatrixSize.Square18x18;
                case DataMatrixBarcodeSize.Square20x20:
                    return DataMatrixSize.Square20x20;
                case DataMatrixBarcodeSize.Square22x22:
                    return DataMatrixSize.Square22x22;
                case DataMatrixBarcodeSize.Square24x24:
                    return DataMatrixSize.Square24x24;
                case DataMatrixBarcodeSize.Square26x26:
                    return DataMatrixSize.Square26x26;
                case DataMatrixBarcodeSize.Square32x32:
                    return DataMatrixSize.Square32x32;
                case DataMatrixBarcodeSize.Square36x36:
                    return DataMatrixSize.Square36x36;
                case DataMatrixBarcodeSize.Square40x40:
                    return DataMatrixSize.Square40x40;
                case DataMatrixBarcodeSize.Square44x44:
                    return DataMatrixSize.Square44x44;
                case DataMatrixBarcodeSize.Square48x48:
                    return DataMatrixSize.Square48x48;
                case DataMatrixBarcodeSize.Square52x52:
                    return DataMatrixSize.Square52x52;
                case DataMatrixBarcodeSize.Square64x64:
                    return DataMatrixSize.Square64x64;
                case DataMatrixBarcodeSize.Square72x72:
                    return DataMatrixSize.Square72x72;
                case DataMatrixBarcodeSize.Square80x80:
                    return DataMatrixSize.Square80x80;
                case DataMatrixBarcodeSize.Square88x88:
                    return DataMatrixSize.Square88x88;
                case DataMatrixBarcodeSize.Square96x96:
                    return DataMatrixSize.Square96x96;
                case DataMatrixBarcodeSize.Square104x104:
                    return DataMatrixSize.Square104x104;
                case DataMatrixBarcodeSize.Square120x120:
                    return DataMatrixSize.Square120x120;
                case DataMatrixBarcodeSize.Square132x132:
                    return DataMatrixSize.Square132x132;
                case DataMatrixBarcodeSize.Square144x144:
                    return DataMatrixSize.Square144x144;
                case DataMatrixBarcodeSize.Rectangular8x18:
                    return DataMatrixSize.Rectangular8x18;
                case DataMatrixBarcodeSize.Rectangular8x32:
                    return DataMatrixSize.Rectangular8x32;
                case DataMatrixBarcodeSize.Rectangular12x26:
                    return DataMatrixSize.Rectangular12x26;
                case DataMatrixBarcodeSize.Rectangular12x36:
                    return DataMatrixSize.Rectangular12x36;
                case DataMatrixBarcodeSize.Rectangular16x36:
                    return DataMatrixSize.Rectangular16x36;
                case DataMatrixBarcodeSize.Rectangular16x48:
                    return DataMatrixSize.Rectangular16x48;
                case DataMatrixBarcodeSize.RectangularExtension8x48:
                    return DataMatrixSize.RectangularExtension8x48;
                case DataMatrixBarcodeSize.RectangularExtension8x64:
                    return DataMatrixSize.RectangularExtension8x64;
                case DataMatrixBarcodeSize.RectangularExtension12x64:
                    return DataMatrixSize.RectangularExtension12x64;
                case DataMatrixBarcodeSize.RectangularExtension16x64:
                    return DataMatrixSize.RectangularExtension16x64;
                case DataMatrixBarcodeSize.RectangularExtension24x32:
                    return DataMatrixSize.RectangularExtension24x32;
                case DataMatrixBarcodeSize.RectangularExtension24x36:
                    return DataMatrixSize.RectangularExtension24x36;
                case DataMatrixBarcodeSize.RectangularExtension24x48:
                    return DataMatrixSize.RectangularExtension24x48;
                case DataMatrixBarcodeSize.RectangularExtension24x64:
                    return DataMatrixSize.RectangularExtension24x64;
                case DataMatrixBarcodeSize.RectangularExtension26x32:
                    return DataMatrixSize.RectangularExtension26x32;
                case DataMatrixBarcodeSize.RectangularExtension26x40:
                    return DataMatrixSize.RectangularExtension26x40;
                case DataMatrixBarcodeSize.RectangularExtension26x48:
                    return DataMatrixSize.RectangularExtension26x48;
                case DataMatrixBarcodeSize.RectangularExtension26x64:
                    return DataMatrixSize.RectangularExtension26x64;
                // Unknown public values fall back to Automatic rather than throwing.
                default:
                    return DataMatrixSize.Automatic;
            }
        }
    }
}
