/*
 * Declares the COM view of a native graphics context: its 3D stream, its width and height, a
 * screenshot returned as an image interface, and an explicit Destroy call.
 * IOffscreenGraphicsContext extends it.
 */
namespace Melmedex.Common.Interop.DSGStream;

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsImage2;

[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("5139EA50-7309-41B6-9422-098FCDF98CC6")]
public interface IGraphicsContext
{
    IDSGStream3DItf Stream3D
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }

    int Width
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    int Height
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IImage GetScreenshot();

    /// <summary>
    /// Destroy is an explicit teardown call, separate from releasing the COM reference.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Destroy();
}

[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("B7D75B1D-4BFF-49FA-B109-38B9B4977B61")]
public interface IOffscreenGraphicsContext : IGraphicsContext
{
    /// <summary>
    /// A ComImport interface does not lay out inherited members in its own vtable. Every
    /// IGraphicsContext member is therefore redeclared with new, in the same order, so the leading
    /// slots stay aligned with the native layout.
    /// </summary>
    new IDSGStream3DItf Stream3D
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }

    new int Width
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    new int Height
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    new IImage GetScreenshot();

    [MethodImpl(MethodImplOptions.InternalCall)]
    new void Destroy();
}
