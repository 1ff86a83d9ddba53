/*
 * Creates drawing sheets in a document through one shared instance. Create checks its arguments on
 * the calling thread before any remote work is queued.
 */
#pragma warning disable 1591
namespace OblaLio.Api.V19
{
    using System.Diagnostics.CodeAnalysis;
    using OblaLio.Geometry;
    using OblaLio.AddInLibrary;

    #region Statics

    internal class DrawingSheetStatic : RemoteStatic
    {
        static DrawingSheetStatic instance;
        public static DrawingSheetStatic Instance
        {
            get
            {
                // The instance is made by SingleCall.Create on first access and reused by later
                // calls.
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
            // On the main thread with write access, the delegate goes from the document to its
            // context, then its design and then its demanded drawing, and adds a simple sheet of
            // the given width and height there.
            return RemoteObject.Result<DrawingSheet>(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate
            {
                return DrawingSheet.Wrap(OblaLio.Drawing.DrawingSheetFactory.CreateSimpleDrawingSheet(OblaLio.Drawing.Drawing.DemandDrawing(Design.GetDesign(DocManager.Instance.GetContext(Document.Unwrap("doc", doc)))), width, height));
            });
        }
    }

    #endregion
}
#pragma warning restore 1591
