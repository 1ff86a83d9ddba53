using System.Windows.Controls;

namespace RalvoLio.Controls.Overlays
{
	/// <summary>
	/// Control to display rows that comprise a gestures hint (e.g. use mouse middle to rotate)
	/// </summary>
	public class ToolGuidesRowControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Declares no members; only the base UserControl setup runs.
        /// </summary>
        public ToolGuidesRowControl()
        {
        }
    }
}
