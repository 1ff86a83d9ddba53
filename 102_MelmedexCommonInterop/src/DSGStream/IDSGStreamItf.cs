/*
 * Declares a vtable-only COM interface whose methods each hand back a native object through an out
 * parameter: streams, camera, light, post-graphics stream, scene, tessellator, material, driver
 * and viewport. It also has one call that sets a logo bitmap. Declaration order fixes the vtable
 * slot each call uses, so members must not be reordered or inserted.
 */
namespace Melmedex.Common.Interop.DSGStream
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("f82f7e2c-0c88-49e0-91ab-f1fd9496fd30")]
    public interface IDSGStreamItf
    {
        /// <summary>
        /// No method declares PreserveSig, so a failing HRESULT from the native side surfaces as an
        /// exception and the caller's out variable is not assigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void createStream2D([MarshalAs(UnmanagedType.Interface)] out IDSGStream2DItf ppStream2D);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void createStream3D([MarshalAs(UnmanagedType.Interface)] out IDSGStream3DItf ppStream3D);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void createCamera([MarshalAs(UnmanagedType.Interface)] out IDSCameraItf ppCamera);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void createLight([MarshalAs(UnmanagedType.Interface)] out IDSLightItf ppLight);
        /// <summary>
        /// Returns the same interface type as createStream3D, but through its own vtable slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void createPostGfxStream([MarshalAs(UnmanagedType.Interface)] out IDSGStream3DItf ppPostGfx);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void createScene([MarshalAs(UnmanagedType.Interface)] out IDSSceneItf ppScene);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void createContourTessellator([MarshalAs(UnmanagedType.Interface)] out IDSContourTessellatorItf ppTessellate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void createMaterial([MarshalAs(UnmanagedType.Interface)] out IDSMaterialItf ppMaterial);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void createDriver([MarshalAs(UnmanagedType.Interface)] out IDSGfxDriverItf ppDriver);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LogoBitmap([In] int position, [In, MarshalAs(UnmanagedType.BStr)] string bsFile);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void createViewport([MarshalAs(UnmanagedType.Interface)] out IDSViewportItf ppViewport);
    }
}
