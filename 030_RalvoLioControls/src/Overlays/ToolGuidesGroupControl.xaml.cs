using System.Windows.Controls;

namespace RalvoLio.Controls.Overlays
{
	/// <summary>
	/// Displays the container for a group of <c>ToolGuidesRowControl</c> within the special results tool
	/// </summary>
	public class ToolGuidesGroupControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Declares no members; the constructor performs no setup of its own.
        /// </summary>
        public ToolGuidesGroupControl()
        {
        }
    }
}
