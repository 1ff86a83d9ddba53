/*
 * Removes replacement entries for one ObjectId.
 */
namespace OblaLio
{
    public interface IReplayReplacementTable
    {
        void RemoveReplacements(ObjectId id);
    }
}
