using System.Windows.Automation.Peers;
using Melmedex.Toolkit.Wpf.Controls.Primitives;

namespace Melmedex.Toolkit.Wpf.Controls.Automation
{
    /// <summary>
    /// Exposes <see cref="MelmedexGalleryNavigator" /> types to UI automation.
    /// </summary>
    public class MelmedexGalleryNavigatorAutomationPeer : MelmedexTabControlAutomationPeer
    {
        #region Fields (1)

        /// <summary>
        /// The gallery navigator that owns this peer.
        /// </summary>
        private MelmedexGalleryNavigator _item;

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexGalleryNavigatorAutomationPeer" /> class.
        /// </summary>
        public MelmedexGalleryNavigatorAutomationPeer(MelmedexGalleryNavigator item) : base(item)
        {
            _item = item;
        }

        #endregion Constructors

        #region Methods (1)

        #region Protected Methods (1) 

        /// <summary>
        /// Creates an <see cref="T:System.Windows.Automation.Peers.ItemAutomationPeer" /> for the specified data item.
        /// </summary>
        /// <param name="item">The data item that corresponds to the container for which the peer is being created.</param>
        protected override ItemAutomationPeer CreateItemAutomationPeer(object item)
        {
            // The peer wraps the data item; the container is resolved by the item peer when it is realised.
            return new MelmedexGalleryNavigatorItemAutomationPeer(item, this);
        }
        #endregion

        #endregion Methods
    }
}
