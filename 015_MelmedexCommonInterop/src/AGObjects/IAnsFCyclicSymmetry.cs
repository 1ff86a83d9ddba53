/*
 * Declares a dual COM interface for a cyclic symmetry feature object, laid out like the curve
 * feature interface but with its own members. Properties occupy IDs 1 to 9, the shared feature
 * methods start at 0x65, and methods taking a property name start a second range at 0xc9 (201).
 * The axis and target are supplied through PutAxis and PutTargetBodyFromSelection, while
 * CentralAxis, BaseDir and CyclicSymmetryTarget are only readable, as strings. Declaration order
 * fixes the vtable slots, so members cannot be reordered without breaking early-bound calls.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using Melmedex.Common.Interop.agmTypes;

    /// <summary>
    /// Casting a COM object to this type queries for this Guid, so an object that does not expose
    /// it fails the cast with InvalidCastException.
    /// </summary>
    [
        ComImport,
        Guid("A2DDC11E-479D-41BC-82E0-385ECA5C294F"),
        InterfaceType(ComInterfaceType.InterfaceIsDual)
    ]
    public interface IAnsFCyclicSymmetry
    {
        [DispId(1)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] set; }
        [DispId(2)]
        ansFeatureState State { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; }
        [DispId(3)]
        string CentralAxis { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get; }
        [DispId(4)]
        string BaseDir { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] get; }
        [DispId(5)]
        string CyclicSymmetryTarget { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] get; }
        [DispId(6)]
        int ControlPoints { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] set; }
        [DispId(7)]
        int NumBlades { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] set; }
        [DispId(8)]
        string ControlPointCode { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)] set; }

        [DispId(9)]
        int NumChildren { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(9)] get; }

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
        /// isEditable sits at 0x6e here, where the curve interface has ProcessSelection, so the
        /// same method name has different dispatch IDs across these interfaces and IDs cannot be
        /// reused between them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6e)]
        int isEditable();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6f)]
        int isApplyCancel([In, MarshalAs(UnmanagedType.BStr)] ref string propname);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x70)]
        int isCheckable([In, MarshalAs(UnmanagedType.BStr)] ref string propname);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x71)]
        int probGeomPresent();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x72)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIcon();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x73)]
        void RestoreBody([In] int selProp);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x74)]
        void PutTargetBodyFromSelection();

        /// <summary>
        /// This ProcessSelection takes two ints where the curve version takes one; the declared
        /// signature must match the unmanaged slot, since a ComImport vtable call does not check
        /// arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x75)]
        void ProcessSelection([In] int property, [In] int mode);

        /// <summary>
        /// PutAxis has no In attribute, but by-value parameters are marshalled toward the callee by
        /// default, so it passes like PutBasePlane's argument; the order of DispId and MethodImpl
        /// attributes has no effect.
        /// </summary>
        [DispId(0x76)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PutAxis([MarshalAs(UnmanagedType.IDispatch)] object piDisp);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x77)]
        int basicErrorChecking();

        /// <summary>
        /// Unlike the curve's Preview, no error code comes back through a parameter; without
        /// PreserveSig, a failing HRESULT from any member here is thrown as a COMException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(120)]
        void Preview();

        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(0x79)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object Child([In] int index);

        /// <summary>
        /// propname is passed by value here, unlike the by-reference string of isApplyCancel and
        /// isCheckable.
        /// </summary>
        [DispId(0xc9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDimensionReference([In, MarshalAs(UnmanagedType.BStr)] string propname);

        /// <summary>
        /// The nine arguments are positional: eight BSTRs, then the int _checked. Because the
        /// strings share one type, swapping two of them, such as minVal and maxVal, still compiles
        /// and passes the values to the wrong parameters.
        /// </summary>
        [DispId(0xca)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetParameter([In, MarshalAs(UnmanagedType.BStr)] string propName, [In, MarshalAs(UnmanagedType.BStr)] string dimName, [In, MarshalAs(UnmanagedType.BStr)] string typeName, [In, MarshalAs(UnmanagedType.BStr)] string minDef, [In, MarshalAs(UnmanagedType.BStr)] string minVal, [In, MarshalAs(UnmanagedType.BStr)] string maxDef, [In, MarshalAs(UnmanagedType.BStr)] string maxVal, [In, MarshalAs(UnmanagedType.BStr)] string paramName, [In] int _checked);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0xcb)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDimensionReferenceType([In, MarshalAs(UnmanagedType.BStr)] string propname);
    }
}
