/*
 * Unwraps the given document, then runs ApplicationHelper's CleanupSrDocument on it on the main
 * thread.
 */
using OblaLio.UserInterface;

namespace OblaLio.Api.V18.Unsupported.Live
{
  internal class LiveHelperStatic : RemoteStatic
  {
    public void CleanupDocument(Document document)
    {
      var doc = Document.Unwrap("document", document);

      RemoteObject.ExecuteOnMainThread(() => ApplicationHelper.Instance.CleanupSrDocument(doc));
    }

  }
}
