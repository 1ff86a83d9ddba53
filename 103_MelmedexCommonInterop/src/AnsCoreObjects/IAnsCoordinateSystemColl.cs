/*
 * Declares the dual COM interface through which managed code works with a native collection of
 * IAnsCoordinateSystem objects: reading its count, items, Id and Label, adding entries, and
 * removing them by object, index, name or ID, or all at once. The runtime forwards each member to
 * the COM object, either early-bound through vtable slots in declaration order or late-bound
 * through IDispatch by the DispIds shown, so neither the member order nor the DispIds may change.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AnsCoreObjects
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("05471C41-E26B-4b5e-BCEB-770416693219")]
    public interface IAnsCoordinateSystemColl
    {
        [DispId(1)]
        uint Count
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(1)]
            get;
        }
        
        /// <summary>
        /// This is a plain method rather than an indexer, so C# callers write get_Item(i); the
        /// index is unsigned, and no range check happens on the managed side.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsCoordinateSystem get_Item([In] uint lIdx);
        
        [DispId(3)]
        uint Id
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(3)]
            get;
        }
        
        [DispId(4)]
        string Label
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(4)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(5)]
        void Add([In] [MarshalAs(UnmanagedType.Interface)] IAnsCoordinateSystem piCSys);
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Clear();
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Remove([In] [MarshalAs(UnmanagedType.Interface)] IAnsCoordinateSystem piCSys);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(8)]
        void RemoveAt([In] uint ulItemIdx);
        
        /// <summary>
        /// No member uses PreserveSig, so a failing HRESULT from this lookup is raised as an
        /// exception and never appears as a returned value.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsCoordinateSystem GetCoordinateSystemByName([In] [MarshalAs(UnmanagedType.BStr)] string bsFrameName);
        
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveByID([In] uint ulFrameID);
    }
}
