/*
 * Builds a drawing sheet of a given width and height for a document, on the main thread with write
 * access, and returns it wrapped; one shared instance is created on first use of Instance.
 */
namespace OblaLio.Api.V11
{
    using System.IO;

    internal class DrawingSheetStatic : RemoteStatic
	{
        private static DrawingSheetStatic instance;
        public static DrawingSheetStatic Instance
        {
            get
            {
                return instance ?? (instance = SingleCall.Create<DrawingSheetStatic>());
            }
        }

        public DrawingSheet Create(Document doc, double width, double height)
        {
            // These argument checks run before the main-thread call below.
            Argument.ObjectIsNotNull("doc", doc);
            Argument.LengthIsPositive("width", width);
            Argument.LengthIsPositive("height", height);

            return RemoteObject.Result<DrawingSheet>(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
            {
                // Goes from the unwrapped document to its context, design and drawing, then
                // creates the sheet there.
                return DrawingSheet.Wrap(OblaLio.Drawing.DrawingSheetFactory.CreateSimpleDrawingSheet(OblaLio.Drawing.Drawing.DemandDrawing(Design.GetDesign(DocManager.Instance.GetContext(Document.Unwrap("doc", doc)))), width, height));
            });
        }
	}
}
