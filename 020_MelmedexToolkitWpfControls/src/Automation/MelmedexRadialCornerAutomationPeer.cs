using System.Collections.Generic;
using System.Windows;
using System.Windows.Automation.Peers;
using Melmedex.Toolkit.Wpf.Controls.Radial;

namespace Melmedex.Toolkit.Wpf.Controls.Automation
{
    /// <summary>
    /// Exposes <see cref="MelmedexRadialCorner" /> types to UI automation.
    /// </summary>
    public class MelmedexRadialCornerAutomationPeer : MelmedexRadialFlyoutListAutomationPeer
    {
        #region Fields (1)

        /// <summary>
        /// Kept so the centre content element can be added to the children.
        /// </summary>
        private MelmedexRadialCorner _corner;

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexRadialCornerAutomationPeer" /> class.
        /// </summary>
        public MelmedexRadialCornerAutomationPeer(MelmedexRadialCorner corner) : base(corner)
        {
            _corner = corner;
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
            // The base list is copied into a new list, so adding the centre content never changes
            // the list the base peer returned.
            List<AutomationPeer> peers = new List<AutomationPeer>(base.GetChildrenCore() ?? new List<AutomationPeer>());

            // The centre content is added after the items and any open flyout, and only when it
            // exists.
            if (_corner.CircleContentSite != null)
            {
                peers.Add(new FrameworkElementAutomationPeer(_corner.CircleContentSite));
            }

            return peers;
        }
        #endregion

        #endregion Methods
    }
}
