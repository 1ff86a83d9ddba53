using System;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// An interface used by Shared Topology review operations (such as SharedTopologyReviewOperation)
    /// </summary>
    public interface IPhysicsSharedTopologyReviewOperation : IPhysicsOperation
    {
        /// <summary>
        /// The objects that failed verification after running a review operation
        /// </summary>
        IList<IEvaluation> FailedObjects { get; }

        /// <summary>
        /// Notification that the failed objects list has been updated
        /// </summary>
        event EventHandler FailedObjectsChanged;
    }
}
