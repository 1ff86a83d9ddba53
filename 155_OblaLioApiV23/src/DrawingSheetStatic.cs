/*
 * Exposes a lazily created shared instance whose Create method checks its arguments, then builds a
 * simple drawing sheet of the given size in a document's drawing.
 */
namespace OblaLio.Api.V23
{
    internal class DrawingSheetStatic : RemoteStatic
    {
        static DrawingSheetStatic instance;
        public static DrawingSheetStatic Instance
        {
            // The instance comes from SingleCall.Create on first access and is reused afterwards.
            get { return instance ?? (instance = SingleCall.Create<DrawingSheetStatic>()); }
        }

        public DrawingSheet Create(Document doc, double width, double height)
        {
            Argument.ObjectIsNotNull("doc", doc);
            Argument.LengthIsPositive("width", width);
            Argument.LengthIsPositive("height", height);

            // On the main thread with write access, the document is unwrapped and mapped through
            // its context and design to its drawing, and the new sheet is wrapped.
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
                DrawingSheet.Wrap(
                    OblaLio.Drawing.DrawingSheetFactory.CreateSimpleDrawingSheet(OblaLio.Drawing.Drawing.DemandDrawing(Design.GetDesign(DocManager.Instance.GetContext(Document.Unwrap("doc", doc)))),
                                                 width, height)));
        }
    }
}
