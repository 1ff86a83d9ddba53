/*
 * Declares the read-only contract of a barcode: its type, data, check digits, validity and error
 * state, size and module width, and the drawing output it produces as bars, polylines, glyphs and
 * texts. No member sets state, so through this interface a barcode with other values is obtained
 * only by calling Copy, which returns an IBarcode.
 */
namespace OblaLio.Annotations
{
    public interface IBarcode
    {
        BarcodeType Type { get; }

        /// <summary>
        /// Nullable, so a barcode may report no height-to-width ratio at all.
        /// </summary>
        double? HeightToWidthRatio { get; }

        IBarcodeProperties Properties { get; }

        string Data { get; }

        string CheckDigits { get; }

        bool IsDataValid { get; }

        double Width { get; }

        double Height { get; }

        System.Collections.Generic.IEnumerable<BarcodeBar> Bars { get; }

        System.Collections.Generic.IEnumerable<BarcodePolyline> Polylines { get; }

        OblaLio.Fonts.IGlyph Glyph { get; }

        OblaLio.Fonts.IGlyph GlyphWithMergedContours { get; }

        System.Collections.Generic.IEnumerable<IText> Texts { get; }

        /// <summary>
        /// Every parameter is optional, so callers name only what they pass; width and height are
        /// nullable and the other parameters default to null.
        /// </summary>
        IBarcode Copy(double? width = null, double? height = null, string data = default(string), IBarcodeProperties barcodeProperties = default(IBarcodeProperties), string generatorName = default(string));

        string DefaultData { get; }

        int MaxLengthOfData { get; }

        bool IsGeneratorValid { get; }

        ErrorCode Error { get; }

        string ErrorMessage { get; }

        double ModuleWidth { get; }
    }
}
