/*
 * Holds an ordered pair of design faces, built either from two given faces or from a selection.
 * Flip swaps them in place, and equality compares the two positions in order.
 */
using System.Linq;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Collections;

namespace OblaLio.Api.V17.Scripting.Commands
{
    public class MidsurfaceOffsetFaces
    {
        public IDesignFace Face1 { get; private set; }
        public IDesignFace Face2 { get; private set; }

        private MidsurfaceOffsetFaces(IDesignFace desFace1, IDesignFace desFace2)
        {
            Face1 = desFace1;
            Face2 = desFace2;
        }

        private MidsurfaceOffsetFaces(ISelection selection)
        {
            // Only nominal faces among the selection's evaluations are kept; anything else is
            // dropped before the count check.
            var members = SelectionMethods.GetEvaluations(selection).Filter<INominalFace>().ToList();

            Face1 = null;
            Face2 = null;

            // Any count other than exactly two leaves both faces null; for example, three selected
            // faces give an empty pair.
            if (members.Count != 2)
            {
                return;
            }

            Face1 = DesignFaceGeneral.Wrap(members.GetFirstMember());
            Face2 = DesignFaceGeneral.Wrap(members.GetLastMember());
        }

        public static MidsurfaceOffsetFaces Create(ISelection selection)
        {
            return new MidsurfaceOffsetFaces(selection);
        }

        public static MidsurfaceOffsetFaces Create(IDesignFace desFace1, IDesignFace desFace2)
        {
            return new MidsurfaceOffsetFaces(desFace1, desFace2);
        }

        public void Flip()
        {
            var swap = Face1;
            Face1 = Face2;
            Face2 = swap;
        }

        protected bool Equals(MidsurfaceOffsetFaces other)
        {
            return Equals(Face1, other.Face1) && Equals(Face2, other.Face2);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Runtime types must match exactly, so a subclass instance never equals a base
            // instance.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((MidsurfaceOffsetFaces)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // XOR makes a flipped pair hash the same as the original, while positional Equals
                // can still tell them apart; a null face adds 0.
                return (Face1 != null ? Face1.GetHashCode() : 0) ^ (Face2 != null ? Face2.GetHashCode() : 0);
            }
        }
    }
}
