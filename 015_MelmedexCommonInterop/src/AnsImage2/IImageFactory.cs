/*
 * Factory interface that produces IImage objects from a file path, from file bytes already in
 * memory, or from raw pixel components. The WithImposedChannels variants add a requested
 * AnsImage2_Channels value. Being IUnknown-based, member order fixes the vtable slots and must not
 * change.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsSharedArrays;

namespace Melmedex.Common.Interop.AnsImage2;

[ComImport]
[Guid("ca836dea-6276-4912-8bc5-d66e2ab72427")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IImageFactory
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IImage FromFile([In] [MarshalAs(UnmanagedType.BStr)] string imageFilePath);

    /// <summary>
    /// pFileBuffer is the first byte of a contiguous buffer, usually passed as ref array[0], which
    /// is pinned for the call; bufferSize must not exceed the array length, and with an empty
    /// array, taking ref array[0] throws before the call is made.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IImage FromFileBytes([In] ref byte pFileBuffer, [In] int bufferSize);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IImage FromFileWithImposedChannels(
        [In] [MarshalAs(UnmanagedType.BStr)] string imageFilePath,
        [In] AnsImage2_Channels imposedChannels);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IImage FromFileBytesWithImposedChannels(
        [In] ref byte pFileBuffer,
        [In] int bufferSize,
        [In] AnsImage2_Channels imposedChannels);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IImage FromPixels(
        [In] [MarshalAs(UnmanagedType.Interface)] ISharedUCharArray pSharedPixelComponents,
        [In] AnsImage2_Channels channelsPresentInBuffer,
        [In] int imageWidth,
        [In] int imageHeight);
}
