using System.Windows.Automation.Peers;

namespace Melmedex.Toolkit.Wpf.Controls.Automation
{
    /// <summary>
    /// Exposes the tabs of a <see cref="MelmedexTabControl" /> to UI automation.
    /// </summary>
    public class MelmedexTabItemAutomationPeer : TabItemAutomationPeer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexTabItemAutomationPeer" /> class.
        /// </summary>
        public MelmedexTabItemAutomationPeer(object owner, TabControlAutomationPeer tabControlAutomationPeer) : base(owner, tabControlAutomationPeer)
        {
        }
    }
}
