/*
 * Binds managed code to a COM dual interface whose many read-write properties hold configuration:
 * enum values, melvirenYN values, int counts and a double threshold. It also repeats the Name,
 * State, NumChildren, 101 to 115 methods and Preview found on the other interfaces in this
 * namespace. No member has a managed body. The runtime routes each call through the object's
 * vtable by declaration order, or through IDispatch by DispId.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("99D43529-6BFC-4FCB-A6C8-CF890B60052A")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport()]
    public interface IAnsFIceSimplify
    {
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
        /// <summary>
        /// Enum-typed properties such as this one cross the boundary as their underlying integer.
        /// The enum's member values must equal the numbers the COM object uses, or a get returns an
        /// unnamed value.
        /// </summary>
        [DispId(4)]
        Common.Interop.agmTypes.ansIceSimplificationType IceSimplificationType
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
        int SelectionFilter
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In]
            set;
        }
        /// <summary>
        /// DispId 6 is not declared here. Each id must equal the one the COM object publishes, so
        /// the gap is not a free slot. SelectBodies, being read-only, has no setter slot in the
        /// vtable.
        /// </summary>
        [DispId(7)]
        int SelectBodies
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }
        /// <summary>
        /// BodiesForPreview is read-write while SelectBodies beside it is read-only. Adding or
        /// removing any accessor shifts the vtable slots of every member declared below.
        /// </summary>
        [DispId(8)]
        int BodiesForPreview
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [param: In]
            set;
        }
        [DispId(9)]
        Common.Interop.agmTypes.melvirenYN CleanUp
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            [param: In]
            set;
        }
        [DispId(10)]
        Common.Interop.agmTypes.melvirenYN Split
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [param: In]
            set;
        }
        [DispId(11)]
        Common.Interop.agmTypes.melvirenYN CreatePrimitives
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: In]
            set;
        }
        /// <summary>
        /// FacetFineness, NumberOfFacets and MinArcInteriorPoints are plain ints with no range in
        /// this declaration. Any limit is enforced only by the COM object, and a failing HRESULT
        /// from a setter surfaces as a COMException.
        /// </summary>
        [DispId(12)]
        int FacetFineness
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [param: In]
            set;
        }
        [DispId(13)]
        Common.Interop.agmTypes.melvirenYN EnforceFluidBlock
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [param: In]
            set;
        }
        [DispId(14)]
        Common.Interop.agmTypes.melvirenYN EnforceShell
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [param: In]
            set;
        }
        [DispId(15)]
        int NumberOfFacets
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
        }
        /// <summary>
        /// The DispIds switch to hex here. 0x10, 0x11 and 0x12 are 16, 17 and 18, continuing after
        /// NumberOfFacets at 15.
        /// </summary>
        [DispId(0x10)]
        int MinArcInteriorPoints
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x10)]
            [param: In]
            set;
        }
        [DispId(0x11)]
        double LengthThreshold
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x11)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x11)]
            [param: In]
            set;
        }
        [DispId(0x12)]
        Common.Interop.agmTypes.ansCylinderAlignment EnforceAlignment
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x12)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x12)]
            [param: In]
            set;
        }

        /// <summary>
        /// Like the status methods on the other interfaces, these return an int rather than bool,
        /// and nothing shown maps the value to a truth result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        int IsGenerated();
        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int FeatureType();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        int ModelState();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        int isDeleteable();
        [DispId(105)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isSuppressible();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(106)]
        int isSuppressed();
        [DispId(107)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int getChange();
        [DispId(108)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setChange([In] int change);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(109)]
        int IsActive();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(110)]
        int isEditable();
        /// <summary>
        /// The In attribute keeps this by-reference BSTR one-way. Whatever the object writes into
        /// it is not copied back to the caller.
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
        [DispId(114)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIcon();
        /// <summary>
        /// Child returns an IDispatch wrapped as object, which the caller must cast to the
        /// interface it expects.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(115)]
        object Child([In] int index);
        /// <summary>
        /// Preview uses DispId 0x74, which is 116, as on the grille interface. This interface
        /// declares nothing at 0x75.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x74)]
        void Preview();
    }
}
