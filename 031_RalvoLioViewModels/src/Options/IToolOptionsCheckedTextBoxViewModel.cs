namespace RalvoLio.ViewModels.Options
{
    /// <summary>
    /// Interface representing a check box with a text box for a numeric value.
    /// </summary>
    public interface IToolOptionsCheckedTextBoxViewModel : IToolOptionsBaseViewModel
    {
        /// <summary>
        /// Gets the checkbox viewmodel.
        /// </summary>
        IToolOptionsCheckBoxViewModel CheckBox { get; }

        /// <summary>
        /// Gets the numeric input viewmodel.
        /// </summary>
        IToolOptionsNumericInputViewModel TextBox { get; }
    }
}
