using System.Windows.Automation.Peers;

namespace Melmedex.Toolkit.Wpf.Controls.Automation
{
    /// <summary>
    /// Exposes <see cref="MelmedexColorBox" /> types to UI automation, as the list of colours it is.
    /// </summary>
    public class MelmedexColorBoxAutomationPeer : ListBoxAutomationPeer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexColorBoxAutomationPeer" /> class.
        /// </summary>
        public MelmedexColorBoxAutomationPeer(MelmedexColorBox owner) : base(owner)
        {
        }
    }
}
