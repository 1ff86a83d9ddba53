/*
 * Tests whether another mergeable definition matches this one.
 */
namespace OblaLio
{
    public interface IMergeableDefinition
    {
        bool IsMatchingDefinition(IMergeableDefinition other);

    }
}
