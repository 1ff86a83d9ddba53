using System.Windows.Automation.Peers;

namespace Melmedex.Toolkit.Wpf.Controls.Automation
{
    /// <summary>
    /// Exposes <see cref="MelmedexStageNavigator" /> types to UI automation.
    /// </summary>
    public class MelmedexStageNavigatorAutomationPeer : FrameworkElementAutomationPeer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexStageNavigatorAutomationPeer" /> class.
        /// </summary>
        public MelmedexStageNavigatorAutomationPeer(MelmedexStageNavigator owner) : base(owner)
        {
        }
    }
}
