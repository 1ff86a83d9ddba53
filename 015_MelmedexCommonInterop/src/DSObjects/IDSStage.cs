/*
 * Gives managed code a stage's suppression state and behavior setting, and reads and writes its
 * cyclic region selection id and cyclic sector count. It is an IUnknown-based COM interface, so
 * member order fixes the vtable slot each call uses. Failed HRESULTs arrive as exceptions, and
 * values return through ref parameters.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
    [ComImport]
    [Guid("c600c58b-7422-4cdc-a984-a8251526beaa")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSStage
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pbIsSuppressed);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getStageBehavior(ref DSObjectTypes.DSStageBehavior pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setStageBehavior(DSObjectTypes.DSStageBehavior newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCyclicRegion(ref uint CyclicRegionSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setCyclicRegion(uint CyclicRegionSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCyclicSectorsNumber(ref uint CyclicSectorsNumber);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setCyclicSectorsNumber(uint CyclicSectorsNumber);
    }
}
