using Melmedex.HistoryTracking.ViewModels;

namespace OblaLio.Scripting
{
    /// <summary>
    /// Variable block of the history (FeatureTrackVariableBlockViewModel): a block whose script
    /// block is an expression that later blocks read by name.
    /// </summary>
    public interface IFeatureTrackBlockVariableViewModel : IOblaLioFeatureTrackBlockViewModel
    {
    }
}
