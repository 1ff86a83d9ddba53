namespace OblaLio
{
    /// <summary>
    /// Tells, once per pair of types, whether children of type T can be asked for as TChild:
    /// one of the two types is assignable to the other.
    /// </summary>
    internal static class AssignabilityTypeHelper<TChild, T>
    {
        public static readonly bool IncludeChildrenOfType =
            typeof(TChild).IsAssignableFrom(typeof(T)) || typeof(T).IsAssignableFrom(typeof(TChild));
    }
}
