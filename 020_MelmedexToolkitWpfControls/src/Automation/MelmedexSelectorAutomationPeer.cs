using System.Windows.Automation.Peers;
using Melmedex.Toolkit.Wpf.Controls.Primitives;

namespace Melmedex.Toolkit.Wpf.Controls.Automation
{
    /// <summary>
    /// Exposes <see cref="MelmedexSelector" /> types to UI automation.
    /// </summary>
    public class MelmedexSelectorAutomationPeer : SelectorAutomationPeer
    {
        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexSelectorAutomationPeer" /> class.
        /// </summary>
        public MelmedexSelectorAutomationPeer(MelmedexSelector selector) : base(selector)
        {
        }
        #endregion Constructors

        #region Methods (1)
        #region Protected Methods (1) 

        /// <summary>
        /// Creates an <see cref="T:System.Windows.Automation.Peers.ItemAutomationPeer" /> for the specified data item.
        /// </summary>
        /// <param name="item">The data item that corresponds to the container for which the peer is being created.</param>
        /// <returns>The ItemAutomationPeer for the item.</returns>
        protected override ItemAutomationPeer CreateItemAutomationPeer(object item)
        {
            // Every item gets a peer that reports as a list item with the selector item's class
            // name.
            return new MelmedexSelectorItemAutomationPeer(item, this);
        }
        #endregion
        #endregion Methods
    }
}
