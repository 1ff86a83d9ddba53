/*
 * Describes an add-in barcode by its type, data and module width, and reports sizes for a given
 * type.
 */
using OblaLio.Annotations;

namespace OblaLio {
    public interface ICustomBarcodeToolHandler {
        BarcodeType Type { get; }
        string Data { get; }
        double ModuleWidth { get; }
        bool TryGetSize(BarcodeType type, out double? moduleWidth, out double? width, out double? height, out double? fontSize);
    }
}
