/*
 * Creates a drawing sheet of a given width and height in a document, through one instance that is
 * built on first use. Create checks its arguments, then builds the sheet inside a write-access
 * call on the main thread and wraps the result.
 */
using OblaLio.Api.V13.Geometry;

namespace OblaLio.Api.V13
{
    internal class DrawingSheetStatic : RemoteStatic
    {
        static DrawingSheetStatic instance;
        public static DrawingSheetStatic Instance
        {
            get
            {
                // The instance is created on first access and reused afterward.
                if (instance == null)
                    instance = SingleCall.Create<DrawingSheetStatic>();
                return instance;
            }
        }
        public DrawingSheet Create(Document doc, double width, double height)
        {
            Argument.ObjectIsNotNull("doc", doc);
            Argument.LengthIsPositive("width", width);
            Argument.LengthIsPositive("height", height);
            // The arguments are checked before this call, so invalid input fails before any work
            // is passed to the main thread.
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate
            {
                return DrawingSheet.Wrap(OblaLio.Drawing.DrawingSheetFactory.CreateSimpleDrawingSheet(OblaLio.Drawing.Drawing.DemandDrawing(Design.GetDesign(DocManager.Instance.GetContext(Document.Unwrap("doc", doc)))), width, height));
            });
        }
    }
}
