namespace RalvoLio.ViewModels.Options
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// Interface used to define a combo box.
    /// </summary>
    /// <typeparam name="T">The type of the values in the box.</typeparam>
    public interface IToolOptionsComboBoxViewModel<T> : IToolOptionsBaseComboBoxViewModel
    {
        /// <summary>
        /// Gets the value collection.
        /// </summary>
        ObservableCollection<T> Values { get; }

        /// <summary>
        /// Gets or sets the selected value of the <see cref="Values" /> collection. Use this to
        /// intercept user interactions.
        /// </summary>
        /// <value>The value.</value>
        T Value { get; set; }

        /// <summary>
        /// Gets the selected value. Use this for all other internal logic.
        /// </summary>
        /// <value>The selected value.</value>
        T SelectedValue { get; set; }

        /// <summary>
        /// Gets the underlying (often enum-typed) value with no dropdown/translation logic.
        /// </summary>
        /// <value>The selected value internal.</value>
        string SelectedValueInternal { get; set; }
    }
}
