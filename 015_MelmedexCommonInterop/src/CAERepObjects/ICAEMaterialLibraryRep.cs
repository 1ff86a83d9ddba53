/*
 * Declares the managed view of a COM material library. It has a settable underlying library
 * object, a call that lists material names as an IAnsBSTRColl, and a lookup of tabular data by
 * material name and table name.
 */
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.CAERepObjects
{
    [ComImport]
    [Guid("4880347c-d08b-48c8-83aa-60e1883b4d36")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAEMaterialLibraryRep
    {
        /// <summary>
        /// Marshaled as a bare IUnknown into object, so callers get an untyped wrapper and must
        /// cast it to a concrete interface before using it.
        /// </summary>
        [DispId(1)]
        object EDALibrary
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsBSTRColl GetMaterialNames();

        /// <summary>
        /// The table data also comes back as a plain object from IUnknown. Both names go in as
        /// BSTRs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetTabularDataFromMaterial([In, MarshalAs(UnmanagedType.BStr)] string materialName, [In, MarshalAs(UnmanagedType.BStr)] string tableName);
    }
}
