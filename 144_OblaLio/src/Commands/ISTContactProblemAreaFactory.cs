using System.Collections.Generic;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes the problem area of a contact found by the share-topology search
    /// (<see cref="ShareTopologyHelper.FindMissedContactAreas"/>): each tool or script makes its own
    /// kind of area.
    /// </summary>
    public interface ISTContactProblemAreaFactory
    {
        /// <summary>The area of the objects that touch within the tolerance.</summary>
        ICoincidentProblemArea CreateCoincidentContactProblemArea(ICollection<IEvaluation> contacts, double tolerance);
    }
}
