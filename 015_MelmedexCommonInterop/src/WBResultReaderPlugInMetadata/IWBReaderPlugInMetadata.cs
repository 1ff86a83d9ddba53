/*
 * Declares an IUnknown-only COM interface whose one read-only property returns an
 * IResultFileMetadata, bound by vtable slot rather than DispId.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;

namespace Melmedex.Common.Interop.WBResultReaderPlugInMetadata
{
    [GuidAttribute("346d7ad9-85b7-491b-8bce-4345c0b969cb")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    public interface IWBReaderPlugInMetadata
    {
        Melmedex.Common.Interop.ResultFileMetadata.IResultFileMetadata Metadata
        {
            // The returned interface pointer is wrapped in a runtime callable wrapper.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
