/*
 * Declares a COM interface for setting and querying a suppressed state, resetting a prototype list
 * and moving underlying attached items to a reference manager.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
    [Guid("e9e736ea-9ef8-4513-95ad-5022fab0981b")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSVirtualCell
    {
        /// <summary>
        /// The suppression flag crosses the boundary as a one-byte sbyte in both directions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSuppressedState(sbyte bIsSuppressed);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pbIsSuppressed);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void resetPrototypeList();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void migrateUnderlyingAttachedItemsToReferenceManager();
    }
}
