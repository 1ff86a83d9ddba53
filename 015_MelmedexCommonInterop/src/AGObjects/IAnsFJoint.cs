/*
 * Declares a managed view of a native COM joint-feature interface so .NET code can call it through
 * either early-bound vtable calls or late-bound IDispatch. Because the interface is dual, the
 * declaration order of its members must match the native vtable slot order, and each DispId must
 * match the native dispatch numbers. Properties use DispIds 1 to 8 and methods use 101 to 116.
 * Strings cross the boundary as BSTRs, and Child hands back child objects as IDispatch.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace Melmedex.Common.Interop.AGObjects
{
    /// <summary>
    /// With ComImport the runtime supplies no implementation; a native object is cast to this type,
    /// which triggers QueryInterface for the Guid below.
    /// </summary>
    [ComImport]
    [Guid("940605ec-23da-49f7-af22-8c21e4ace99f")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsFJoint
    {
        [DispId(1)]
        string Name
        {
            // InternalCall on every accessor and method marks it as served by the runtime's COM
            // call stub rather than by managed IL.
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
        /// The count properties are read-only, so the native object alone decides their values.
        /// </summary>
        [DispId(2)]
        int NumBodies
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        /// <summary>
        /// ShareTopology and MergeParts read and write an agmTypes.melvirenYN value rather than a
        /// bool.
        /// </summary>
        [DispId(3)]
        agmTypes.melvirenYN ShareTopology
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In]
            set;
        }

        [DispId(4)]
        agmTypes.melvirenYN MergeParts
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
        int NumChildren
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
        }

        [DispId(6)]
        agmTypes.ansFeatureState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
        }

        [DispId(7)]
        int NumJoints
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        [DispId(8)]
        int NumExpired
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            get;
        }

        /// <summary>
        /// The int results of these methods are returned as the native call gives them, without
        /// conversion to bool.
        /// </summary>
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int IsGenerated();

        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int FeatureType();

        [DispId(103)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int ModelState();

        [DispId(104)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isDeleteable();

        [DispId(105)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isSuppressible();

        [DispId(106)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isSuppressed();

        [DispId(107)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int getChange();

        [DispId(108)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setChange([In] int change);

        [DispId(109)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int IsActive();

        [DispId(110)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isEditable();

        /// <summary>
        /// propname is passed by ref with In, so the callee receives a BSTR pointer while
        /// marshalling runs only toward the callee.
        /// </summary>
        [DispId(111)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isApplyCancel([In] [MarshalAs(UnmanagedType.BStr)] ref string propname);

        [DispId(112)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isCheckable([In] [MarshalAs(UnmanagedType.BStr)] ref string propname);

        [DispId(113)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int probGeomPresent();

        [DispId(114)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIcon();

        /// <summary>
        /// The result comes back as a plain object wrapping an IDispatch pointer, and casting it to
        /// a specific interface performs another QueryInterface.
        /// </summary>
        [DispId(115)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Child([In] int index);

        [DispId(116)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isValidSelection();
    }
}
