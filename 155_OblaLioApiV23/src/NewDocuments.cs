/*
 * Records newly created documents in a static set. Deleting asks the application to retire unused
 * documents only when some were recorded, then forgets them all.
 */
using OblaLio.Collections;

namespace OblaLio.Api.V23
{
  internal static class NewDocuments
  {
    private static readonly Set<IDocument> newDocs = new Set<IDocument>();

    public static void Add(IDocument doc)
    {
      newDocs.Add(doc);
    }

    public static void DeleteUnusedDocuments()
    {
      if (newDocs.Count == 0)
        return;
      ApplicationManager.Application.RetireUnusedDocuments();
      newDocs.Clear();
    }
  }
}
