/*
 * Declares a COM interface, bound by vtable, whose one method takes a file path as a BSTR and a
 * progress callback, and returns an IDSGeometryData.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.Gfx;

[ComImport()]
[Guid("74C07B7B-5D67-4270-835D-97634A49D30A")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IDSStlFileReader
{
    /// <summary>
    /// The DispId comes from kDispId_StlFileReader, which gives the value 21.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId((int)kDispId_StlFileReader.DISPID_StlReadFromFile)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Melmedex.Common.Interop.GfxObjects.IDSGeometryData ReadFromFile([In, MarshalAs(UnmanagedType.BStr)] string filePath, [In, MarshalAs(UnmanagedType.Interface)] IDSStlFileReaderProgressCallback piPostProgressCallback);
}
