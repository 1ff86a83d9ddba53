/*
 * Records the file name and an optional imported-id mapping for a file opened under feature
 * tracking.
 */
using OblaLio.Commands;

namespace Melmedex.HistoryTracking.Managers {
  public sealed class FeatureTrackOpenCommandInitializer : FeatureTrackStartCommandInitializer {
    /// <summary>
    /// Both values are stored unchecked, so a null mapping passes through as null.
    /// </summary>
    public FeatureTrackOpenCommandInitializer(string fileName, ImportFilePersistenceData melmedexIdToObjectId) {
      FileName = fileName;
      MelmedexIdToObjectId = melmedexIdToObjectId;
    }

    /// <summary>
    /// A file opened without an imported-id mapping.
    /// </summary>
    public FeatureTrackOpenCommandInitializer(string fileName) : this(fileName, null) {
    }

    public override ICommand GetCommand() {
      return null;
    }

    /// <summary>
    /// The protected setter lets the constructor assign the overridden name.
    /// </summary>
    public override string FileName { get; protected set; }
  }
}
