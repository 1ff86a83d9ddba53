/*
 * Declares a COM dual interface for a cap feature object. It exposes the feature's name,
 * extraction type, body selection and preservation settings, its face, body and child counts, and
 * its status queries. The runtime forwards each call to the underlying COM object, so the
 * interface itself holds no state. Early-bound calls use declaration order as vtable slots, while
 * IDispatch calls use DispId values, and here the two do not match: the properties with DispIds 2
 * to 4 are declared after those with 5 to 10.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.agmTypes;

namespace Melmedex.Common.Interop.AGObjects
{
    [ComImport]
    [Guid("c2759e95-ffd3-401c-9ad2-2a389af7ce7a")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsFCap
    {

        [DispId(1)]
        string Name
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// DispIds here start at 5, not 2, and sorting these properties by id would shift vtable
        /// slots and break early-bound calls.
        /// </summary>
        [DispId(5)]
        agmTypes.ansInverseVolumeType ExtractionType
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
        /// A plain int, so no enum limits what value is sent.
        /// </summary>
        [DispId(6)]
        int TargetBodySelectionType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In]
            set;
        }

        [DispId(7)]
        int NumBodies
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        /// <summary>
        /// This uses melvirenYN instead of the int flags that the boolean interface uses, so the values
        /// must come from that enum.
        /// </summary>
        [DispId(8)]
        agmTypes.melvirenYN PreserveCapingBodies
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [param: In]
            set;
        }

        /// <summary>
        /// DispId 9 is skipped between these two properties, and late-bound callers resolve members
        /// by id, so the gap has no effect on them.
        /// </summary>
        [DispId(10)]
        agmTypes.melvirenYN PreserveSolidBodies
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [param: In]
            set;
        }

        /// <summary>
        /// Declared after the DispId 10 property even though its id is 2, and its vtable position
        /// comes from this declaration order.
        /// </summary>
        [DispId (2)]
        int NumFaces
        {
            [DispId (2)]
            [MethodImpl (MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(3)]
        int NumChildren
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(4)]
        agmTypes.ansFeatureState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
        }

        /// <summary>
        /// These status queries return raw ints, not bool, which leaves the meaning of each value
        /// to the caller.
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
        [MethodImpl (MethodImplOptions.InternalCall)]
        void setChange([In] int change);

        [DispId(109)]
        [MethodImpl (MethodImplOptions.InternalCall)]
        int IsActive();

        /// <summary>
        /// Here ProcessSelection has DispId 110 and isEditable has 111, unlike the boolean feature
        /// interface, so late-bound code cannot reuse ids across the two interfaces.
        /// </summary>
        [DispId(110)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ProcessSelection([In] int selProp);

        [DispId(111)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isEditable();

        /// <summary>
        /// The ref string is In only, so the callee receives the BSTR but any change is not copied
        /// back to the caller.
        /// </summary>
        [DispId(112)]
        [MethodImpl (MethodImplOptions.InternalCall)]
        int isApplyCancel([In, MarshalAs (UnmanagedType.BStr)] ref string propname);

        [DispId (113)]
        [MethodImpl (MethodImplOptions.InternalCall)]
        int isCheckable ([In, MarshalAs (UnmanagedType.BStr)] ref string propname);

        [DispId (114)]
        [MethodImpl (MethodImplOptions.InternalCall)]
        int probGeomPresent ();

        [DispId (115)]
        [MethodImpl (MethodImplOptions.InternalCall)]
        [return: MarshalAs (UnmanagedType.BStr)]
        string GetIcon ();

        /// <summary>
        /// Returned as an IDispatch-marshaled object, so the caller casts it or calls it
        /// late-bound.
        /// </summary>
        [DispId(116)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Child([In] int index);
    }
}
