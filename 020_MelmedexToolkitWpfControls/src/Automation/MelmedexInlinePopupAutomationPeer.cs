using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;

namespace Melmedex.Toolkit.Wpf.Controls.Automation
{
    /// <summary>
    /// Exposes <see cref="MelmedexInlinePopup" /> types to UI automation.
    /// </summary>
    public class MelmedexInlinePopupAutomationPeer : FrameworkElementAutomationPeer, IExpandCollapseProvider
    {
        #region Fields (1)

        /// <summary>
        /// Kept so the expand and collapse calls can read and set the popup's open state.
        /// </summary>
        private MelmedexInlinePopup _popup;

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexInlinePopupAutomationPeer" /> class.
        /// </summary>
        public MelmedexInlinePopupAutomationPeer(MelmedexInlinePopup owner) : base(owner)
        {
            _popup = owner;
        }

        #endregion Constructors

        #region Properties (1)

        /// <summary>
        /// Gets the state of the element: expanded or collapsed.
        /// </summary>
        public ExpandCollapseState ExpandCollapseState => StateConverters.Convert(_popup.IsOpen);

        #endregion Properties

        #region Methods (4)

        // Public Methods (3) 

        /// <summary>
        /// Hides all nodes, controls, or content that are descendants of the control.
        /// </summary>
        public void Collapse()
        {
            _popup.IsOpen = false;
        }

        /// <summary>
        /// Displays all child nodes, controls, or content of the control.
        /// </summary>
        public void Expand()
        {
            // Setting IsOpen here works just like opening the popup in the UI.
            _popup.IsOpen = true;
        }

        /// <summary>
        /// Gets the control pattern that is associated with the specified
        /// <see cref="T:System.Windows.Automation.Peers.PatternInterface" />.
        /// Called by the <see cref="M:System.Windows.Automation.Peers.AutomationPeer.GetPattern" /> methods.
        /// </summary>
        /// <param name="patternInterface">
        /// A value from the enumeration.
        /// </param>
        /// <returns>
        /// The object that supports the specified pattern, or null if unsupported.
        /// </returns>
        public override object GetPattern(PatternInterface patternInterface)
        {
            // This peer answers expand-collapse itself; other patterns fall back to the framework
            // element peer.
            if (patternInterface == PatternInterface.ExpandCollapse)
                return this;

            return base.GetPattern(patternInterface);
        }

        // Protected Methods (1) 

        /// <summary>
        /// When overridden in a derived class, is called by
        /// <see cref="M:System.Windows.Automation.Peers.AutomationPeer.GetAutomationControlType" />
        /// </summary>
        /// <returns>The group control type.</returns>
        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            // Reported as a group, because the popup holds other controls and has no value of its
            // own.
            return AutomationControlType.Group;
        }

        #endregion Methods
    }
}
