namespace LatticeSolidifyMT
{
    /// <summary>
    /// The managed data of the native multi-threaded lattice solidify, kept by its root through a GCHandle
    /// (Module1.GetManagedData/SetManagedData); the solidify is native and not here, and no managed code reads it.
    /// </summary>
    internal class ManagedData
    {
    }
}
