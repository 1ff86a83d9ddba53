namespace RalvoLio.ViewModels.Structure
{
    using System.Collections.ObjectModel;
    using System.Windows.Media;

    /// <summary>
    /// Interface to Structure Tree Node View Model.
    /// </summary>
    public interface IStructureTreeNodeViewModel : IBaseViewModel
    {
        /// <summary>
        /// Gets the children.
        /// </summary>
        /// <value>The children.</value>
        ObservableCollection<IStructureTreeNodeViewModel> Children { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this node is expanded.
        /// </summary>
        bool Expanded { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this node is previewing.
        /// </summary>
        bool Previewing { get; set; }

        /// <summary>
        /// Gets a value indicating whether this node is primary selected.
        /// </summary>
        bool PrimarySelected { get; }

        /// <summary>
        /// Gets a value indicating whether this node is secondary selected.
        /// </summary>
        bool SecondarySelected { get; }

        /// <summary>
        /// Gets a value indicating whether the alt key is pressed.
        /// </summary>
        bool AltPressed { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is checked.
        /// </summary>
        bool? Checked { get; set; }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        string Text { get; set; }

        /// <summary>
        /// Gets the hint.
        /// </summary>
        string Hint { get; }

        /// <summary>
        /// Selects this node.
        /// </summary>
        void Select();

        /// <summary>
        /// Builds the context menu.
        /// </summary>
        /// <returns>A collection of command view models.</returns>
        ObservableCollection<ICommandViewModel> BuildContextMenu();

        /// <summary>
        /// Relocates the specified node.
        /// </summary>
        /// <param name="node">The node.</param>
        void Relocate(IStructureTreeNodeViewModel node);

        /// <summary>
        /// Determines whether this instance can relocate the specified node.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns>Whether or not this instance can be relocated.</returns>
        bool CanRelocate(IStructureTreeNodeViewModel node);

        /// <summary>
        /// Gets the image source.
        /// </summary>
        ImageSource Image { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is renaming.
        /// </summary>
        bool Renaming { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is empty.
        /// </summary>
        bool IsEmpty { get; }
    }
}
