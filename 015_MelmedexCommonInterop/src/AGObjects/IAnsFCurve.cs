/*
 * Declares a dual COM interface through which managed code reads and sets the properties of a
 * curve feature object and calls its feature operations. Properties use dispatch IDs 1 to 10 and
 * methods start at 0x65, so late-bound IDispatch callers and early-bound vtable callers reach the
 * same members. Because the interface is ComImport, the runtime lays out call slots in declaration
 * order, so members must stay in the unmanaged interface's order. Strings cross as BSTRs and
 * object arguments as IDispatch pointers.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using Melmedex.Common.Interop.agmTypes;

    /// <summary>
    /// The Guid is the interface ID the runtime asks for when a COM object is cast to this type, so
    /// it must match the unmanaged definition exactly.
    /// </summary>
    [
        ComImport,
        Guid("0F9FEA91-9656-4d73-8331-252EEF5008EB"),
        InterfaceType(ComInterfaceType.InterfaceIsDual)
    ]
    public interface IAnsFCurve
    {
        /// <summary>
        /// The property and both accessors carry the same DispId, so a get or set by name through
        /// IDispatch and a vtable call reach one member.
        /// </summary>
        [DispId(1)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] set; }
        [DispId(2)]
        ansFCurveDefType FCurveDefType { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] set; }
        [DispId(3)]
        int NumSegments { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get; }
        [DispId(4)]
        string CoordinateFile { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] set; }
        [DispId(5)]
        string BasePlane { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] get; }
        /// <summary>
        /// The type is valteFenType, so the operation is chosen from the material values and not
        /// from a separate operation enum.
        /// </summary>
        [DispId(6)]
        valteFenType Operation { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] set; }
        [DispId(7)]
        melvirenYN CurveRefresh { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] set; }
        [DispId(8)]
        melvirenYN MergeTopology { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)] set; }
        [DispId(9)]
        ansFeatureState State { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(9)] get; }

        [DispId(10)]
        int NumChildren { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] get; }

        /// <summary>
        /// These queries return int rather than bool, and C# cannot use an int directly as a
        /// condition, so callers must compare against the unmanaged object's values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x65)]
        int IsGenerated();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x66)]
        int FeatureType();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x67)]
        int ModelState();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x68)]
        int isDeleteable();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x69)]
        int isSuppressible();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6a)]
        int isSuppressed();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6b)]
        int getChange();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6c)]
        void setChange([In] int change);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6d)]
        int IsActive();

        /// <summary>
        /// DispId 110 is written in decimal but equals 0x6e, so method IDs run on unbroken from
        /// 0x6d to 0x6f; 120 below is likewise 0x78.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(110)]
        void ProcessSelection([In] int selProp);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6f)]
        int isEditable();

        /// <summary>
        /// The In attribute on this by-reference BSTR marshals it only toward the callee, so a
        /// replacement string written by the unmanaged side is not copied back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x70)]
        int isApplyCancel([In, MarshalAs(UnmanagedType.BStr)] ref string propname);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x71)]
        int isCheckable([In, MarshalAs(UnmanagedType.BStr)] ref string propname);

        /// <summary>
        /// error is passed by reference in both directions, so callers must pass an initialised
        /// variable and read it after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x72)]
        void Preview(ref int error);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x73)]
        void CancelSelection();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x74)]
        void setCloseFlag([In] int closedFlag);

        /// <summary>
        /// closedFlag is an out parameter, so the caller needs no initial value, unlike the int
        /// given to setCloseFlag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x75)]
        void getCloseFlag(out int closedFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x76)]
        void UpdateData();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x77)]
        void RemoveLastPoint();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(120)]
        void clearPickCurveList();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x79)]
        int probGeomPresent();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x7a)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIcon();

        /// <summary>
        /// The child comes back as an IDispatch-based object, so callers must cast it or use late
        /// binding to reach its members.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x7b)]
        object Child([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x7c)]
        void isFromFile([In] ref int flag);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x7d)]
        void PutBasePlane([In, MarshalAs(UnmanagedType.IDispatch)] object BaseObj);
    }
}
