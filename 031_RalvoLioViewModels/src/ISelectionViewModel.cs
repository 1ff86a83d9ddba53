using System;
using System.Collections.ObjectModel;

namespace RalvoLio.ViewModels
{
    /// <summary>
    /// Interface defines a generic selectable view model
    /// </summary>
    /// <typeparam name="T">Type of element held by this selectable view model</typeparam>
    public interface ISelectionViewModel<T>:IBaseViewModel
    {
        /// <summary>
        /// Gets the list of items
        /// </summary>
        ObservableCollection<T> Items { get; }

        /// <summary>
        /// Gets or sets the selected item
        /// </summary>
        T SelectedItem { get; set; }

        /// <summary>
        /// Event that occurs when the seleciton has changed.
        /// </summary>
        event EventHandler SelectionChanged;
    }
}
