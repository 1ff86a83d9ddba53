namespace OblaLio.Api.V13
{
    /// <summary>
    /// A barcode label (IBarcode.Master).
    /// </summary>
    public class Barcode : DocObject
    {
        internal Barcode(OblaLio.Annotations.IBarcodeLabel subject)
            : base(subject)
        {
        }
    }
}
