/// \cond no_csharpcode
namespace OblaLio.UserInterface
{
    /// <summary>
    /// Stores the update state for a face of a body
    /// </summary>
    internal struct SharedFaceInfo
    {
        /// <summary>
        /// The face's update state, compared later to tell whether the face has changed.
        /// </summary>
        internal ObjectId updateState;

        internal SharedFaceInfo(ObjectId updateState)
        {
            this.updateState = updateState;
        }
    }

    /// <summary>
    /// Stores the update state and share count for an edge of a body
    /// </summary>
    internal struct SharedEdgeInfo
    {
        internal ObjectId updateState;
        /// <summary>
        /// How many faces share this edge.
        /// </summary>
        internal int sharedCount;

        internal SharedEdgeInfo(ObjectId updateState, int sharedCount)
        {
            this.updateState = updateState;
            this.sharedCount = sharedCount;
        }
    }
}
/// \endcond
