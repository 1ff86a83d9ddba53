/*
 * Configures and runs a native mesher over a COM vtable. The Set methods hand it a status key,
 * driver mode, inputs, controls, part id and manager, a sub-region list, meshes, services and an
 * output address. ExecuteKBBMesher takes an operation code, and terminate closes the session.
 * Member order must match the native interface, since calls bind to vtable slots by position.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSMesher
{
    [ComImport()]
    [Guid("5e093230-719a-4888-af8c-597280a52230")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IKBMeshService
    {
        /// <summary>
        /// The native side gets a pointer to the caller's int, valid only for the duration of the
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetStatusKey(ref int piStatusKey);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetMeshingDriverMode(MeshingDriverMode eDrvMode);

        /// <summary>
        /// The struct is passed by reference, so native code reads the caller's copy and can change
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetMeshInputs(ref MeshInputs pInputs);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetMeshControls([MarshalAs(UnmanagedType.IUnknown)] object piMeshControls);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetPartId(int iPartId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetPartMgr([MarshalAs(UnmanagedType.IUnknown)] object piPartMgr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetMeshSubRegionIOList([MarshalAs(UnmanagedType.IUnknown)] object piMeshSubRegionIOList);

        /// <summary>
        /// A raw address goes through unmarshaled. Nothing here allocates or pins it, so the caller
        /// decides what it points to and how long it stays valid.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void SetMesherOutput(IntPtr psMesherOutput);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetInputACMOMesh([MarshalAs(UnmanagedType.IUnknown)] object piInputACMOMesh);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetInputHydraMesh([MarshalAs(UnmanagedType.IUnknown)] object piInputRegMeshConfig);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetOutputACMOMesh([MarshalAs(UnmanagedType.IUnknown)] object piOutputACMOMesh);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetMeshInputService([MarshalAs(UnmanagedType.IUnknown)] object piMeshInputService);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetMeshOutputService([MarshalAs(UnmanagedType.IUnknown)] object piMeshOutputService);

        /// <summary>
        /// eOperation is a plain int, so no enum type checks the values passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExecuteKBBMesher([In] int eOperation);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void terminate();
    }
}
