using System.Windows.Automation;

namespace Melmedex.Toolkit.Wpf.Controls.Automation
{
    /// <summary>
    /// Converts control states to the values UI automation reports.
    /// </summary>
    public static class StateConverters
    {
        /// <summary>
        /// Converts an open state to the expand-collapse state: open is expanded, closed is collapsed.
        /// </summary>
        public static ExpandCollapseState Convert(bool isOpen)
        {
            return isOpen ? ExpandCollapseState.Expanded : ExpandCollapseState.Collapsed;
        }
    }
}
