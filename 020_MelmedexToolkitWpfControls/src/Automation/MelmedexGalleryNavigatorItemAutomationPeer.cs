using System.Windows.Automation;
using System.Windows.Automation.Peers;
using Melmedex.Toolkit.Wpf.Controls.Primitives;

namespace Melmedex.Toolkit.Wpf.Controls.Automation
{
    /// <summary>
    /// Exposes <see cref="MelmedexGalleryNavigatorItem" /> types to UI automation.
    /// </summary>
    public class MelmedexGalleryNavigatorItemAutomationPeer : MelmedexTabItemAutomationPeer
    {
        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexGalleryNavigatorItemAutomationPeer" /> class.
        /// </summary>
        public MelmedexGalleryNavigatorItemAutomationPeer(object item, TabControlAutomationPeer tabControlAutomationPeer) : base(item, tabControlAutomationPeer)
        {
        }
        #endregion Constructors
    }
}
