namespace Melmedex.HistoryTracking.ViewModels
{
  /// <summary>
  /// Start block of the recorded history (FeatureTrackStartBlockViewModel): the block the track
  /// begins with, which is never rolled itself; regeneration starts at the block after it.
  /// </summary>
  public interface IOblaLioStartBlockViewModel : IOblaLioFeatureTrackBlockViewModel
  {
  }
}
