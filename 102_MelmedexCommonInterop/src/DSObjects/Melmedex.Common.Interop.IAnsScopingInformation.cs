/*
 * Reads and writes scoping identifier strings on a native object through an IUnknown-based COM
 * interface, either as a single identifier or as one identifier per integer subset. The strings
 * cross as BSTRs. Calls bind by slot in declaration order, so members must not be reordered.
 */
namespace Melmedex.Common.Interop.DSObjects
{
    using Melmedex.Common.Interop.idlDSLibrary;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("d2674495-a35b-4f6a-b804-eac4160320d1")]
    public interface IAnsScopingInformation
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string getAnsScopingId();
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string getAnsScopingIdBySubset([In] int subset);
        /// <summary>
        /// Fills the list that the caller passes in instead of returning a new one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getAllAnsScopingIds([MarshalAs(UnmanagedType.Interface)] IDSListWrapper idlist);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setAnsScopingId([MarshalAs(UnmanagedType.BStr), In] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setAnsScopingIdBySubset([In] int subset, [MarshalAs(UnmanagedType.BStr), In] string newVal);
    }
}
