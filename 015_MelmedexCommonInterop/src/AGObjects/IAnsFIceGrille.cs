/*
 * Binds managed code to a COM dual interface, identified by the GUID below, for reading and
 * setting a feature object's properties, querying its int-valued status methods, fetching children
 * and calling Preview and ProcessSelection. No member has a managed body. The runtime sends each
 * call either through the object's vtable, in declaration order, or through IDispatch by DispId.
 * Strings cross as BSTRs, and children come back as IDispatch pointers.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("0CFF5CB0-0113-4409-A0E1-38C649B58675")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport()]
    public interface IAnsFIceGrille
    {
        /// <summary>
        /// Keep members in this order, with each getter before its setter. For an InterfaceIsDual
        /// ComImport interface, the runtime assigns vtable slots by declaration order after the
        /// IDispatch methods. Inserting or reordering a member misroutes early-bound calls even
        /// though every DispId stays the same.
        /// </summary>
        [DispId(1)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// State has only a getter, as do NumChildren, EntitySelection, AreaRatio and
        /// SketchSelection, so there is no setter slot for them. Adding one would shift every later
        /// slot.
        /// </summary>
        [DispId(2)]
        Common.Interop.agmTypes.ansFeatureState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }
        [DispId(3)]
        int NumChildren
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }
        [DispId(4)]
        Common.Interop.agmTypes.ansIceGrilleShape Shape
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In]
            set;
        }
        [DispId(5)]
        int EntitySelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
        }
        [DispId(6)]
        double AreaRatio
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
        }
        [DispId(7)]
        string SketchSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(8)]
        Common.Interop.agmTypes.melvirenYN PreserveOpenings
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [param: In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        int IsGenerated();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(102)]
        int FeatureType();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        int ModelState();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        int isDeleteable();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        int isSuppressible();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(106)]
        int isSuppressed();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(107)]
        int getChange();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(108)]
        void setChange([In] int change);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(109)]
        int IsActive();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(110)]
        int isEditable();
        /// <summary>
        /// The In attribute on this by-reference BSTR limits marshalling to the caller-to-object
        /// direction. A value the object writes back is not copied into the caller's string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(111)]
        int isApplyCancel([In] [MarshalAs(UnmanagedType.BStr)] ref string propname);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(112)]
        int isCheckable([In] [MarshalAs(UnmanagedType.BStr)] ref string propname);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(113)]
        int probGeomPresent();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(114)]
        string GetIcon();
        /// <summary>
        /// The IDispatch pointer comes back as a plain object. Callers cast it to the interface
        /// they expect, and a wrong choice fails only at that cast.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(115)]
        object Child([In] int index);
        /// <summary>
        /// DispIds 0x74 and 0x75 are 116 and 117 in decimal, continuing after Child's 115.
        /// Late-bound callers must use these exact ids.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x74)]
        void Preview();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x75)]
        void ProcessSelection([In] int selectionMode);
    }
}
