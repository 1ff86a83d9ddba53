using System;
using System.Collections.Generic;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using Melmedex.Toolkit.Wpf.Controls.Radial;

namespace Melmedex.Toolkit.Wpf.Controls.Automation
{
    /// <summary>
    /// Exposes <see cref="MelmedexRadialFlyoutList" /> types to UI automation.
    /// </summary>
    public class MelmedexRadialFlyoutListAutomationPeer : MelmedexRadialListAutomationPeer, IExpandCollapseProvider
    {
        #region Fields (1)

        /// <summary>
        /// Kept to read the flyout's open and preview state and to expose the flyout itself.
        /// </summary>
        private MelmedexRadialFlyoutList _list;

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexRadialFlyoutListAutomationPeer" /> class.
        /// </summary>
        public MelmedexRadialFlyoutListAutomationPeer(MelmedexRadialFlyoutList list) : base(list)
        {
            _list = list;
        }

        #endregion Constructors

        #region Properties (1)

        /// <summary>
        /// Gets the state of the element: expanded or collapsed.
        /// </summary>
        public ExpandCollapseState ExpandCollapseState => StateConverters.Convert(_list.FlyoutIsOpen && !_list.IsPreviewing);

        #endregion Properties

        #region Methods (4)

        // Public Methods (3) 

        /// <summary>
        /// Hides all nodes, controls, or content that are descendants of the control.
        /// </summary>
        public void Collapse()
        {
        }

        /// <summary>
        /// Displays all child nodes, controls, or content of the control.
        /// </summary>
        public void Expand()
        {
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
            // Clients get the expand-collapse pattern here, and Expand and Collapse do nothing, so
            // the flyout state cannot be changed through them.
            if (patternInterface == PatternInterface.ExpandCollapse)
                return this;

            return base.GetPattern(patternInterface);
        }
        #region Protected Methods (1) 

        /// <summary>
        /// Gets the collection of child elements of the <see cref="T:System.Windows.Automation.Peers.ItemAutomationPeer" />.
        /// Called by <see cref="M:System.Windows.Automation.Peers.AutomationPeer.GetChildren" />.
        /// </summary>
        /// <returns>A list of child <see cref="T:System.Windows.Automation.Peers.AutomationPeer" /> automation peers.</returns>
        protected override List<AutomationPeer> GetChildrenCore()
        {
            List<AutomationPeer> peers = new List<AutomationPeer>(base.GetChildrenCore() ?? new List<AutomationPeer>());

            // This check ignores IsPreviewing, so the flyout peer is listed even while the state
            // above reads collapsed.
            if (_list.FlyoutIsOpen)
            {
                // A new popup peer is created on every call.
                peers.Add(new MelmedexInlinePopupAutomationPeer(_list.Flyout));
            }

            return peers;
        }
        #endregion

        #endregion Methods
    }
}
