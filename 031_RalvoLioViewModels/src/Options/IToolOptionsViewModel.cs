namespace RalvoLio.ViewModels.Options
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// Tool Options ViewModel used to define the root of the Tool Options Visualization.
    /// </summary>
    public interface IToolOptionsViewModel : IToolOptionsBaseViewModel
    {
        /// <summary>
        /// Gets the groups in Tool Options.
        /// </summary>
        ObservableCollection<IToolOptionsGroupViewModel> Groups { get; }

        /// <summary>
        /// Restores the groups to their initial state.
        /// </summary>
        void Clear();
    }
}
