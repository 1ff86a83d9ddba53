 /*
  * Creates a drawing sheet of a given width and height for a document through one shared instance.
  * Arguments are checked first, then the sheet is built as a write access on the main thread and
  * returned wrapped.
  */
 using Document = OblaLio.Api.V12.Document;
 namespace OblaLio.Api.V12
{
    internal class DrawingSheetStatic : RemoteStatic
    {
        static DrawingSheetStatic instance;
        public static DrawingSheetStatic Instance
        {
            // Created on the first read and reused for every later read.
            get { return instance ?? (instance = SingleCall.Create<DrawingSheetStatic>()); }

        }
        public DrawingSheet Create(Document doc, double width, double height)
        {
            Argument.ObjectIsNotNull("doc", doc);
            Argument.LengthIsPositive("width", width);
            Argument.LengthIsPositive("height", height);
                // The document is unwrapped, its context and design are looked up, and the
                // design's drawing supplies the new sheet.
                return RemoteObject.Result<DrawingSheet>(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () => DrawingSheet.Wrap(OblaLio.Drawing.DrawingSheetFactory.CreateSimpleDrawingSheet(OblaLio.Drawing.Drawing.DemandDrawing(OblaLio.Api.V12.Design.GetDesign(OblaLio.Api.V12.DocManager.Instance.GetContext(Document.Unwrap("doc", doc))))
        , width,height))); 
        }
    }
}
