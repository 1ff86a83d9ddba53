using System.Windows.Automation.Peers;

namespace Melmedex.Toolkit.Wpf.Controls.Automation
{
    /// <summary>
    /// Exposes <see cref="MelmedexTabControl" /> types to UI automation.
    /// </summary>
    public class MelmedexTabControlAutomationPeer : TabControlAutomationPeer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexTabControlAutomationPeer" /> class.
        /// </summary>
        public MelmedexTabControlAutomationPeer(MelmedexTabControl owner) : base(owner)
        {
        }

        /// <summary>
        /// Creates the peer of one tab.
        /// </summary>
        protected override ItemAutomationPeer CreateItemAutomationPeer(object item)
        {
            return new MelmedexTabItemAutomationPeer(item, this);
        }
    }
}
