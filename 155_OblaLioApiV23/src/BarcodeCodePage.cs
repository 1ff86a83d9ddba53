namespace OblaLio.Api.V23
{
    /// <summary>
    /// Code pages of a barcode's text; the members of OblaLio.Annotations.BarcodeCodePage, which
    /// BarcodeCodePageHelper maps them to by name. Default is the first member, so an unmatched
    /// value that the helper turns into default(BarcodeCodePage) reads as Default.
    /// </summary>
    public enum BarcodeCodePage
    {
        Default,
        ANSI,
        Windows1252,
        Latin_I,
        ASCIIExt_437,
        UTF8,
        Korean,
        Japanese_Shift_JIS,
        Simplified_Chinese,
        Traditional_Chinese_Big5,
        ANSI_Cyrillic,
        KOI8_R
    }
}
