/*
 * Declares a COM factory interface whose methods create native graphics objects: 3D streams,
 * cameras, lights, scenes, materials, viewports and offscreen graphics contexts. Most creators
 * hand their object back through an out parameter marshalled as a COM interface pointer.
 * CreateOffscreenGraphicsContext instead returns its context as the method result. The interface
 * derives from IUnknown only, so the declared order of its methods fixes their vtable slots and
 * must match the native layout. A failing HRESULT from any call surfaces as a .NET exception.
 */
namespace Melmedex.Common.Interop.DSGStream;

using Melmedex.Common.Interop.GraphicsDataModel;
using System.Runtime.InteropServices;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Versioning;
using System.Security;
using System;
using Melmedex.Common.Interop;

[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("F82F7E2C-0C88-49E0-91AB-F1FD9496FD30")]
public interface IDSGStreamItf
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    void createStream3D([MarshalAs(UnmanagedType.Interface)] out IDSGStream3DItf ppStream3D);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void createCamera([MarshalAs(UnmanagedType.Interface)] out IDSCameraItf ppCamera);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void createLight([MarshalAs(UnmanagedType.Interface)] out IDSLightItf ppLight);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void createScene([MarshalAs(UnmanagedType.Interface)] out IDSSceneItf ppScene);

    /// <summary>
    /// Takes and returns nothing, so whatever it creates stays on the native side.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void createContourTessellator();

    [MethodImpl(MethodImplOptions.InternalCall)]
    void createMaterial([MarshalAs(UnmanagedType.Interface)] out IDSMaterialItf ppMaterial);

    /// <summary>
    /// The file path crosses as a BSTR, and position crosses as a plain int.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void LogoBitmap([In] int position, [In][MarshalAs(UnmanagedType.BStr)] string bsFile);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void createViewport([MarshalAs(UnmanagedType.Interface)] out IDSViewportItf ppViewport);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IOffscreenGraphicsContext CreateOffscreenGraphicsContext([In] int width, [In] int height);
}
