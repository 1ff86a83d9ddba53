/*
 * Topology labels for weld wire bodies. End labels name a curve and which of its ends a vertex
 * lies at, with a body index that NewBodyCopy can replace. Intersection labels name two curves
 * that meet at a vertex.
 */
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using SyreNor.TransferObjects;

namespace SyreNor.Processing
{
    public abstract class RelabelCadBody : TopologyLabel
    {
        public int BodyIndex;

        protected RelabelCadBody(int bodyIndex)
        {
            BodyIndex = bodyIndex;
        }

        /// <summary>
        /// Returns a label with the same content tied to another body index.
        /// </summary>
        public abstract RelabelCadBody NewBodyCopy(int newBody);
    }

    public class CadBodyEndLabel : RelabelCadBody
    {
        public int End;
        public ITrimmedCurve Beam;
        public CadBodyEndLabel(int bodyIndex, int end, ITrimmedCurve beam)
            : base(bodyIndex)
        {
            End = end;
            Beam = beam;
        }

        public override string ToString()
        {
            return JoinString(End, Beam);
        }

        public override RelabelCadBody NewBodyCopy(int newBody)
        {
            return new CadBodyEndLabel(newBody, End, Beam);
        }

        /// <summary>
        /// BodyIndex is ignored, so ends of the same curve object from different bodies compare
        /// equal. The curve is matched by reference.
        /// </summary>
        public override bool Equals(object other)
        {
            if (!(other is CadBodyEndLabel otherLabel))
                return false;
            return ReferenceEquals(Beam, otherLabel.Beam) && End == otherLabel.End;
        }

        public override int GetHashCode()
        {
            // Uses the same fields as Equals, so BodyIndex never affects the hash.
            return Beam.GetHashCode() ^ End.GetHashCode();
        }
    }
    public class CadBodyIntersectionLabel : TopologyLabel
    {
        public int IntersectionIndex;
        public ITrimmedCurve Beam1;
        public ITrimmedCurve Beam2;
        public CadBodyIntersectionLabel(int intersectionIndex, ITrimmedCurve beam1, ITrimmedCurve beam2)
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
