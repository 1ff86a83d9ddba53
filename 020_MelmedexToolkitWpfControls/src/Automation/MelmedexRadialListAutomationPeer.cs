using System.Windows.Automation.Peers;
using Melmedex.Toolkit.Wpf.Controls.Radial;

namespace Melmedex.Toolkit.Wpf.Controls.Automation
{
    /// <summary>
    /// Exposes <see cref="MelmedexRadialList" /> types to UI automation.
    /// </summary>
    public class MelmedexRadialListAutomationPeer : ListBoxAutomationPeer
    {
        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexRadialListAutomationPeer" /> class.
        /// </summary>
        public MelmedexRadialListAutomationPeer(MelmedexRadialList owner) : base(owner)
        {
        }

        #endregion Constructors
    }
}
