/*
 * Exposes created, modified and deleted evaluations as three separate collections for an
 * implementer to track.
 */
using System.Collections.Generic;

namespace OblaLio.Commands.Script
{
    public interface IChangeTracker
    {
        ICollection<IEvaluation> Created { get; }
        ICollection<IEvaluation> Modified { get; }
        ICollection<IEvaluation> Deleted { get; }
    }
}
