using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Inlines
{
    /// <summary>
    /// This class is used to create custom inline objects to be displayed within a text block.
    /// </summary>
    public abstract class InlineBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InlineBase"/> class.
        /// </summary>
        protected InlineBase(string text)
        {
            // Stored as given with no null or empty check, so every derived inline may carry a
            // null Text; the property has no setter and cannot change after construction.
            Text = text;
        }

        /// <summary>
        /// Gets the text to be displayed inside the Inline.
        /// </summary>
        public string Text { get; }
    }
}
