namespace RalvoLio.ViewModels.Options
{
    using System.Collections.ObjectModel;
    using System.Windows.Controls;

    /// <summary>
    /// Interface used to define a container.
    /// </summary>
    public interface IToolOptionsContainerViewModel : IToolOptionsBaseViewModel
    {
        /// <summary>
        /// Gets the items contained within.
        /// </summary>
        ObservableCollection<IToolOptionsBaseViewModel> Items { get; }

        /// <summary>
        /// Gets a value indicating whether this container is indented.
        /// </summary>
        bool Indented { get; }

        /// <summary>
        /// Gets the orientation.
        /// </summary>
        Orientation Orientation { get; }

        /// <summary>
        /// Returns true if this container intended to be used to group other containers/items
        /// logically (i.e., to layout the page sections properly).
        /// </summary>
        bool IsLayoutScope { get; }

        /// <summary>
        /// Returns true if this container is intended to be used to align items in a row.
        /// </summary>
        bool IsRow { get; }
    }
}
