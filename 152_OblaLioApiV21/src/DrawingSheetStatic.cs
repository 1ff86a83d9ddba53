/*
 * Creates drawing sheets of a given size in a document through a singleton built on first use;
 * arguments are checked on the calling thread, then creation runs as a write on the main thread.
 */
using OblaLio.Geometry;

namespace OblaLio.Api.V21
{
    class DrawingSheetStatic : RemoteStatic
    {
        private static DrawingSheetStatic instance;
        public static DrawingSheetStatic Instance
        {
            get
            {
                // Built on the first read, then reused.
                return instance ?? (instance = SingleCall.Create<DrawingSheetStatic>());
            }
        }
        public DrawingSheet Create(Document doc, double width, double height)
        {
            Argument.ObjectIsNotNull("doc", doc);
            Argument.LengthIsPositive("width", width);
            Argument.LengthIsPositive("height", height);

            // The document's context, design and drawing are reached inside the delegate, and the
            // new sheet is wrapped before it is returned.
            return RemoteObject.Result<DrawingSheet>(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate
                {
                    return DrawingSheet.Wrap(OblaLio.Drawing.DrawingSheetFactory.CreateSimpleDrawingSheet(OblaLio.Drawing.Drawing.DemandDrawing(Design.GetDesign(DocManager.Instance.GetContext(Document.Unwrap("doc", doc)))), width, height));
                });
        }
    }
}
