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
        /// A row of the participant list: the participant's name (with the dot of its model status),
        /// the flag column left empty, and its status as the action.
        /// </summary>
        public ParticipantNode(string id, ConnectParticipant participant)
            : base(participant.Name)
        {
            this.id = id;
            Image = participant.ModelStatus == ConnectParticipant.ModelStatusType.Good ? connectGreenDot : connectRedDot;
            Cells.Add(new Cell(string.Empty));
            Cells.Add(new Cell(participant.Status));
        }

        /// <summary>
        /// Static, so both images are shared by every ParticipantNode.
        /// </summary>
        private static System.Drawing.Image connectGreenDot = Properties.ImageResources.ConnectGreenDot;
        private static System.Drawing.Image connectRedDot = Properties.ImageResources.ConnectRedDot;
    }
}
