using System.Windows;
using System.Windows.Controls;

namespace RalvoLio.Controls.Overlays
{
    /// <summary>
    /// Empty placeholder control with no content or behaviour of its own.
    /// </summary>
    public class SrMainToolbarLastUsedControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SrMainToolbarLastUsedControl"/> class.
        /// </summary>
        public SrMainToolbarLastUsedControl()
        {
        }
    }
}
