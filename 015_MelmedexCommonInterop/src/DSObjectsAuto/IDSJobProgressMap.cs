/*
 * Declares a dual COM interface for a job progress map: read-only name, ID and class, its job
 * connections as an IAnsIDispColl, and a ClearAll method. Member order fixes the vtable slots and
 * DispIds fix late-bound dispatch, so both must stay as declared.
 */
using Melmedex.Common.Interop.AnsCoreObjects;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{

    [Guid("94ef44a4-b64e-46f0-bc44-44a1adee8488")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSJobProgressMap
    {

        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)][return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(2)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)] get; }

        [DispId(3)]
        int Class { [MethodImpl(MethodImplOptions.InternalCall)][DispId(3)] get; }

        [DispId(10)]
        IAnsIDispColl JobConnections { [MethodImpl(MethodImplOptions.InternalCall)][DispId(10)][return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Without PreserveSig, a failing HRESULT from this call is thrown as an exception instead
        /// of being returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(20)]
        void ClearAll();
    }
}
