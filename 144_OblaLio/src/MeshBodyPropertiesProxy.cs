using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected mesh bodies as the properties panel shows them, read only:
    /// rendering style, finish style. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class MeshBodyPropertiesProxy : SelectionPropertiesProxy<IMesh>
    {

        protected override string Category { get { return "Mesh"; } }

        public MeshBodyPropertiesProxy(IMesh[] items)
            : base(items)
        {
            Add("Rendering Style", "RenderingStyle", typeof(string), x => x.RenderingStyle);
            Add("Finish Style", "FinishStyle", typeof(string), x => x.FinishStyle);
        }

        public override string JournalIdentifier
        {
            get { return "MeshBody"; }
        }
    }
}
