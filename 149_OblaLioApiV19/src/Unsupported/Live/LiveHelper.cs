/*
 * Exposes a public CleanupDocument entry point that forwards to a lazily created LiveHelperStatic,
 * which unwraps the document on the calling thread and then runs ApplicationHelper's
 * CleanupSrDocument on the main thread.
 */
namespace OblaLio.Api.V19.Unsupported.Live
{
    public static class LiveHelper
    {
        static OblaLio.Api.V19.Unsupported.Live.LiveHelperStatic factory;

        static OblaLio.Api.V19.Unsupported.Live.LiveHelperStatic Static
        {
            // Creates the LiveHelperStatic through SingleCall.Create on first access and reuses
            // the cached instance afterwards.
            get { return OblaLio.Api.V19.Unsupported.Live.LiveHelper.factory ?? (OblaLio.Api.V19.Unsupported.Live.LiveHelper.factory = SingleCall.Create<LiveHelperStatic>()); }
        }

        public static void CleanupDocument(Document document)
        {
            Static.CleanupDocument(document);
        }
    }

    internal class LiveHelperStatic : RemoteStatic
    {
        public void CleanupDocument(Document document)
        {
            IDocument doc = Document.Unwrap("document", document);
            RemoteObject.ExecuteOnMainThread(
                new Task(() =>
                    {
                        ApplicationHelper.Instance.CleanupSrDocument(doc);
                    }));
        }
    }
}
