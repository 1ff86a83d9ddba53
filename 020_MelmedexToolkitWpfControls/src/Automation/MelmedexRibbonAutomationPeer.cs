using System.Collections.Generic;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;

namespace Melmedex.Toolkit.Wpf.Controls.Automation
{
    /// <summary>
    /// Exposes <see cref="MelmedexRibbon" /> types to UI automation.
    /// </summary>
    public class MelmedexRibbonAutomationPeer : MelmedexTabControlAutomationPeer, IExpandCollapseProvider
    {
        #region Fields (1)

        /// <summary>
        /// Kept so the expand and collapse calls and the child lookup can reach the ribbon's state
        /// and parts.
        /// </summary>
        private MelmedexRibbon _ribbon;

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexRibbonAutomationPeer" /> class.
        /// </summary>
        public MelmedexRibbonAutomationPeer(MelmedexRibbon ribbon) : base(ribbon)
        {
            _ribbon = ribbon;
        }

        #endregion Constructors

        #region Properties (1)

        /// <summary>
        /// Gets the state of the element: expanded or collapsed.
        /// </summary>
        public ExpandCollapseState ExpandCollapseState => StateConverters.Convert(_ribbon.IsOpen);

        #endregion Properties

        #region Methods (4)

        // Public Methods (3) 

        /// <summary>
        /// Hides all nodes, controls, or content that are descendants of the control.
        /// </summary>
        public void Collapse()
        {
            _ribbon.IsOpen = false;
        }

        /// <summary>
        /// Displays all child nodes, controls, or content of the control.
        /// </summary>
        public void Expand()
        {
            _ribbon.IsOpen = true;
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
            // Expand-collapse is answered here; selection and other patterns come from the tab
            // control peer.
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
            // The tab peers come first; a null list from the base peer is replaced with an empty
            // one.
            var peers = base.GetChildrenCore() ?? new List<AutomationPeer>();

            // The menu content, then the pin button, then the expand button are added after the
            // tabs, each only when the part exists.
            if (_ribbon.MenuContentSite != null)
            {
                peers.Add(new FrameworkElementAutomationPeer(_ribbon.MenuContentSite));
            }

            if (_ribbon.PinButton != null)
                peers.Add(new ButtonAutomationPeer(_ribbon.PinButton));

            if (_ribbon.ExpandButton != null)
                peers.Add(new ButtonAutomationPeer(_ribbon.ExpandButton));

            return peers;
        }

        #endregion Methods
    }
}
