namespace OblaLio.Api.V19
{
    /// <summary>
    /// Adapts an add-in BarcodeToolHandler to the internal barcode tool handler interface,
    /// converting the barcode types between the public and the internal enum.
    /// </summary>
    internal class CustomBarcodeToolHandlerForwarder : ICustomBarcodeToolHandler
    {
        readonly BarcodeToolHandler handler;

        public CustomBarcodeToolHandlerForwarder(BarcodeToolHandler handler)
        {
            // The handler is kept alive before it is stored, because the tool calls it long after
            // the add-in's own references may be gone.
            Api.KeepAlive(handler, true);
            this.handler = handler;
        }

        public Annotations.BarcodeType Type
        {
            get { return handler.Type.ToInternal(); }
        }

        public string Data
        {
            get { return handler.Data; }
        }

        public double ModuleWidth
        {
            get { return handler.ModuleWidth; }
        }

        public bool TryGetSize(Annotations.BarcodeType type, out double? moduleWidth, out double? width, out double? height, out double? fontSize)
        {
            return handler.TryGetSize(type.ToExternal(), out moduleWidth, out width, out height, out fontSize);
        }
    }
}
