/*
 * Takes an ObjectId-to-ObjectId map to update ids.
 */
using System.Collections.Generic;

namespace OblaLio
{
    public interface IReplayWrapperBackRefTable
    {
        void UpdateIds(Dictionary<ObjectId, ObjectId> oldToNewMap);
    }
}
