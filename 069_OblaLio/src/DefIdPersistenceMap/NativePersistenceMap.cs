using System;

namespace OblaLio.DefIdPersistenceMap
{
    /// <summary>
    /// The native persistence map that DefIdPersistenceMap holds by pointer (the program's own native class; its
    /// code is not here). The block the pointer names holds the handle of the map's state, which
    /// M_DefIdPersistenceMap keeps and works on.
    /// </summary>
    public struct NativePersistenceMap
    {
        internal IntPtr State;
    }
}
