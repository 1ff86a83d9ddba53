namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;
    using System.Windows.Input;

    /// <summary>
    /// Represents an base dynamic list view-model.
    /// </summary>
    public interface IBaseDragDropListViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets the command called when an editable item is inserted.
        /// </summary>
        /// <remarks>CommandParameter is an instance of <see cref="EditItem{T}"/>.</remarks>
        ICommand InsertItemCommand { get; set; }

        /// <summary>
        /// Gets or sets the command called when an editable item is removed.
        /// </summary>
        /// <remarks>CommandParameter is an instance of <see cref="EditItem{T}"/>.</remarks>
        ICommand RemoveItemCommand { get; set; }

        /// <summary>
        /// Gets or sets the command called when an editable item is dropped.
        /// </summary>
        /// <remarks>CommandParameter is an instance of <see cref="EditItem{T}"/>.</remarks>
        ICommand DropItemCommand { get; set; }
    }
}
