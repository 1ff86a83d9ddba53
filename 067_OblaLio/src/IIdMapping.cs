/*
 * Internal: remaps a value-type id in place through ref, and returns a Boolean that is separate
 * from the rewritten id.
 */
namespace OblaLio
{
    internal interface IIdMapping<TId>
        where TId : struct
    {
        bool RemapId(ref TId id);
    }
}
