using OblaLio.UserInterface;
using OblaLio.ViewModels.Script;
using System.IO;
using System.IO.Packaging;
using ScriptingContext.Api;

namespace OblaLio.Replay
{
  /// <summary>
  /// Represents a archiver for replay data.
  /// </summary>
  public class ReplayArchiver : PackagePartArchiver
  {
    private readonly IDocument doc;

    /// <summary>
    /// Initializes a new instance of the <see cref="ReplayArchiver"/> class.
    /// </summary>
    public ReplayArchiver(PackagePartArchiverManager manager)
        : base(manager, DocPackagePartId.ModelerReplay)
    {
      doc = manager.Document;
    }

    #region PackagePartArchiver implementations

    /// <summary>
    /// When overridden in a derived class, indicates whether this <see cref="PackagePartArchiver"/> has
    /// contents that should be saved in an archive.
    /// </summary>
    /// <returns>True, if this <see cref="PackagePartArchiver"/> has contents to archive.</returns>
    public override bool HasContentsToSave
    {
      get
      {
        // Whether to save depends only on the feature-track environment existing. Save also checks
        // that its FeatureTrackManager is not null.
        if (Session.Current.ScriptingContext.FeatureTrackEnvironment == null)
          return false;
        return true;
      }
    }

    /// <summary>
    /// When overridden in a derived class, saves the managed part to a storage in the document package.
    /// </summary>
    /// <param name="part">The package part.</param>
    public override void Save(IDocPackagePart part)
    {
      if (Session.Current.ScriptingContext?.FeatureTrackEnvironment?.FeatureTrackManager == null)
        return;

      var storage = part.GetStorage("Replay.screplay", true);
      if (storage == null)
        return;
      // The storage stream is closed once SaveReplay has written it.
      using (Stream stream = storage.Open(FileMode.Create, FileAccess.Write))
        Session.Current.ScriptingContext.ScriptFileManager.SaveReplay(stream, Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager, true, true);
    }

    /// <summary>
    /// When overridden in a derived class, loads data from a storage in the document package to the 
    /// managed part.
    /// </summary>
    /// <param name="part">The package part.</param>
    public override void Load(IDocPackagePart part)
    {
      // Replay is never restored in the IsAIM or SpecialResultsActive modes, even when the
      // document holds a replay.
      if (ApplicationHelper.Instance.IsAIM || ApplicationHelper.Instance.SpecialResultsActive)
        return;

      var storage = part.GetStorage("Replay.screplay", false);
      // skip if we don't have  a replay stored
      if (storage == null)
        return;

      // initilize the feature track
      FeatureTrackEditorViewModel.InitializeForDocumentOpen();

      if (!ApplicationHelper.Instance.IsDisco)
        MainForm.OpenReplayPanel();
      else
        Melmedex.HistoryTracking.Managers.ScriptAPIContextManager.HistoryTrackContextProxy?.OpenFeatureTracking();

      // The feature track is initialized and the panel opened before this check, so the panel can
      // be open while no replay is loaded.
      if (Session.Current.ScriptingContext.FeatureTrackEnvironment == null)
        return;

      // build a package from the stream
      using (Stream stream = storage.Open(FileMode.Open, FileAccess.Read))
      using (var packageReplay = Package.Open(stream) as ZipPackage)
      {
        IApiContext regenerateDocContext;
        // The regenerate context output is not used.
        Session.Current.ScriptingContext.ScriptFileManager.OpenReplay(packageReplay, Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager, out regenerateDocContext);
      }
    }

    #endregion
  }
}
