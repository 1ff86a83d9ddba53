using System.Collections.Generic;

namespace OblaLio.Commands
{
    /// <summary>
    /// A problem area of the unshare tool: objects whose topology is shared (a face, an edge, a
    /// vertex, or a named selection forced to share) and may be unshared.
    /// </summary>
    public interface ISharedProblemArea
    {
        /// <summary>The objects that share the topology.</summary>
        ICollection<IEvaluation> Evals { get; }

        /// <summary>The tolerance the sharing was found with.</summary>
        double Tol { get; }

        /// <summary>Whether the area has been fixed (unshared).</summary>
        bool IsFixed { get; set; }

        /// <summary>Whether the user excluded the area from the fix.</summary>
        bool IsExcluded { get; set; }

        /// <summary>Whether the area is selected.</summary>
        bool Selected { get; set; }

        /// <summary>Whether the area only informs (nothing to fix).</summary>
        bool IsInformational { get; }
    }
}
