/*
 * Labels one end of a design edge as S for start or E for end, followed by the edge's moniker
 * text, and compares labels by edge reference and by end.
 */
using OblaLio.Api.V23;
using OblaLio.Api.V23.Modeler;

namespace SyreNor
{
    internal class VertexLabel: TopologyLabel
    {
        public IDesignEdge DesignEdge;
        public bool IsStart;

        public VertexLabel(IDesignEdge desEdge, bool start)
        {
            DesignEdge = desEdge;
            IsStart = start; 
        }

        public override string ToString()
        {
            return TopologyLabel.JoinString(IsStart ? "S" : "E", DesignEdge);
        }

        public override bool Equals(object obj)
        {
            VertexLabel label = obj as VertexLabel;
            if (label == null)
            {
                return false;
            }

            return label.DesignEdge == this.DesignEdge && label.IsStart == this.IsStart;
        }

        public override int GetHashCode()
        {
            // Hashes the edge alone, so both ends of one edge share a hash but are not equal.
            return DesignEdge.GetHashCode();
        }
    }
}
