using System;
using System.Linq;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected points of edges as the properties panel shows them, read only:
    /// position, edges, faces. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class EdgePointPropertiesProxy : SelectionPropertiesProxy<IEdgePoint>
    {

        protected override string Category { get { return "Point"; } }

        public EdgePointPropertiesProxy(IEdgePoint[] items)
            : base(items)
        {
            Add("Position", "Position", typeof(string), x => ((ICurveEvaluation) x).Point);
            Add("Edges", "EdgeCount", typeof(string), x => x.AdjacentEdges.Count);
            Add("Faces", "FaceCount", typeof(string), x => x.AdjacentFaces.Count);
        }

        public override string JournalIdentifier
        {
            get { return "EdgePoint"; }
        }
    }
}
