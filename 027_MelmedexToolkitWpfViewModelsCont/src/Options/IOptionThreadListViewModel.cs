using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Exposes the properties, methods, and events of the OptionThreadListViewModel class.
    /// Defines a thread list option to be used in Melmedex Electromagnetics products.
    /// </summary>
    public interface IOptionThreadListViewModel : IOptionBaseViewModel, IBaseAutomatableViewModel
    {
        /// <summary>
        /// Gets or sets the option thread list display mode property.
        /// </summary>
        OptionThreadListDisplayMode DisplayMode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the thread list is resizable.
        /// </summary>
        bool IsResizable { get; set; }

        /// <summary>
        /// Gets or sets the thread selected as the draft thread.
        /// </summary>
        IOptionThreadViewModel DraftThread { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a thread in the thread list can be selected.
        /// </summary>
        bool IsSelectable { get; set; }

        /// <summary>
        /// Gets or sets the thread that is selected.
        /// </summary>
        IOptionThreadViewModel SelectedThread { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the thread list is showing the draft thread.
        /// </summary>
        bool ShowDraftThread { get; set; }

        /// <summary>
        /// Gets or sets the collection of threads within the thread list.
        /// </summary>
        System.Collections.ObjectModel.ObservableCollection<IOptionThreadViewModel> Threads { get; set; }

    }
}
