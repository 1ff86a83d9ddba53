using System.Windows.Forms;

using DevComponents.AdvTree;

namespace OblaLio
{
    public class ConnectInfoTree : JournalAdvTree
    {
        public ConnectInfoTree()
        {
            // Passes the runtime type name, so a subclass initialises under its own name.
            base.Initialize(base.GetType().Name);
        }
    }
    class ParticipantNode : Node
    {
        private string id;
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// Static, so both images are shared by every ParticipantNode.
        /// </summary>
        private static System.Drawing.Image connectGreenDot = Properties.ImageResources.ConnectGreenDot;
        private static System.Drawing.Image connectRedDot = Properties.ImageResources.ConnectRedDot;
    }
}
