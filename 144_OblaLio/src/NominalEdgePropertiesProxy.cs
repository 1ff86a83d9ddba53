using System;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected edges as the properties panel shows them, read only:
    /// faces. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class NominalEdgePropertiesProxy : SelectionPropertiesProxy<INominalEdge>
    {

        protected override string Category { get { return "Misc"; } }

        public NominalEdgePropertiesProxy(ISession session, INominalEdge[] items)
            : base(items)
        {
            // The session changes none of the properties written here.

            Add("Faces", "FaceCount", typeof(string), x => x.Faces.Count);
        }

        public override string JournalIdentifier
        {
            get { return "Edge"; }
        }
    }
}
