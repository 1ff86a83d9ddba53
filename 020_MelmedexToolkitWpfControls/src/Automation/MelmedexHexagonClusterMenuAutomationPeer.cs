using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using Melmedex.Toolkit.Wpf.Controls.HexMenu;

namespace Melmedex.Toolkit.Wpf.Controls.Automation
{
    /// <summary>
    /// Exposes <see cref="MelmedexHexagonClusterMenu" /> types to UI automation.
    /// </summary>
    public class MelmedexHexagonClusterMenuAutomationPeer : FrameworkElementAutomationPeer, IExpandCollapseProvider
    {
        #region Fields (1)

        /// <summary>
        /// Kept so the expand and collapse calls can read and set the menu's open state.
        /// </summary>
        private MelmedexHexagonClusterMenu _menu;

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexHexagonClusterMenuAutomationPeer" /> class.
        /// </summary>
        public MelmedexHexagonClusterMenuAutomationPeer(MelmedexHexagonClusterMenu owner) : base(owner)
        {
            _menu = owner;
        }

        #endregion Constructors

        #region Properties (1)

        /// <summary>
        /// Gets the state of the element: expanded or collapsed.
        /// </summary>
        public ExpandCollapseState ExpandCollapseState => StateConverters.Convert(_menu.IsOpen);

        #endregion Properties

        #region Methods (3)
        #region Public Methods (3) 

        /// <summary>
        /// Hides all nodes, controls, or content that are descendants of the control.
        /// </summary>
        public void Collapse()
        {
            // Expand and Collapse only set IsOpen, so they trigger the same property logic as
            // opening or closing the menu in the UI.
            _menu.IsOpen = false;
        }

        /// <summary>
        /// Displays all child nodes, controls, or content of the control.
        /// </summary>
        public void Expand()
        {
            _menu.IsOpen = true;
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
        #endregion
        #endregion Methods
    }
}
