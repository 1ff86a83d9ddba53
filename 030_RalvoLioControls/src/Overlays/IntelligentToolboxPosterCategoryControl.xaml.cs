using System.Windows.Controls;

namespace RalvoLio.Controls.Overlays
{
    /// <summary>
    /// Constitutes a control to visually categorize toolbox controls
    /// </summary>
    public class IntelligentToolboxPosterCategoryControl : UserControl
    {
    }
}
