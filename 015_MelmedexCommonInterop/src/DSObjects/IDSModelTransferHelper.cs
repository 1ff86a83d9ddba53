/*
 * Declares a COM pair for clearing and later restoring transfer ids on native objects.
 * resetTransferIds returns a string collection and hands out an object-id list. restoreTransferIds
 * takes exactly those two types back, so the results of one call can be passed straight into the
 * other.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.idlDSLibrary;

namespace Melmedex.Common.Interop.DSObjects
{
    #pragma warning disable 1591

    [Guid("ee2c0ebc-880f-4192-8f79-5ee65096731a")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IDSModelTransferHelper
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsBSTRColl resetTransferIds(
            [In] bool vbPushTransferIdAsSource,
            [MarshalAs(UnmanagedType.Interface)] out IDSListWrapper objectIdList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void restoreTransferIds(
            [In][MarshalAs(UnmanagedType.Interface)] IDSListWrapper objectIdList,
            [In][MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl transferIds);
    } // IDSModelTransferHelper


}
#pragma warning restore 1591
