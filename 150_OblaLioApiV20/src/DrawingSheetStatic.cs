/*
 * Creates simple drawing sheets of a given width and height for a document through one lazily
 * created shared instance, checking arguments before running the creation as a write on the main
 * thread.
 */
namespace OblaLio.Api.V20
{
    internal class DrawingSheetStatic : RemoteStatic
    {
        private static DrawingSheetStatic instance;
        public static DrawingSheetStatic Instance
        {
            get
            {
                // Built by SingleCall.Create on first access, then reused on later calls.
                return instance ?? (instance = SingleCall.Create<DrawingSheetStatic>());
            }
        }
        public DrawingSheet Create(Document doc, double width, double height)
        {
            // Arguments are checked here, before any work is queued on the main thread.
            Argument.ObjectIsNotNull("doc", doc);
            Argument.LengthIsPositive("width", width);
            Argument.LengthIsPositive("height", height);
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
            {
                // Resolves the document's context, then its design, then demands its drawing, and
                // wraps the new sheet.
                return DrawingSheet.Wrap(OblaLio.Drawing.DrawingSheetFactory.CreateSimpleDrawingSheet(OblaLio.Drawing.Drawing.DemandDrawing(Design.GetDesign(DocManager.Instance.GetContext(Document.Unwrap("doc", doc)))), width, height));
            });
        }
    }
}
