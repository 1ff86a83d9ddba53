using System.Collections.Generic;

using System.Windows.Automation.Provider;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using Melmedex.Toolkit.Wpf.Controls.Primitives;

namespace Melmedex.Toolkit.Wpf.Controls.Automation
{
    /// <summary>
    /// Exposes <see cref="MelmedexListBox" /> types to UI automation.
    /// </summary>
    public class MelmedexListBoxAutomationPeer : ListBoxAutomationPeer
    {
        #region Fields (1)

        /// <summary>
        /// Kept so the indicator element can be added to the children.
        /// </summary>
        private MelmedexListBox _listBox;

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexListBoxAutomationPeer" /> class.
        /// </summary>
        public MelmedexListBoxAutomationPeer(MelmedexListBox listBox) : base(listBox)
        {
            _listBox = listBox;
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
            // The base list is copied into a new list, so adding the indicator never changes the
            // list the base peer returned.
            List<AutomationPeer> peers = new List<AutomationPeer>(base.GetChildrenCore() ?? new List<AutomationPeer>());

            // The indicator is added after the items, and only when it exists.
            if (_listBox?.Indicator != null)
            {
                peers.Add(new FrameworkElementAutomationPeer(_listBox.Indicator));
            }

            return peers;
        }
        #endregion

        #endregion Methods
    }
}
