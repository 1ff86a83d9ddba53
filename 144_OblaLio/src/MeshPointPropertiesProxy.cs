using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected points of mesh bodies as the properties panel shows them, read only:
    /// position, facet. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class MeshPointPropertiesProxy : SelectionPropertiesProxy<IMeshPoint>
    {

        protected override string Category { get { return "Point"; } }

        public MeshPointPropertiesProxy(IMeshPoint[] items)
            : base(items)
        {
            Add("Position", "HitPoint", typeof(string), x => x.HitPoint);
            Add("Facet", "FacetIndex", typeof(string), x => x.FacetIndex);
        }

        public override string JournalIdentifier
        {
            get { return "MeshPoint"; }
        }
    }
}
