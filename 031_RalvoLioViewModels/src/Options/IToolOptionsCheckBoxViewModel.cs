namespace RalvoLio.ViewModels.Options
{
    /// <summary>
    /// Interface representing a checkbox in a Ribbon or ribbon-based view.
    /// See viewmodels from interface for a complete enumeration the object's context
    /// </summary>
    public interface IToolOptionsCheckBoxViewModel : IToolOptionsBaseViewModel
    {
        /// <summary>
        /// Gets a value indicting whether this check box is a radio button
        /// </summary>
        bool IsRadio { get; }

        /// <summary>
        /// Gets the name for the radio button group.
        /// </summary>
        string RadioGroupName { get; }
    }
}
