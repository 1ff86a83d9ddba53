/*
 * Contravariant predicate over an object and its parent part, for filtering a walk of parts.
 */
namespace OblaLio
{
    public delegate bool PartWalkFilter<in T>(IPart parentPart, T obj);
}
