/*
 * Exposes two unsigned offsets held by a native renumbering group, one for nodes and one for
 * elements. Both calls take no arguments, and a failing HRESULT from either surfaces as an
 * exception rather than as a return code.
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

    [Guid("45cc5813-3dc8-4955-89ff-0cb9afc81b51")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IDSMeshRenumberingControlGroup
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint /*unsigned int*/ getNodeOffset();

        [MethodImpl(MethodImplOptions.InternalCall)]
        uint /*unsigned int*/ getElementOffset();
    } // IDSMeshRenumberingControlGroup


}
#pragma warning restore 1591
