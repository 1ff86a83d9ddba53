/*
 * Collects the problems found on one body for sheet metal conversion: sharp edges, edges that are
 * not squared up, erroneous and bumped bend face pairs. IsEmpty holds only when all four are
 * empty, and calls Any on each, so all must be set first.
 */
namespace OblaLio.UserInterface
{
    using OblaLio.Collections;
    using System.Collections.Generic;
    using System.Linq;

    public class SmtConvertBodyInfo
    {
        public INominalBody Body;

        public Set<INominalEdge> SharpEdges;

        public Set<INominalEdge> NonSquaredUpEdges;

        public Dictionary<INominalFace, INominalFace> ErrorBendFacePairs;

        public ICollection<ICollection<INominalFace>> BumpedBendFacePairs;


        public bool IsEmpty
        {
            get
            {
                return !this.SharpEdges.Any() && !this.NonSquaredUpEdges.Any() && !this.ErrorBendFacePairs.Any() && !this.BumpedBendFacePairs.Any();
            }
        }
    }
}
