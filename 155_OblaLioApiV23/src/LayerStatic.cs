using System.Drawing;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23
{
  internal class LayerStatic : RemoteStatic
  {
    /// <summary>
    /// The name is checked before the write call starts, so bad input fails without entering a
    /// write operation.
    /// </summary>
    public Layer Create(Document doc, string name, Color color)
    {
      Argument.ObjectIsNotNull("doc", doc);
      Argument.StringIsNotEmpty("name", name);
      Argument.StringIsNotTrimmable("name", name);

      return RemoteObject.Result(
          RemoteObject.Access.Write, RemoteObject.UseThread.Any,
          delegate
          {
            IPresentation presentation = Presentation.GetPresentation(DocManager.Instance.GetContext(Document.Unwrap("doc", doc)));
            // The duplicate check runs inside the same write call as creation; without it,
            // DemandLayer could hand back the existing layer instead of failing.
            if (OblaLio.LayerHelper.GetLayer(presentation, name) != null)
            {
              throw Layer.NameAlreadyExists;
            }
            return Layer.Wrap(OblaLio.LayerHelper.DemandLayer(presentation, name, color));
          });
    }

    /// <summary>
    /// Same checks as Create, plus a non-null source layer; the source may belong to another
    /// document, since nothing here compares contexts.
    /// </summary>
    public Layer Copy(Document doc, string name, Layer layer)
    {
        Argument.ObjectIsNotNull("doc", doc);
        Argument.StringIsNotEmpty("name", name);
        Argument.StringIsNotTrimmable("name", name);
        Argument.ObjectIsNotNull("layer", layer);

        return RemoteObject.Result(
            RemoteObject.Access.Write, RemoteObject.UseThread.Any,
            delegate
            {
                IPresentation presentation = Presentation.GetPresentation(DocManager.Instance.GetContext(Document.Unwrap("doc", doc)));
                if (OblaLio.LayerHelper.GetLayer(presentation, name) != null)
                {
                    throw Layer.NameAlreadyExists;
                }

                return Layer.Wrap(OblaLio.LayerHelper.CopyLayer(presentation, name, Layer.Unwrap("layer", layer)));
            });
    }
  }
}
