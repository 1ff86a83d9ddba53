/*
 * Defines the vertex labels made for beam wire bodies: one for a beam's start or end, tied to a
 * body index that NewBodyCopy can replace, and one for a point shared by two beams.
 */
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Modeler;

namespace SyreNor.Processing
{
    public abstract class RelabelBeamBody : TopologyLabel
    {
        public int BodyIndex;
        /// <summary>
        /// Returns the same label aimed at another body index, keeping the beam and end.
        /// </summary>
        public abstract RelabelBeamBody NewBodyCopy(int newBody);
        protected RelabelBeamBody(int bodyIndex)
        {
            BodyIndex = bodyIndex;
        }
    }
    public class BeamEndLabel : RelabelBeamBody
    {
        public int End;
        public OblaLio.Api.V19.IBeam Beam;
        
        public BeamEndLabel(int bodyIndex, int end, OblaLio.Api.V19.IBeam beam) : base(bodyIndex)
        {
            End = end;
            Beam = beam;
        }

        public override string ToString()
        {
            return JoinString(End,Beam);
        }

        public override RelabelBeamBody NewBodyCopy(int newBody)
        {
            return new BeamEndLabel(newBody, End, Beam);
        }
        /// <summary>
        /// Equality looks only at the beam instance and End, not BodyIndex, so a label and its
        /// NewBodyCopy result compare equal; GetHashCode uses the same two fields to stay
        /// consistent.
        /// </summary>
        public override bool Equals(object other)
        {
            var l = other as BeamEndLabel;
            if (l == null)
                return false;
            return ReferenceEquals(Beam,l.Beam) && End == l.End;
        }

        public override int GetHashCode()
        {
            return Beam.GetHashCode() ^ End.GetHashCode();
        }
    }
    public class BeamIntersectionLabel : TopologyLabel
    {
        // May be useful if there are more than 2 beams intersecting at the same point
        public int IntersectionIndex;
        public OblaLio.Api.V19.IBeam Beam1;
        public OblaLio.Api.V19.IBeam Beam2;
        public BeamIntersectionLabel(int intersectionIndex, OblaLio.Api.V19.IBeam beam1, OblaLio.Api.V19.IBeam beam2)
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
