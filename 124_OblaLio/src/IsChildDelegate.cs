/*
 * Generic predicate telling whether its second argument is a child of its first.
 */
namespace OblaLio
{
    public delegate bool IsChildDelegate<T>(T possibleParent, T possibleChild);
}
