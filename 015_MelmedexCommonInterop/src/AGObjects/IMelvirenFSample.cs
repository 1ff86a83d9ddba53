/*
 * Exposes a COM sample feature object to .NET through a dual interface: a settable name, read-only
 * state and child count, integer status queries and indexed child access. It matches the patch
 * interface without edge count, patch method and selection processing. Its IDs therefore differ
 * from that interface: state and child count move to 2 and 3, and Child sits at 0x73 instead of
 * 0x74.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// This GUID differs from the other feature interfaces, so a COM object must be queried for
    /// this interface specifically even though the members look alike.
    /// </summary>
    [Guid("6b6c520e-b987-4fd3-b80a-f020d34b1cba")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IMelvirenFSample
    {
        [DispId(1)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// State uses DispId 2 here rather than 4, so late-bound code has to resolve IDs per
        /// interface instead of reusing them.
        /// </summary>
        [DispId(2)]
        Melmedex.Common.Interop.agmTypes.ansFeatureState State
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            get;
        }

        [DispId(3)]
        int NumChildren
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)]
        int IsGenerated();
        [DispId(0x66), MethodImpl(MethodImplOptions.InternalCall)]
        int FeatureType();
        [DispId(0x67), MethodImpl(MethodImplOptions.InternalCall)]
        int ModelState();
        [DispId(0x68), MethodImpl(MethodImplOptions.InternalCall)]
        int isDeleteable();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x69)]
        int isSuppressible();
        [DispId(0x6a), MethodImpl(MethodImplOptions.InternalCall)]
        int isSuppressed();
        [DispId(0x6b), MethodImpl(MethodImplOptions.InternalCall)]
        int getChange();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6c)]
        void setChange([In] int change);
        [DispId(0x6d), MethodImpl(MethodImplOptions.InternalCall)]
        int IsActive();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(110)]
        int isEditable();
        /// <summary>
        /// The property name is passed by ref but marshaled in only, so the caller's string stays
        /// unchanged after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6f)]
        int isApplyCancel([In, MarshalAs(UnmanagedType.BStr)] ref string propname);
        [DispId(0x70), MethodImpl(MethodImplOptions.InternalCall)]
        int isCheckable([In, MarshalAs(UnmanagedType.BStr)] ref string propname);
        [DispId(0x71), MethodImpl(MethodImplOptions.InternalCall)]
        int probGeomPresent();
        [DispId(0x72), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        string GetIcon();
        /// <summary>
        /// Child returns an IDispatch object whose concrete interface the caller must discover by
        /// casting or late binding.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x73)][return: MarshalAs(UnmanagedType.IDispatch)]
        object Child([In] int index);
    }
}
