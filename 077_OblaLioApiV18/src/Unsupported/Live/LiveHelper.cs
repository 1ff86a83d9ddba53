
namespace OblaLio.Api.V18.Unsupported.Live
{
  /// <summary>
  /// Provides methods to forward actions to the OblaLio API.
  /// </summary>
  public static class LiveHelper
  {
    #region Factory

    // The methods here forward to the static helper, so that they run on the server with
    // automatic marshalling of arguments and results.

    private static LiveHelperStatic factory;

    private static LiveHelperStatic Static
    {
      get { return factory ?? (factory = SingleCall.Create<LiveHelperStatic>()); }
    }

    /// <summary>
    /// Forwards to the server-side helper, which does the work on the main thread.
    /// </summary>
    public static void CleanupDocument(Document document)
    {
      Static.CleanupDocument(document);
    }

    #endregion
  }
}
