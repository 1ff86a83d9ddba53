using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;

using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls.Automation
{
    /// <summary>
    /// Exposes <see cref="MelmedexStackedMenu" /> types to UI automation.
    /// </summary>
    public class MelmedexStackedMenuAutomationPeer : FrameworkElementAutomationPeer
    {
        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexStackedMenuAutomationPeer" /> class.
        /// </summary>
        public MelmedexStackedMenuAutomationPeer(MelmedexStackedMenu owner) : base(owner)
        {
        }

        #endregion Constructors
    }
}
