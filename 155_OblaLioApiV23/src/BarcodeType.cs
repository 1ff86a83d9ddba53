namespace OblaLio.Api.V23
{
    /// <summary>
    /// The symbologies a barcode can use; V13's members in V13's order (BarcodeTypeHelper maps them to and
    /// from the annotation's own barcode types).
    /// </summary>
    public enum BarcodeType
    {
        Code25,
        Code25Interleaved,
        Code39,
        Codabar2,
        Code93,
        Code11,
        Code128A,
        Code128B,
        Code128C,
        Ean8,
        Ean13,
        Ean14,
        Ean128,
        UpcA,
        UpcE,
        Isbn,
        Ismn,
        Issn,
        Logmars,
        Vin,
        DataMatrix,
        Pdf417,
        QRCode,
        Aztec
    }
}
