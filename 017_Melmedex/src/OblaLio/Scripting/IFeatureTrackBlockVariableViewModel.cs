using Melmedex.HistoryTracking.ViewModels;

namespace OblaLio.Scripting
{
    /// <summary>
    /// Variable block of the history (FeatureTrackVariableBlockViewModel): a block whose script
    /// block is an expression that later blocks read by name.
    /// </summary>
    public interface IFeatureTrackBlockVariableViewModel : IOblaLioFeatureTrackBlockViewModel
    {
        /// <summary>
        /// The text of the variable's value (its expression code).
        /// </summary>
        string ValueText { get; }

        /// <summary>
        /// The label the parameter lists show for the variable.
        /// </summary>
        string Description { get; }
    }
}
