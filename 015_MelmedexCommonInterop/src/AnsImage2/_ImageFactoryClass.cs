/*
 * Creatable coclass for the image factory: new _ImageFactoryClass() creates the native object from
 * this CLSID, and each extern method forwards to the matching IImageFactory slot. The interface's
 * declaration order, not this class's, decides which native function runs.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AnsImage2;

[ComImport]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ClassInterface(ClassInterfaceType.None)]
[Guid("1b815248-9acf-45a1-9e49-a45d38b4384f")]
public class _ImageFactoryClass : IImageFactory
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IImage FromFile([In] [MarshalAs(UnmanagedType.BStr)] string imageFilePath);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IImage FromFileBytes(
        [In] ref byte pFileBuffer,
        [In] int bufferSize);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IImage FromFileWithImposedChannels(
        [In] [MarshalAs(UnmanagedType.BStr)] string imageFilePath,
        [In] AnsImage2_Channels imposedChannels);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IImage FromFileBytesWithImposedChannels(
        [In] ref byte pFileBuffer,
        [In] int bufferSize,
        [In] AnsImage2_Channels imposedChannels);

    /// <summary>
    /// The pixel components travel as an ISharedUCharArray interface pointer, so the caller builds
    /// that shared array first and the factory receives a reference to it. channelsPresentInBuffer,
    /// imageWidth and imageHeight are passed alongside to describe that buffer.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IImage FromPixels(
        [In] [MarshalAs(UnmanagedType.Interface)]
        AnsSharedArrays.ISharedUCharArray pSharedPixelComponents,
        [In] AnsImage2_Channels channelsPresentInBuffer,
        [In] int imageWidth,
        [In] int imageHeight);
}
