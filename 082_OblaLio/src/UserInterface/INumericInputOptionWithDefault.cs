namespace OblaLio.UserInterface
{
    /// <summary>
    /// Interface to support watermark text option items
    /// </summary>
    public interface INumericInputOptionWithDefault : INumericInputOption
    {
        /// <summary>
        /// this is the watermark text value
        /// </summary>
        double? DefaultValue
        {
            get; set;
        }

        /// <summary>
        /// Indicates whether current value == default value.
        /// This is predominately used for enabling inputs that rely on
        /// control value updates.
        /// </summary>
        bool IsDefault { get; }

        /// <summary>
        /// A Visibility triggered by the <seealso cref="WatermarkTextBox.SetValue"/>
        /// Sets the watermark to visible and renders the value in gray in the input field 
        /// </summary>
        bool ShowDefaultWatermark
        {
            get; set;
        }

        /// <summary>
        /// reflects the conflict status of this input 
        /// </summary>
        bool HasConflicts { get; set; }

        /// <summary>
        /// Set once the user edits the value, which tells it apart from the default.
        /// </summary>
        bool IsUserModified { get; set; }

        /// <summary>
        /// the display text for the watermark. Typically the value of the DefaultValue property.
        /// </summary>
        string WatermarkDisplayText { get; set; }

        /// <summary>
        /// This is the Hover text in an error tooltip for a conflicting entry
        /// </summary>
        string ConflictHint { get; set; }
    }
}
