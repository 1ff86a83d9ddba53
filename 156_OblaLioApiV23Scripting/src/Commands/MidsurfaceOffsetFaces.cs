/*
 * Holds an ordered pair of design faces for a midsurface offset, along with a pair type and an
 * optional face pair search result. Instances come only from the static Create overloads, which
 * take the two faces directly or pull them from a selection's nominal face evaluations. Flip
 * reverses the order in place, and equality and hashing look at the two faces alone.
 */
using System.Linq;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;

namespace OblaLio.Api.V23.Scripting.Commands
{
    public class MidsurfaceOffsetFaces
    {
        public IDesignFace Face1 { get; private set; }
        public IDesignFace Face2 { get; private set; }
        public MidsurfaceFaceItem.PairType PairType { get; private set; }
        internal IFacePairSearchResult SearchResult { get; private set; }

        private MidsurfaceOffsetFaces(IDesignFace desFace1, IDesignFace desFace2,
            IFacePairSearchResult searchResult = null)
        {
            Face1 = desFace1;
            Face2 = desFace2;
            SearchResult = searchResult;
            PairType = MidsurfaceFaceItem.PairType.Default;
        }

        private MidsurfaceOffsetFaces(IDesignFace desFace1, IDesignFace desFace2, MidsurfaceFaceItem.PairType midPairType,
            IFacePairSearchResult searchResult = null)
        {
            Face1 = desFace1;
            Face2 = desFace2;
            SearchResult = searchResult;
            PairType = midPairType;
        }

        private MidsurfaceOffsetFaces(ISelection selection)
        {
            var evaluations = selection.GetEvaluations().Filter<INominalFace>().ToList();
            Face1 = null;
            Face2 = null;
            // Unless the selection holds exactly two nominal faces, both faces stay null, so
            // callers must check Face1 and Face2 before use. With two faces, the first becomes
            // Face1 and the last becomes Face2.
            if (evaluations.Count != 2)
            {
                return;
            }

            Face1 = DesignFaceGeneral.Wrap(evaluations.GetFirstMember());
            Face2 = DesignFaceGeneral.Wrap(evaluations.GetLastMember());
            SearchResult = null;
        }

        public static MidsurfaceOffsetFaces Create(ISelection selection)
        {
            return new MidsurfaceOffsetFaces(selection);
        }

        public static MidsurfaceOffsetFaces Create(IDesignFace desFace1, IDesignFace desFace2,
            IFacePairSearchResult searchResult = null)
        {
            return new MidsurfaceOffsetFaces(desFace1, desFace2, searchResult);
        }

        public static MidsurfaceOffsetFaces Create(IDesignFace desFace1, IDesignFace desFace2,
            MidsurfaceFaceItem.PairType pairType, IFacePairSearchResult searchResult = null)
        {
            return new MidsurfaceOffsetFaces(desFace1, desFace2, pairType, searchResult);
        }

        /// <summary>
        /// Only the face order changes; PairType and SearchResult keep their values.
        /// </summary>
        public void Flip()
        {
            var temp = Face1;
            Face1 = Face2;
            Face2 = temp;
        }

        /// <summary>
        /// Order matters, so (A, B) does not equal (B, A), and PairType and SearchResult are not
        /// compared.
        /// </summary>
        protected bool Equals(MidsurfaceOffsetFaces other)
        {
            return Equals(Face1, other.Face1) && Equals(Face2, other.Face2) ;
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // The runtime types must match exactly, so a derived instance never equals a base one.
            return obj.GetType() == GetType() && Equals((MidsurfaceOffsetFaces)obj);
        }

        public override int GetHashCode()
        {
            // XOR is symmetric, so (A, B) and (B, A) hash alike and Flip leaves the hash
            // unchanged. A null face adds 0.
            return (Face1 != null ? Face1.GetHashCode() : 0) ^ (Face2 != null ? Face2.GetHashCode() : 0);
        }
    }
}
