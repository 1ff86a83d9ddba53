/*
 * Declares barcode display settings: text run properties, whether text is shown, and the
 * check-digit method, with Copy taking each of them as an optional nullable argument.
 */
namespace OblaLio.Annotations
{
    public interface IBarcodeProperties
    {
        ITextRunProperties TextProperties { get; }

        bool ShowText { get; }

        CheckDigitMethod CheckDigitMethod { get; }

        IBarcodeProperties Copy(ITextRunProperties textProperties = null, bool? showText = null, CheckDigitMethod? checkDigitMethod = null);
    }
}
