using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Unsupported
{
  /// <summary>
  /// EXPERIMENTAL - USAGE NOT SUPPORTED
  /// No runtime or source compatibility guaranteed
  /// </summary>
  public class DocObjectMethods
  {
    private static UnsupportedDocObjectMethodsStatic factory;
    private static UnsupportedDocObjectMethodsStatic Static
    {
      get { return factory ?? (factory = SingleCall.Create<UnsupportedDocObjectMethodsStatic>()); }
    }

    /// <summary>
    /// Gets a path from the provided Document to the specified IDocObject
    /// </summary>
    /// <param name="docObject">The DocObject to determine a path for</param>
    /// <returns>A path provided docObject</returns>
    public static string ToPath(IDocObject docObject)
    {
      return Static.ToPath(docObject);
    }

    /// <summary>
    /// Gets an item for a path
    /// </summary>
    /// <param name="doc">The Document document.</param>
    /// <param name="path">The path, i.e. Part="Part1"/Component="Comp1".</param>
    /// <returns>an item for a path</returns>
    public static IDocObject FromPath(Document doc, string path)
    {
      return Static.FromPath(doc, path);
    }
  }

  internal class UnsupportedDocObjectMethodsStatic : RemoteStatic
  {
    public string ToPath(IDocObject docObject)
    {
      return OblaLio.NominalPathHelper.ToIdPath(DocObjectGeneral.Unwrap("docObject", docObject));
    }
    public IDocObject FromPath(Document doc, string path)
    {
      IDocument unwrappedDocument = Document.Unwrap("doc", doc);
      return DocObjectGeneral.Wrap(OblaLio.NominalPathHelper.FromIdPath(DocManager.Instance.GetContext(unwrappedDocument), path));
    }
  }
}
