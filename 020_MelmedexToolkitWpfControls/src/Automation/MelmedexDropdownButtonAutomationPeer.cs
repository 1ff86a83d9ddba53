using System.Collections.Generic;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;

namespace Melmedex.Toolkit.Wpf.Controls.Automation
{
    /// <summary>
    /// Exposes <see cref="MelmedexDropdownButton" /> types to UI automation.
    /// </summary>
    public class MelmedexDropdownButtonAutomationPeer : MelmedexButtonAutomationPeer, IExpandCollapseProvider
    {
        #region Fields (1)

        /// <summary>
        /// Kept so the expand and collapse calls and the child lookup can read and set the button's
        /// open state.
        /// </summary>
        private MelmedexDropdownButton _button;

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexDropdownButtonAutomationPeer" /> class.
        /// </summary>
        public MelmedexDropdownButtonAutomationPeer(MelmedexDropdownButton button) : base(button)
        {
            _button = button;
        }

        #endregion Constructors

        #region Properties (1)

        /// <summary>
        /// Gets the state of the element: expanded or collapsed.
        /// </summary>
        public ExpandCollapseState ExpandCollapseState => StateConverters.Convert(_button.IsOpen);

        #endregion Properties

        #region Methods (4)

        // Public Methods (3) 

        /// <summary>
        /// Hides all nodes, controls, or content that are descendants of the control.
        /// </summary>
        public void Collapse()
        {
            // Expand and Collapse only set IsOpen, so any handlers on that property run as they
            // would after a user action.
            _button.IsOpen = false;
        }

        /// <summary>
        /// Displays all child nodes, controls, or content of the control.
        /// </summary>
        public void Expand()
        {
            _button.IsOpen = true;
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
            // This peer is itself the expand-collapse provider; every other pattern comes from the
            // button peer.
            if (patternInterface == PatternInterface.ExpandCollapse)
                return this;

            return base.GetPattern(patternInterface);
        }

        // Protected Methods (1) 

        /// <summary>
        /// Gets the collection of child elements of the <see cref="T:System.Windows.Automation.Peers.ItemAutomationPeer" />.
        /// Called by <see cref="M:System.Windows.Automation.Peers.AutomationPeer.GetChildren" />.
        /// </summary>
        /// <returns>A list of child <see cref="T:System.Windows.Automation.Peers.AutomationPeer" /> automation peers.</returns>
        protected override List<AutomationPeer> GetChildrenCore()
        {
            // A null list from the button peer is replaced with an empty one so popup parts can
            // still be added.
            var peers = base.GetChildrenCore() ?? new List<AutomationPeer>();

            // The dropdown's window, popup content and context menu are exposed only while the
            // button is open, and in that order.
            if (_button.IsOpen)
            {
                if (_button.Window != null)
                    peers.Add(new WindowAutomationPeer(_button.Window));

                // An open popup with no child adds nothing.
                if (_button.Popup != null && _button.Popup.Child != null)
                    peers.Add(new UIElementAutomationPeer(_button.Popup.Child));

                if (_button.ContextMenu != null)
                    peers.Add(new ContextMenuAutomationPeer(_button.ContextMenu));
            }

            return peers;
        }

        #endregion Methods
    }
}
