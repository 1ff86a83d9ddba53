/*
 * Declares a COM interface for a chart object with a suppression flag, read into a ref sbyte and
 * written by value, plus two parameterless refresh calls whose work happens entirely on the native
 * side.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
    [ComImport]
    [Guid("d1fea32c-a139-4bc8-8dde-adbe9043ee05")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSChart
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pbIsSuppressed);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSuppressedState(sbyte bIsSuppressed);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshIdList();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateMapsAfterResume();
    }
}
