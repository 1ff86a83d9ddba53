namespace OblaLio.Annotations
{
    public interface IAztecBarcodeProperties : IBarcodeProperties
    {
        /// <summary>
        /// Error correction level: 0 to 4 with compact symbols, 0 to 95 with full range symbols
        /// Set to 0 if you want to have a fixed ec level
        /// </summary>
        int ErrorCorrectionLevel { get; }

        /// <summary>
        /// Symbol-Size
        /// </summary>
        AztecSize Size { get; }

        /// <summary>
        /// If true, the barcode is forced to use binary mode
        /// </summary>
        bool EnforceBinaryEncoding { get; }

        /// <summary>
        /// If != 0 the Aztec character will be embedded in the barcode as reference
        /// Only possible with binary mode
        /// </summary>
        int Rune { get; }

        /// <summary>
        /// Each argument is nullable with default null, so a caller passes only the values that
        /// should differ in the returned properties.
        /// </summary>
        IAztecBarcodeProperties Copy(int? ecLevel = default,
            AztecSize? size = default,
            bool? enforceBinaryEncoding = default,
            int? rune = default);
    }
}
