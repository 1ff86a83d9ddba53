/*
 * A single UpdateId call that takes the new ObjectId.
 */
namespace OblaLio
{
    public interface IReplayObjectId
    {
        void UpdateId(ObjectId newId);
    }
}
