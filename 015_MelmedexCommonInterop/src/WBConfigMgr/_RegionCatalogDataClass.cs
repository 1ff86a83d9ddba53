/*
 * Wraps a creatable COM object that holds region catalog settings. These are the file name, file
 * type, import options and unit string as BSTR properties, a raw pointer to a region catalog, and
 * an int persistence flag. Every property is readable and writable, and each get or set is an
 * extern stub that the runtime forwards to the COM object, which keeps the values.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBConfigMgr
{
    [ComImport, Guid("9C2CE2F1-7450-46B2-B6EE-6B90EE71B025"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _RegionCatalogDataClass : IRegionCatalogData
    {
        /// <summary>
        /// Each string property is marshaled as BSTR. Setting one hands the COM object a BSTR that
        /// the runtime allocates for the call, and reading one builds a new managed string from the
        /// returned BSTR.
        /// </summary>
        [DispId(1)]
        public virtual extern string FileName
        {
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        public virtual extern string FileType
        {
            [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// ImportOptions is one opaque string, and nothing on the managed side parses or checks its
        /// contents.
        /// </summary>
        [DispId(3)]
        public virtual extern string ImportOptions
        {
            [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// RegionCatalog is an IntPtr, so the runtime passes the raw pointer value through with no
        /// conversion, reference counting or lifetime tracking. Keeping whatever it points to valid
        /// is left to the caller.
        /// </summary>
        [DispId(4)]
        public virtual extern IntPtr RegionCatalog
        {
            [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(5)]
        public virtual extern string UnitString
        {
            [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// UsePersistence is a plain int, not a bool, so zero and nonzero values pass through
        /// exactly as given.
        /// </summary>
        [DispId(6)]
        public virtual extern int UsePersistence
        {
            [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
    }
}
