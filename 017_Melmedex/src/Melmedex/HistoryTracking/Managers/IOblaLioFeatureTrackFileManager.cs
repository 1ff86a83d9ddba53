using Melmedex.HistoryTracking.ViewModels;
using Melmedex.Tracking.Managers;

using OblaLio.Commands;

namespace Melmedex.HistoryTracking.Managers
{
  /// <summary>
  /// Interface for the the file management for OblaLio feature track.
  /// </summary>
  public interface IOblaLioFeatureTrackFileManager
  {
    /// <summary>
    /// Loads the initial file into the manager starting at startBlock. The result reports success.
    /// </summary>
    bool LoadInitialFile(string loadPath, object commandData, bool prompt, IOblaLioFeatureTrackManager manager, ImportFilePersistenceData importData, IOblaLioFeatureTrackBlockViewModel startBlock);
  }
}
