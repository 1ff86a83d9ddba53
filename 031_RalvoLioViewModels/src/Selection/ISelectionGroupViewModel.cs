namespace RalvoLio.ViewModels.Selection
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// Represents a selection group.
    /// </summary>
    public interface ISelectionGroupViewModel : IBaseViewModel
    {
        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>The text.</value>
        string Text { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is saved.
        /// </summary>
        /// <value><c>true</c> if this instance is saved; otherwise, <c>false</c>.</value>
        bool IsSaved { get; set; }

        /// <summary>
        /// Saves this instance.
        /// </summary>
        void Save();

        /// <summary>
        /// Selects this instance.
        /// </summary>
        void Select();

        /// <summary>
        /// Removes this instance.
        /// </summary>
        void Remove();

        /// <summary>
        /// Gets or sets a value indicating whether this instance is previewing.
        /// </summary>
        /// <value><c>true</c> if this instance is previewing; otherwise, <c>false</c>.</value>
        bool Previewing { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is renaming.
        /// </summary>
        /// <value><c>true</c> if this instance is renaming; otherwise, <c>false</c>.</value>
        bool Renaming { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is visible.
        /// </summary>
        /// <value><c>true</c> if this instance is visible; otherwise, <c>false</c>.</value>
        bool Visible { get; set; }

        /// <summary>
        /// Gets the items.
        /// </summary>
        /// <value>The items.</value>
        ObservableCollection<ISelectionGroupItemViewModel> Items { get; }

        /// <summary>
        /// Implements a shallow copy operation on this instance.
        /// </summary>
        /// <returns>A copy of this instance.</returns>
        ISelectionGroupViewModel Copy();
    }
}
