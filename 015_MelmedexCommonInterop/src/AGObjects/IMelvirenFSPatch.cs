/*
 * Gives .NET code a typed handle on a COM patch feature object through a dual interface: a
 * settable name and patch method, read-only edge and child counts and feature state, integer
 * status queries, and indexed child access. Managed calls bind by vtable slot in declaration
 * order, while late-bound callers use the DispIds. Reordering members or changing an ID breaks
 * existing COM clients.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// This GUID is the interface ID the runtime requests from the COM object, so a cast to this
    /// type fails if the object does not expose it.
    /// </summary>
    [Guid("a05a3159-535d-45d4-8931-1bf562019667")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IMelvirenFSPatch
    {
        [DispId(1)]
        string Name
        {
            // Getter and setter share DispId 1 because IDispatch treats them as the get and put of
            // one property, and the name crosses as a BSTR.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        int NumEdges
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            get;
        }

        [DispId(3)]
        int PatchMethod
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)][param: In]
            set;
        }

        [DispId(4)]
        Melmedex.Common.Interop.agmTypes.ansFeatureState State
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            get;
        }

        [DispId(5)]
        int NumChildren
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            get;
        }

        /// <summary>
        /// Status queries start at 0x65 and return int rather than bool, so callers interpret the
        /// value themselves. 110 equals 0x6E, which keeps the method IDs contiguous up to 0x74.
        /// </summary>
        [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)]
        int IsGenerated();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)]
        int FeatureType();
        [DispId(0x67), MethodImpl(MethodImplOptions.InternalCall)]
        int ModelState();
        [DispId(0x68), MethodImpl(MethodImplOptions.InternalCall)]
        int isDeleteable();
        [DispId(0x69), MethodImpl(MethodImplOptions.InternalCall)]
        int isSuppressible();
        [DispId(0x6a), MethodImpl(MethodImplOptions.InternalCall)]
        int isSuppressed();
        [DispId(0x6b), MethodImpl(MethodImplOptions.InternalCall)]
        int getChange();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6c)]
        void setChange([In] int change);
        [DispId(0x6d), MethodImpl(MethodImplOptions.InternalCall)]
        int IsActive();
        [DispId(110), MethodImpl(MethodImplOptions.InternalCall)]
        int isEditable();
        /// <summary>
        /// With [In] on a ref BSTR, the string is marshaled only toward the callee, so any change
        /// the COM side makes is not copied back.
        /// </summary>
        [DispId(0x6f), MethodImpl(MethodImplOptions.InternalCall)]
        int isApplyCancel([In, MarshalAs(UnmanagedType.BStr)] ref string propname);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x70)]
        int isCheckable([In, MarshalAs(UnmanagedType.BStr)] ref string propname);
        [DispId(0x71), MethodImpl(MethodImplOptions.InternalCall)]
        int probGeomPresent();
        [DispId(0x72), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        string GetIcon();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x73)]
        void ProcessSelection([In] int prop);
        /// <summary>
        /// The child arrives as a bare IDispatch object that must be cast or bound late, and no
        /// range check on the index happens on the managed side.
        /// </summary>
        [DispId(0x74), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)]
        object Child([In] int index);
    }
}
