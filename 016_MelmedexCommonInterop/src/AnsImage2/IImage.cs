/*
 * Declares managed COM interop bindings for an image library: an IUnknown-based operations
 * interface and two coclasses that .NET activates through COM when constructed with new. The
 * factory class returns IImage objects built from a file path, an in-memory file buffer or a
 * shared pixel array, optionally with imposed channels. The operations class rescales an existing
 * IImage. Every member is a runtime-implemented extern that forwards to the native object.
 */
namespace Melmedex.Common.Interop.AnsImage2
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Melmedex.Common.Interop.AnsSharedArrays;
    
    
    /// <summary>
    /// IUnknown-only interfaces are bound through the vtable, so the order and signatures of the
    /// methods declared here must match the native interface exactly; adding or reordering members
    /// shifts every slot.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("1c0f29b9-0e65-4a94-9acc-4f4abc44b4ca")]
    [ComImport()]
    public interface IImageOperations
    {
        
        /// <summary>
        /// The scaled image comes back through the out parameter; because PreserveSig is not set, a
        /// failing HRESULT is raised as an exception instead of being returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Scale([In, MarshalAs(UnmanagedType.Interface)] IImage pSrc, [In] int width, [In] int height, [MarshalAs(UnmanagedType.Interface)] out IImage ppOutput);
    }
    
    /// <summary>
    /// Because it is ComImport with a GUID, constructing it with new activates the native class
    /// identified by that GUID rather than running managed code.
    /// </summary>
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("1b815248-9acf-45a1-9e49-a45d38b4384f")]
    public class _ImageFactoryClass : IImageFactory
    {
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IImage FromFile([In, MarshalAs(UnmanagedType.BStr)] string imageFilePath);
        
        /// <summary>
        /// The ref byte parameter marshals as a pointer to a single element, so callers pass a
        /// reference to the buffer's first byte and give its length in bufferSize.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IImage FromFileBytes([In] ref byte pFileBuffer, [In] int bufferSize);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IImage FromFileWithImposedChannels([In, MarshalAs(UnmanagedType.BStr)] string imageFilePath, [In] AnsImage2_Channels imposedChannels);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IImage FromFileBytesWithImposedChannels([In] ref byte pFileBuffer, [In] int bufferSize, [In] AnsImage2_Channels imposedChannels);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IImage FromPixels([In, MarshalAs(UnmanagedType.Interface)] ISharedUCharArray pSharedPixelComponents, [In] AnsImage2_Channels channelsPresentInBuffer, [In] int imageWidth, [In] int imageHeight);
        
        /// <summary>
        /// Takes two channel sets: those actually present in the pixel buffer and those of the
        /// original data source.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IImage FromPixelsWithImposedChannels([In, MarshalAs(UnmanagedType.Interface)] ISharedUCharArray pSharedPixelComponents, [In] AnsImage2_Channels channelsPresentInBuffer, [In] AnsImage2_Channels ChannelsInOriginalDataSource, [In] int imageWidth, [In] int imageHeight);
    }

    /// <summary>
    /// Class that facilitates image manipulation operations
    /// </summary>
    [ComImport()]
    [Guid("4a2fc983-c76d-417d-994c-80a8f752f742")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _ImageOperationsClass : IImageOperations
    {
        
        /// <summary>
        /// Runtime-implemented, so each call dispatches to the native object's IImageOperations
        /// implementation.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Scale([In, MarshalAs(UnmanagedType.Interface)] IImage pSrc, [In] int width, [In] int height, [MarshalAs(UnmanagedType.Interface)] out IImage ppOutput);
    }
}
