using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.ViewModels
{
  /// <summary>
  /// A recorded step that holds simulation replay data (FeatureTrackSimulationBlockViewModel): the feature track
  /// manager keeps the active simulation block apart and runs past it only when it has no error.
  /// </summary>
  public interface IFeatureTrackSimulationBlockViewModel : IOblaLioFeatureTrackBlockViewModel, IFeatureTrackUpdateable
  {
  }
}
