/*
 * Declares the COM dual interface for a collection of volume element info records kept on the COM
 * side, which can be reached by id, by index or through an internal cursor. Each record comes back
 * either as a VolElementInfo struct or, through hidden members, written by way of a
 * caller-supplied IntPtr.
 */
namespace Melmedex.Common.Interop.HydraMesh
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The runtime builds this ComImport interface's slots only from members declared here, so the
    /// order below fixes the call layout whatever IBaseInfoColl declares.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("69a8eff8-f601-4c0d-9cec-9663215ed989")]
    public interface IVolElemInfoColl : IBaseInfoColl
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        ulong Count();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void Remove([In] ulong id);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void Clear();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        void IterReset();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        void IterNext();
        /// <summary>
        /// The validity answer comes back in an out int, not a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        void IsIterValid(out int isValid);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
        void IdList([MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl idList);
        /// <summary>
        /// The IntPtr members are hidden from editor completion, and the pointer crosses as a plain
        /// value, so what it must point to is set by the COM side rather than by marshaling.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10), EditorBrowsable(EditorBrowsableState.Never)]
        void InitInstance([In] ulong id, [Out] IntPtr ppElementInfo);
        /// <summary>
        /// The struct is passed by reference but marked In, so it is marshaled only toward the COM
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)]
        void Insert([In] ref VolElementInfo pElementInfo);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12), EditorBrowsable(EditorBrowsableState.Never)]
        void ItemById([In] ulong id, [Out] IntPtr ppElementInfo);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(13), EditorBrowsable(EditorBrowsableState.Never)]
        void CurrentItem([Out] IntPtr ppElementInfo);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14), EditorBrowsable(EditorBrowsableState.Never)]
        void ItemAtIndex([In] ulong index, [Out] IntPtr ppElementInfo);
        /// <summary>
        /// InfoAtIndex and InfoById return a VolElementInfo by value, as struct counterparts of
        /// ItemAtIndex and ItemById.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(15)]
        VolElementInfo InfoAtIndex([In] ulong index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10)]
        VolElementInfo InfoById([In] ulong id);
    }
}
