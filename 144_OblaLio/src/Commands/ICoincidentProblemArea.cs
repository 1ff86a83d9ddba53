using System.Collections.Generic;

namespace OblaLio.Commands
{
    /// <summary>
    /// A problem area of the share-topology tools: bodies and beams that touch (faces, edges,
    /// vertices, contacts or internal baffles) within a tolerance and are to share their topology.
    /// </summary>
    public interface ICoincidentProblemArea
    {
        /// <summary>The objects of the area.</summary>
        ICollection<IEvaluation> Evals { get; }

        /// <summary>The bodies that touch.</summary>
        ICollection<INominalBody> Bodies { get; }

        /// <summary>The beams that touch.</summary>
        ICollection<IBeam> Beams { get; }

        /// <summary>The distance within which the objects count as touching.</summary>
        double Tol { get; }

        /// <summary>Whether the area has been fixed (shared).</summary>
        bool IsFixed { get; set; }

        /// <summary>Whether the connectivity is previewed by colour.</summary>
        bool ConnectivityPreviewByColor { get; set; }

        /// <summary>Whether the user excluded the area from the fix.</summary>
        bool IsExcluded { get; set; }

        /// <summary>Whether the area is selected.</summary>
        bool Selected { get; set; }

        /// <summary>Whether the area only informs (nothing to fix).</summary>
        bool IsInformational { get; }

        /// <summary>Adds other bodies and beams that touch at the same place.</summary>
        void MergeProblemArea(ICollection<INominalBody> otherBodies, ICollection<IBeam> otherBeams);

        /// <summary>Maps the objects to the objects they became, by the id table of a change.</summary>
        void UpdateProblemArea(Dictionary<int, List<IEvaluation>> idToEvalsInfo);
    }
}
