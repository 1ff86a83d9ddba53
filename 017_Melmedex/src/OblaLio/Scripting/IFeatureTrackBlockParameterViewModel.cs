using Melmedex.HistoryTracking.ViewModels;

namespace OblaLio.Scripting
{
    /// <summary>
    /// Parameter block of the parameter list (FeatureTrackParameterBlockViewModel): a variable the
    /// user can set from outside the history; it is disabled when the imported parameter it stands
    /// for is.
    /// </summary>
    public interface IFeatureTrackBlockParameterViewModel : IFeatureTrackBlockVariableViewModel
    {
        bool IsEnabled { get; }
        /// <summary>
        /// Set for a parameter the user made; the manager never removes such a parameter as
        /// unused.
        /// </summary>
        bool UserDefined { get; }
    }
}
