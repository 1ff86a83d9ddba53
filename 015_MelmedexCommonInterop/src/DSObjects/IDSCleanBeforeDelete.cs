/*
 * Declares a COM interface with one parameterless call that returns nothing and reports failure
 * only through the interop layer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
    [ComImport]
    [Guid("9f6e6730-3902-4fe1-9744-62fb32799510")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSCleanBeforeDelete
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CleanBeforeDelete();
    }
}
