/*
 * Defines the vertex labels that GetVertexLabels produces: one marks the start or end of a beam,
 * the other a vertex where two beams meet. Labels derived from RelabelBeamBody carry a body index
 * and can be copied to another index with NewBodyCopy.
 */
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23;


namespace SyreNor.Processing
{
    public abstract class RelabelBeamBody : TopologyLabel
    {
        public int BodyIndex;

        protected RelabelBeamBody(int bodyIndex)
        {
            BodyIndex = bodyIndex;
        }

        public abstract RelabelBeamBody NewBodyCopy(int newBody);
    }

    public class BeamEndLabel : RelabelBeamBody
    {
        public int End;
        public IBeam Beam;

        public BeamEndLabel(int bodyIndex, int end, IBeam beam) : base(bodyIndex)
        {
            End = end;
            Beam = beam;
        }

        public override string ToString()
        {
            return JoinString(End, Beam);
        }

        public override RelabelBeamBody NewBodyCopy(int newBody)
        {
            // Only the body index changes; End and Beam are carried over unchanged.
            return new BeamEndLabel(newBody, End, Beam);
        }

        public override bool Equals(object other)
        {
            var o = other as BeamEndLabel;
            if (o == null)
                return false;

            // BodyIndex is left out of equality and of the hash, so a label and its NewBodyCopy
            // compare equal and hash alike.
            return Beam == o.Beam && End == o.End;
        }

        public override int GetHashCode()
        {
            return Beam.GetHashCode() ^ End.GetHashCode();
        }
    }

    public class BeamIntersectionLabel : TopologyLabel
    {
        /// <summary>
        /// GetVertexLabels sets this to 0 and passes Beam1 and Beam2 in moniker order.
        /// </summary>
        public int IntersectionIndex;
        public IBeam Beam1;
        public IBeam Beam2;

        public BeamIntersectionLabel(int intersectionIndex, IBeam beam1, IBeam beam2)
        {
            IntersectionIndex = intersectionIndex;
            Beam1 = beam1;
            Beam2 = beam2;
        }


        public override string ToString()
        {
            return JoinString(IntersectionIndex, Beam1, Beam2);
        }
    }
}
