using Melmedex.HistoryTracking.ViewModels;

namespace OblaLio.Scripting
{
    /// <summary>
    /// Method block of the history (FeatureTrackMethodBlockViewModel): a recorded block whose
    /// script block is a method block, made by the view model factory's CreateMethodBlockViewModel.
    /// </summary>
    public interface IFeatureTrackBlockMethodViewModel : IOblaLioFeatureTrackBlockViewModel
    {
        /// <summary>True for a view-only method block of the toolbox (the factory's viewOnly argument).</summary>
        bool FromToolbox { get; }
    }
}
