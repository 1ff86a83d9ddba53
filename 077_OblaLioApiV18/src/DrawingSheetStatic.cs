using OblaLio.Api.V18;
using OblaLio.Geometry;
using OblaLio.Drawing;

namespace OblaLio.Api.V18
{
    /// <summary>
    /// Static functionality relating to the <see cref="DrawingSheet"/> class.
    /// </summary>
    internal class DrawingSheetStatic : RemoteStatic
    {
        /// <summary>
        /// Gets the instance of DrawingSheetStatic.
        /// </summary>
        public static DrawingSheetStatic Instance
        {
            get
            {
                // Lazily created on first use; this check is not locked, so concurrent first calls
                // may each create an instance.
                if (instance == null)
                    instance = SingleCall.Create<DrawingSheetStatic>();
                return instance;
            }
        }

        static DrawingSheetStatic instance = null;

        /// <summary>
        /// Creates a new drawing sheet
        /// </summary>
        /// <param name="doc">The document containing the design of the created drawing sheet</param>
        /// <param name="width">The width of the sheet</param>
        /// <param name="height">The height of the sheet</param>
        /// <returns>The created drawing sheet</returns>
        public DrawingSheet Create(Document doc, double width, double height)
        {
            Argument.ObjectIsNotNull("doc", doc);
            Argument.LengthIsPositive("width", width);
            Argument.LengthIsPositive("height", height);

            // The sheet is built inside the delegate so that creation runs on the main thread with
            // write access to the document; the argument checks above run first, on the calling
            // thread, so bad input fails before any access is taken.
            return RemoteObject.Result<DrawingSheet>(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate
            {
                // The design is reached through the document's context and demanded as a drawing
                // before the factory builds the sheet; the result is wrapped for return to the
                // caller.
                return DrawingSheet.Wrap(OblaLio.Drawing.DrawingSheetFactory.CreateSimpleDrawingSheet(OblaLio.Drawing.Drawing.DemandDrawing(Design.GetDesign(DocManager.Instance.GetContext(Document.Unwrap("doc", doc)))), width, height));
            });
        }
    }
}
