/*
 * Creates a simple drawing sheet of a given size for a document, running under write access on the
 * main thread, through a lazily created shared instance.
 */
namespace OblaLio.Api.V17
{
    internal class DrawingSheetStatic : RemoteStatic
    {
        private static DrawingSheetStatic instance;
        public static DrawingSheetStatic Instance
        {
            get { return instance ?? (instance = SingleCall.Create<DrawingSheetStatic>()); }
        }

        public DrawingSheet Create(Document doc, double width, double height)
        {
            Argument.ObjectIsNotNull("doc", doc);
            Argument.LengthIsPositive("width", width);
            Argument.LengthIsPositive("height", height);
            // Unwraps the document, resolves its context and design, demands that design's
            // drawing, and wraps the new sheet.
            return RemoteObject.Result<DrawingSheet>(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () => DrawingSheet.Wrap(OblaLio.Drawing.DrawingSheetFactory.CreateSimpleDrawingSheet(OblaLio.Drawing.Drawing.DemandDrawing(Design.GetDesign(DocManager.Instance.GetContext(Document.Unwrap("doc", doc)))), width, height)));
        }
    }
}
