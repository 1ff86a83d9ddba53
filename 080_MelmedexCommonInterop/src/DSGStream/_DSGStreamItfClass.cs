/*
 * Declares the creatable COM class behind IDSGStreamItf. Constructing it with new makes the
 * runtime create the native object registered under its class GUID. Each member then forwards to
 * that object through IDSGStreamItf. ClassInterfaceType.None means no class interface is
 * generated, so callers reach the object through IDSGStreamItf. The members mirror that interface
 * one for one and must keep identical signatures and marshalling attributes, or the calls will not
 * bind to the interface methods.
 */
namespace Melmedex.Common.Interop.DSGStream;

using Melmedex.Common.Interop.GraphicsDataModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[ClassInterface(ClassInterfaceType.None)]
[ComImport]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[Guid("a396807b-bfd2-4014-99a4-a401fd8527b6")]
public class _DSGStreamItfClass : IDSGStreamItf
{
    /// <summary>
    /// Each member is virtual and extern with no body, as a ComImport class requires, and the
    /// runtime supplies the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void createStream3D([MarshalAs(UnmanagedType.Interface)] out IDSGStream3DItf ppStream3D);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void createCamera([MarshalAs(UnmanagedType.Interface)] out IDSCameraItf ppCamera);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void createLight([MarshalAs(UnmanagedType.Interface)] out IDSLightItf ppLight);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void createScene([MarshalAs(UnmanagedType.Interface)] out IDSSceneItf ppScene);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void createContourTessellator();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void createMaterial([MarshalAs(UnmanagedType.Interface)] out IDSMaterialItf ppMaterial);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void LogoBitmap([In] int position, [In][MarshalAs(UnmanagedType.BStr)] string bsFile);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void createViewport([MarshalAs(UnmanagedType.Interface)] out IDSViewportItf ppViewport);

    /// <summary>
    /// This is the only creator here that returns its object as the result rather than through an
    /// out parameter. A failing HRESULT is raised as an exception instead of returning null.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IOffscreenGraphicsContext CreateOffscreenGraphicsContext([In] int width, [In] int height);
}
