/*
 * Declares the COM interface through which managed code reads a mesh renumbering control's
 * settings from a native object, one value per call. All six members take no arguments. None is
 * marked PreserveSig, so a failing HRESULT becomes an exception, and the value the native method
 * writes to its trailing output becomes the return value.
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

    /// <summary>
    /// The Guid must match the native interface id. Member order fixes the vtable slots, so
    /// inserting or reordering members would call the wrong native function.
    /// </summary>
    [Guid("26b290ab-42cc-47fd-8fa1-0c7fe3e29daa")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IDSMeshRenumberingControl
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        DSGeometryDefineByType getGeometryDefineBy();

        [MethodImpl(MethodImplOptions.InternalCall)]
        uint getBeginNodeNumber();
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint getEndNodeNumber();
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint getBeginElementNumber();
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint getEndElementNumber();
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint getNodeNumber();
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint getRemotePointSelection();
    } // IDSMeshRenumberingControl


}
#pragma warning restore 1591
