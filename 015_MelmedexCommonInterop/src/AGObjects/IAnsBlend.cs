/*
 * Declares a COM interface that .NET code uses to drive an external blend feature object: naming
 * it, setting its radius and transition, adding and removing edges and faces, and reading counts,
 * states and children. Because of ComImport and InternalCall, no member has a managed body, and
 * every call is forwarded through the runtime-callable wrapper to the COM object. Strings cross as
 * BSTRs and object references cross as interface pointers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AGObjects
{
    /// <summary>
    /// The Guid is the interface ID used when the runtime queries the COM object. InterfaceIsDual
    /// permits both vtable and IDispatch calls, so member order here must match the server's vtable
    /// order and every DispId must match the server's dispatch IDs. Reordering or renumbering
    /// members breaks calls without any compile error.
    /// </summary>
    [Guid("842439E1-B46D-4401-BAE3-940DACCDE52B")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IAnsBlend
    {
        /// <summary>
        /// The getter and setter share DispId 1. Over IDispatch they are told apart by the
        /// property-get and property-put invoke flags, not by separate IDs.
        /// </summary>
        [DispId(1)]
        string Name
        {
            // Returned as a BSTR; the interop marshaller converts it to a managed string and
            // releases the native BSTR.
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        double FixedRadius
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)]
            [param: In]
            set;
        }

        [DispId(3)]
        Melmedex.Common.Interop.agmTypes.ansTransType Transition
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)]
            [param: In]
            set;
        }

        /// <summary>
        /// NumGeometry, NumEdges, NumFaces and NumChildren have only getters, so they can be read
        /// but not assigned from managed code.
        /// </summary>
        [DispId(4)]
        int NumGeometry
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)]
            get;
        }

        [DispId(5)]
        int NumEdges
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)]
            get;
        }

        [DispId(6)]
        int NumFaces
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)]
            get;
        }


        /// <summary>
        /// The returned interface pointer is wrapped in a runtime-callable wrapper that keeps the
        /// native object alive until that wrapper is released.
        /// </summary>
        [DispId(8)]
        IAnsEdges3d Edges
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(9)]
        Melmedex.Common.Interop.agmTypes.ansFeatureState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(9)]
            get;
        }

        [DispId(10)]
        int NumChildren
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)]
            get;
        }

        [DispId(11)]
        int Highlight
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(11)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(11)]
            [param: In]
            set;
        }
        /// <summary>
        /// The edge goes in as an interface pointer and is marshalled in one direction only, so any
        /// change the callee makes to the reference is not copied back. The face and remove methods
        /// below follow the same pattern.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(101)]
        void AddEdge([MarshalAs(UnmanagedType.Interface), In] IAnsEdge3d edge);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(102)]
        void AddFace([MarshalAs(UnmanagedType.Interface), In] IAnsFace face);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(103)]
        void RemoveEdge([MarshalAs(UnmanagedType.Interface), In] IAnsEdge3d edge);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(104)]
        void RemoveFace([MarshalAs(UnmanagedType.Interface), In] IAnsFace face);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(105)]
        void ClearEdges();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(106)]
        void ClearFaces();
        /// <summary>
        /// These queries return plain int values, not bool, so callers compare the numeric result
        /// themselves.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(107)]
        int FeatureType();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(108)]
        int ModelState();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(109)]
        int IsGenerated();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(110)]
        int isDeleteable();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(111)]
        int isSuppressible();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(112)]
        int isSuppressed();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(113)]
        int getChange();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(114)]
        void setChange([In] int change);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(115)]
        void highlightItem([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(116)]
        void processEdgeSelList();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(117)]
        int IsActive();

        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(118)]
        int isEditable();
        /// <summary>
        /// The string is passed by reference, but the In attribute limits marshalling to the
        /// inbound direction. A value the callee writes into it is therefore not returned to the
        /// caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(119)]
        int isApplyCancel([MarshalAs(UnmanagedType.BStr), In] ref string propname);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(120)]
        int isCheckable([MarshalAs(UnmanagedType.BStr), In] ref string propname);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(121)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIcon();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(122)]
        void ResetVBlendEdges();
        /// <summary>
        /// The child comes back as a bare IDispatch object. The caller must cast it to a specific
        /// interface or use late binding to reach its members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(123)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Child([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(124)]
        void PutFixedRadiusIUO([In] double fixedRad);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(125)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCustomFDString([In] int index, [MarshalAs(UnmanagedType.BStr), In] string propName);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(126)]
        void SetVBlendEdgeIndex([In] int edgeIndex);

        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(201)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDimensionReference([MarshalAs(UnmanagedType.BStr), In] string propname);
        /// <summary>
        /// All nine arguments are positional, eight as BSTRs and a trailing int. Their order must
        /// match the server's method signature exactly, because swapped strings would still marshal
        /// without error.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(202)]
        void SetParameter(
			[MarshalAs(UnmanagedType.BStr), In] string propName, 
			[MarshalAs(UnmanagedType.BStr), In] string dimName, 
			[MarshalAs(UnmanagedType.BStr), In] string typeName,
			[MarshalAs(UnmanagedType.BStr), In] string minDef,
			[MarshalAs(UnmanagedType.BStr), In] string minVal,
			[MarshalAs(UnmanagedType.BStr), In] string maxDef,
			[MarshalAs(UnmanagedType.BStr), In] string maxVal,
			[MarshalAs(UnmanagedType.BStr), In] string paramName,
			[In] int _checked);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(203)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDimensionReferenceType([MarshalAs(UnmanagedType.BStr), In] string propname);

        /// <summary>
        /// Like the other int-returning queries, this result is passed back unchanged from the COM
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(204)]
        int probGeomPresent();
    }
}
