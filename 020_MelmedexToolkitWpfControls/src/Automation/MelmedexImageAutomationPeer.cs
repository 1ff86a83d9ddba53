using System.Windows;
using System.Windows.Automation.Peers;

namespace Melmedex.Toolkit.Wpf.Controls.Automation
{
    /// <summary>
    /// Exposes <see cref="MelmedexImage" /> types to UI automation.
    /// </summary>
    public class MelmedexImageAutomationPeer : FrameworkElementAutomationPeer
    {
        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexImageAutomationPeer" /> class.
        /// </summary>
        public MelmedexImageAutomationPeer(MelmedexImage owner) : base(owner)
        {
        }

        #endregion Constructors

        #region Methods (2)

        // Protected Methods (2) 

        /// <summary>
        /// When overridden in a derived class, is called by
        /// <see cref="M:System.Windows.Automation.Peers.AutomationPeer.GetAutomationControlType" />
        /// </summary>
        /// <returns>The image control type.</returns>
        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            // The image is reported with the Image control type, whatever its template contains.
            return AutomationControlType.Image;
        }

        /// <summary>
        /// Called by <see cref="M:System.Windows.Automation.Peers.AutomationPeer.GetClassName" />.
        /// </summary>
        /// <returns>A class name as string.</returns>
        protected override string GetClassNameCore()
        {
            // A fixed class name, so clients see "Image" rather than the control's type name.
            return "Image";
        }

        #endregion Methods
    }
}
