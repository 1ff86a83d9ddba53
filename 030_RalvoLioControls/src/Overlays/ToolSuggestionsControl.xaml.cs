using System.Windows;
using System.Windows.Controls;

namespace RalvoLio.Controls.Overlays
{
    /// <summary>
    ///     This control is used to display ToolSuggestions.
    /// </summary>
    public partial class ToolSuggestionsControl : UserControl
    {
        /// <summary>
        /// Shows tool suggestions in the "shortcuts" items control declared in the markup.
        /// </summary>
        public ToolSuggestionsControl()
        {
            InitializeComponent();
        }
    }
}
