/*
 * Builds drawing sheets of a given width and height for a document through a lazily created shared
 * instance, checking arguments first and then running the creation as a write operation on the
 * main thread.
 */
namespace OblaLio.Api.V16 {
    class DrawingSheetStatic : RemoteStatic {
        private static DrawingSheetStatic instance;

        public static DrawingSheetStatic Instance {
            // Created on first read, then reused.
            get { return instance ?? (instance = SingleCall.Create<DrawingSheetStatic>()); }
		}


        public DrawingSheet Create(Document doc, double width, double height)
        {
            Argument.ObjectIsNotNull("doc", doc);
            Argument.LengthIsPositive("width", width);
            Argument.LengthIsPositive("height", height);
            // The checks above run before this, so bad input fails before any write is scheduled.
            return RemoteObject.Result<DrawingSheet>(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate {
                // Resolves the document's context, then its design and drawing, before creating
                // the sheet.
                return DrawingSheet.Wrap(OblaLio.Drawing.DrawingSheetFactory.CreateSimpleDrawingSheet(OblaLio.Drawing.Drawing.DemandDrawing(Design.GetDesign(DocManager.Instance.GetContext(Document.Unwrap("doc", doc)))), width, height));
            });
        }
    }
}
