/*
 * Declares a COM interface, reached through IUnknown, that reads and writes scoping-id strings,
 * either per numbered subset or as one single value, and that copies ids into a list wrapper
 * supplied by the caller. Strings cross as BSTRs. Each method's vtable slot follows its place in
 * the declaration order, so the members must not be reordered.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop.idlDSLibrary;

namespace Melmedex.Common.Interop.DSObjects
{
    [Guid("d2674495-a35b-4f6a-b804-eac4160320d1")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsScopingInformation
    {
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getAnsScopingIdBySubset([In] int subset);
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getAnsScopingId();
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setAnsScopingIdBySubset([In] int subset, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setAnsScopingId([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        
		/// <summary>
		/// Fills the wrapper passed in rather than returning a collection, so the caller must
		/// supply it.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getAllAnsScopingIds([MarshalAs(UnmanagedType.Interface)] IDSListWrapper idlist);
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getNameForSubset([In] int subset);
        
		/// <summary>
		/// Returns the count directly; a failing HRESULT becomes a COMException, because
		/// PreserveSig is not set.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        int getNumberofSubsets();
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getBaseAnsScopingIds([MarshalAs(UnmanagedType.Interface)] IDSListWrapper idlist);
    }
}
