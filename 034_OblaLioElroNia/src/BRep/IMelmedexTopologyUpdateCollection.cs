using OblaLio.ElroNia.ComponentReferences;

namespace OblaLio.ElroNia.BRep
{
    /// <summary>
    /// Created, modified and deleted topology grouped by dimension. HasUpdates allows a quick check
    /// before walking the three collections.
    /// </summary>
    public interface IMelmedexTopologyUpdateCollection
    {
        /// <summary>
        /// Get all new created items.
        /// </summary>
        IMelmedexTopologyCollection Created
        {
            get;
        }

        /// <summary>
        /// Get all items that were somehow modiefied.
        /// </summary>
        IMelmedexTopologyCollection Modified
        {
            get;
        }

        /// <summary>
        /// Get all items that were somehow deleted and are no longer existing
        /// </summary>
        IMelmedexTopologyCollection Deleted
        {
            get;
        }

        /// <summary>
        /// Low level check is any of above collections have a valid item
        /// </summary>
        bool HasUpdates
        {
            get;
        }
    }
}
