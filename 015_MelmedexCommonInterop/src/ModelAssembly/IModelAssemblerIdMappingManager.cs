/*
 * A dual COM interface that reads an IModelAssemblyIdMapping for a file path, writes one to a
 * path, and cleans one; mappings pass as COM interface pointers and the path as a BSTR.
 */
namespace Melmedex.Common.Interop.ModelAssembly
{
    using System;
    using System.Runtime;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("84f57159-a7ed-470e-95a8-f285565eebcb"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IModelAssemblerIdMappingManager
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IModelAssemblyIdMapping GetMapping([In, MarshalAs(UnmanagedType.BStr)] string bsFilePath);
        /// <summary>
        /// The mapping is passed in only, so WriteMapping receives it but cannot replace the
        /// caller's reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void WriteMapping([In, MarshalAs(UnmanagedType.BStr)] string bsFilePath, [In, MarshalAs(UnmanagedType.Interface)] IModelAssemblyIdMapping ppIModelAssemblyMapping);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CleanModelAssemblyIdMapping([In, MarshalAs(UnmanagedType.Interface)] IModelAssemblyIdMapping ppIModelAssemblyMapping);
    }
}
