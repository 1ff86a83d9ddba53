namespace OblaLio.Api.V19
{
    /// <summary>
    /// Implement this class to supply the barcode tool with the barcode it creates: its type, its
    /// data and, per type, its sizes. Handlers are registered by calling
    /// <see cref="M:OblaLio.Api.V19.Application.AddBarcodeToolHandler(OblaLio.Api.V19.BarcodeToolHandler)">
    /// Application.AddBarcodeToolHandler</see>; the tool uses the first handler registered.
    /// </summary>
    public abstract class BarcodeToolHandler : KeepAliveObject
    {
        /// <summary>
        /// The barcode type the tool starts with.
        /// </summary>
        public abstract BarcodeType Type { get; }

        /// <summary>
        /// The data the tool's barcodes encode.
        /// </summary>
        public abstract string Data { get; }

        /// <summary>
        /// The module width of the tool's barcodes.
        /// </summary>
        public abstract double ModuleWidth { get; }

        /// <summary>
        /// Gives the sizes for barcodes of the specified type. Returns false when the handler has no
        /// sizes for that type; each null value leaves that size unset. A module width, when given,
        /// takes priority over the width and height.
        /// </summary>
        public abstract bool TryGetSize(BarcodeType type, out double? moduleWidth, out double? width, out double? height, out double? fontSize);
    }
}
