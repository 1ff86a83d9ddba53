using System.Windows.Automation;
using System.Windows.Automation.Peers;
using Melmedex.Toolkit.Wpf.Controls.Primitives;

namespace Melmedex.Toolkit.Wpf.Controls.Automation
{
    /// <summary>
    /// Exposes <see cref="MelmedexSelectorItem" /> types to UI automation.
    /// </summary>
    public class MelmedexSelectorItemAutomationPeer : SelectorItemAutomationPeer
    {
        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexSelectorItemAutomationPeer" /> class.
        /// </summary>
        public MelmedexSelectorItemAutomationPeer(object owner, SelectorAutomationPeer selectorAutomationPeer) : base(owner, selectorAutomationPeer)
        {
        }
        #endregion Constructors

        #region Methods (2)
        #region Protected Methods (2) 

        /// <summary>
        /// When overridden in a derived class, is called by
        /// <see cref="M:System.Windows.Automation.Peers.AutomationPeer.GetAutomationControlType" />
        /// </summary>
        /// <returns>The list item control type.</returns>
        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            // Reported as a list item whatever the container's own type is.
            return AutomationControlType.ListItem;
        }

        /// <summary>
        /// Called by <see cref="M:System.Windows.Automation.Peers.AutomationPeer.GetClassName" />.
        /// </summary>
        /// <returns>The name of the <see cref="MelmedexSelectorItem" /> type.</returns>
        protected override string GetClassNameCore()
        {
            // The class name is taken from the type, so it follows any rename of that class.
            return typeof(MelmedexSelectorItem).Name;
        }
        #endregion
        #endregion Methods
    }
}
