using System.Collections.Generic;

using System.Windows.Automation.Provider;
using System.Windows.Automation;
using System.Windows.Automation.Peers;

namespace Melmedex.Toolkit.Wpf.Controls.Automation
{
    /// <summary>
    /// Exposes <see cref="MelmedexFilterBox" /> types to UI automation.
    /// </summary>
    public class MelmedexFilterBoxAutomationPeer : ComboBoxAutomationPeer
    {
        #region Fields (1)

        /// <summary>
        /// Kept so the result list can be added to the children while the dropdown is open.
        /// </summary>
        private MelmedexFilterBox _filterBox;

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexFilterBoxAutomationPeer" /> class.
        /// </summary>
        public MelmedexFilterBoxAutomationPeer(MelmedexFilterBox filterBox) : base(filterBox)
        {
            _filterBox = filterBox;
        }

        #endregion Constructors

        #region Methods (1)

        #region Protected Methods (1) 
        /// <summary>
        /// Gets the collection of child elements of the <see cref="T:System.Windows.Automation.Peers.ItemAutomationPeer" />.
        /// Called by <see cref="M:System.Windows.Automation.Peers.AutomationPeer.GetChildren" />.
        /// </summary>
        /// <returns>A list of child <see cref="T:System.Windows.Automation.Peers.AutomationPeer" /> automation peers.</returns>
        protected override List<AutomationPeer> GetChildrenCore()
        {
            // A null list from the combo box peer is replaced with an empty one so the result list
            // can still be added.
            var peers = base.GetChildrenCore() ?? new List<AutomationPeer>();

            // The result list is exposed only when it exists and the dropdown is open, so closed
            // results are not visible to clients.
            if (_filterBox.ResultList != null && _filterBox.IsDropDownOpen)
            {
                peers.Add(new ListBoxAutomationPeer(_filterBox.ResultList));
            }

            return peers;
        }
        #endregion

        #endregion Methods
    }
}
