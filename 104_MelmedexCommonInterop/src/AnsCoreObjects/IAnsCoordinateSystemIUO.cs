/*
 * Declares a vtable-only COM interface for editing a coordinate system: its full transform as 16
 * doubles, and its origin and three axis directions as 3 doubles each. The origin and the first
 * and last axes also each have an alignment type, an IAnsXYZ vector and an IAnsReferenceColl. With
 * no IDispatch, calls bind purely by vtable slot in declaration order, so reordering, inserting or
 * removing a member misdirects calls into the native object. Since no method preserves its
 * signature, a failing HRESULT surfaces as an exception.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    #region using

    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    #endregion

    [ComImport]
    [Guid("11B741EE-9FAA-4E3C-9EAA-01CD446672EE")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsCoordinateSystemIUO
    {
        /// <summary>
        /// The caller supplies the array. A double array is blittable and gets pinned, so the
        /// native side writes the 16 values straight into it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetTransform([MarshalAs(UnmanagedType.LPArray, SizeConst = 16)] [Out] double[] pdCSys);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void PutTransform([MarshalAs(UnmanagedType.LPArray, SizeConst = 16)] [In] double[] pdCSys);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void PutOrigin([MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] [In] double[] pdOrigin);

        /// <summary>
        /// The origin array is marked both In and Out, unlike the other 3-element calls. Its
        /// incoming contents reach the native side, and whatever comes back lands in the same
        /// array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetOrigin([MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] [In] [Out] double[] pdOrigin);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void PutXDirection([MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] [In] double[] pdXDirection);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void PutYDirection([MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] [In] double[] pdYDirection);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void PutZDirection([MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] [In] double[] pdZDirection);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetOriginReferences([MarshalAs(UnmanagedType.Interface)] out IAnsReferenceColl piRefs);

        /// <summary>
        /// Both results arrive through out parameters: the axis choice as an eAnsCSysData value and
        /// the references as a collection interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetFirstAxialReferences(
            out eAnsCSysData eAxis,
            [MarshalAs(UnmanagedType.Interface)] out IAnsReferenceColl piRefs);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetLastAxialReferences(
            out eAnsCSysData eAxis,
            [MarshalAs(UnmanagedType.Interface)] out IAnsReferenceColl piRefs);

        /// <summary>
        /// The origin, first-axis and last-axis Set/Get data calls share one shape of alignment
        /// type, vector and references. The three values read by a Get call therefore have the
        /// types its matching Set call takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetOriginData(
            [In] eAnsCSysAlignType alignType, [MarshalAs(UnmanagedType.Interface)] [In] IAnsXYZ pVector, [MarshalAs(UnmanagedType.Interface)] [In] IAnsReferenceColl piRefs);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetOriginData(
            out eAnsCSysAlignType alignType,
            [MarshalAs(UnmanagedType.Interface)] out IAnsXYZ pVector,
            [MarshalAs(UnmanagedType.Interface)] out IAnsReferenceColl piRefs);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetFirstAxis([In] eAnsCSysData dataItem);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetFirstAxis(out eAnsCSysData dataItem);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetLastAxis([In] eAnsCSysData dataItem);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetLastAxis(out eAnsCSysData dataItem);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetFirstAxisData(
            [In] eAnsCSysAlignType alignType, [MarshalAs(UnmanagedType.Interface)] [In] IAnsXYZ pVector, [MarshalAs(UnmanagedType.Interface)] [In] IAnsReferenceColl piRefs);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetFirstAxisData(
            out eAnsCSysAlignType alignType,
            [MarshalAs(UnmanagedType.Interface)] out IAnsXYZ pVector,
            [MarshalAs(UnmanagedType.Interface)] out IAnsReferenceColl piRefs);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetLastAxisData(
            [In] eAnsCSysAlignType alignType, [MarshalAs(UnmanagedType.Interface)] [In] IAnsXYZ pVector, [MarshalAs(UnmanagedType.Interface)] [In] IAnsReferenceColl piRefs);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetLastAxisData(
            out eAnsCSysAlignType alignType,
            [MarshalAs(UnmanagedType.Interface)] out IAnsXYZ pVector,
            [MarshalAs(UnmanagedType.Interface)] out IAnsReferenceColl piRefs);

        /// <summary>
        /// The native out-value becomes this return value, marshalled by default in COM interop as
        /// a 2-byte VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool GetAxesCollinear();

        /// <summary>
        /// The getter and setter each take their own vtable slot, getter first, matching the order
        /// written here.
        /// </summary>
        bool FlipFirstAxis
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        bool FlipLastAxis
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
    }
}
