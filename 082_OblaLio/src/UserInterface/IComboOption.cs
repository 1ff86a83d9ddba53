using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// An option shown as a combo box.
    /// </summary>
    public interface IComboOption<T> : IValueOption<T>, IOverlayHelpId
    {
        /// <summary>
        /// Gets or sets the selected index
        /// </summary>
        int SelectedIndex { get; set; }

        /// <summary>
        /// Sets the items and the selected value
        /// </summary>
        void SetItems(ICollection<T> values, T value);

        /// <summary>
        /// Gets or sets the items
        /// </summary>
        ICollection<T> Items { get; set; }

        /// <summary>
        /// Sets the selected value
        /// </summary>
        void SetValue(T value);
    }

    /// <summary>
    /// A combo box option whose items and index can be updated.
    /// </summary>
    public interface IComboExtendedOption<T> : IComboOption<T>
    {
        /// <summary>
        /// Updates the items
        /// </summary>
        void UpdateItems(ICollection<T> values);

        /// <summary>
        /// Updates the selected index
        /// </summary>
        void UpdateIndex(int newIndex);
    }
}
