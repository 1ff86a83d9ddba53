/*
 * Provides a lazily created shared instance whose Create method checks its inputs, then builds a
 * simple drawing sheet for a document inside a write-access remote call.
 */
using System.Linq;
using System.Threading.Tasks;

namespace OblaLio.Api.V9 {
  internal class DrawingSheetStatic : RemoteStatic {
    private static DrawingSheetStatic instance;
    public new static DrawingSheetStatic Instance {
      get { return instance ?? (instance = SingleCall.Create<DrawingSheetStatic>()); }
    }

    #region Estático
    public DrawingSheet Create(Document doc, double width, double height) {
      Argument.ObjectIsNotNull("doc", doc);
      Argument.LengthIsPositive("width", width);
      Argument.LengthIsPositive("height", height);
      // The arguments are checked before this write-access call is entered.
      return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => {
        // Resolves the document's context, then its design and drawing, before the sheet of the
        // given size is created and wrapped.
        return DrawingSheet.Wrap(OblaLio.Drawing.DrawingSheetFactory.CreateSimpleDrawingSheet(OblaLio.Drawing.Drawing.DemandDrawing(Design.GetDesign(DocManager.Instance.GetContext(Document.Unwrap("doc", doc)))), width, height));
      });
    }
    #endregion

  }
}
