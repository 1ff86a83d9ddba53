/*
 * Wraps a COM spring-damper object and keeps no state on the managed side, so every read goes back
 * to the COM object. Its properties hold an id, a name, two body ids, four stiffness and damping
 * doubles, and the preload and behavior settings. Set and Get method pairs move fixed-length
 * double arrays for the local points, origins and matrices. The last four methods pass
 * displacement and force series through raw pointers. Each member forwards through InternalCall
 * and can also be reached late-bound by its DispId.
 */
#pragma warning disable CS1591

namespace Melmedex.Common.Interop.MBDSolverAddIn
{
    /// <summary>
    /// The coclass _MBDSpringDamperClass.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.Guid("05637fca-aa95-4415-b1eb-59aef71cbf26")]
    public class _MBDSpringDamperClass : global::Melmedex.Common.Interop.MBDSolverAddIn.IMBDSpringDamper
    {
        /// <summary>
        /// Id is unsigned, so code that holds ids as int needs an explicit cast. Each property in
        /// this class repeats its DispId on both get and set, so IDispatch callers resolve one name
        /// for reading and writing.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        public virtual extern uint Id
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// The name is marshalled as a BSTR on both get and set.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        public virtual extern string Name
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(2)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(2)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// ReferenceBodyId and MobileBodyId are separate uint properties. No managed code checks
        /// that they differ or that they refer to existing bodies.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(3)]
        public virtual extern uint ReferenceBodyId
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(3)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(3)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// The Reference/Mobile split recurs in the methods below, where each side has its own
        /// local point, origin and nine-value matrix.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        public virtual extern uint MobileBodyId
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(4)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(4)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// The four stiffness and damping values are plain doubles with DispIds 5 to 8. There is no
        /// managed range check, so any validation, such as rejecting negatives, can only happen in
        /// the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(5)]
        public virtual extern double LongitudinalStiffness
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(5)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(5)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        [global::System.Runtime.InteropServices.DispId(6)]
        public virtual extern double RotationalStiffness
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(6)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(6)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        [global::System.Runtime.InteropServices.DispId(7)]
        public virtual extern double LongitudinalDamping
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(7)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(7)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        [global::System.Runtime.InteropServices.DispId(8)]
        public virtual extern double RotationalDamping
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(8)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(8)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// PreloadType is an enum marshalled as its underlying integer. PreloadValue, at DispId 10,
        /// is a separate member, and setting one does nothing to the other on this side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(9)]
        public virtual extern global::Melmedex.Common.Interop.MBDSolverAddIn.MBDSpringPreloadType PreloadType
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(9)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(9)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// This is a plain double with no managed check, whichever PreloadType is set.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(10)]
        public virtual extern double PreloadValue
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(10)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(10)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// The array goes in only, and the declaration gives it three elements, so callers pass a
        /// double[3].
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(11)]
        public virtual extern void SetReferenceLocalPoint([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] dVal);

        /// <summary>
        /// The array is marked In and Out, so the caller allocates it and the native side writes
        /// into it. For example, after var p = new double[3]; GetReferenceLocalPoint(p); the three
        /// values are in p[0], p[1] and p[2].
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(12)]
        public virtual extern void GetReferenceLocalPoint([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.Out] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] dVal);

        /// <summary>
        /// This is the mobile-side counterpart of SetReferenceLocalPoint and also takes three
        /// doubles.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(13)]
        public virtual extern void SetMobileLocalPoint([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] dVal);

        /// <summary>
        /// As with GetReferenceLocalPoint, the caller allocates a double[3] beforehand and reads it
        /// after the call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(14)]
        public virtual extern void GetMobileLocalPoint([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.Out] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] dVal);

        /// <summary>
        /// The origin setters follow the point setters: three doubles, passed in only.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(15)]
        public virtual extern void SetReferenceOrigin([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] dVal);

        /// <summary>
        /// The caller allocates the three-element array and reads the filled values from it
        /// afterwards.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(16)]
        public virtual extern void GetReferenceOrigin([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.Out] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] dVal);

        /// <summary>
        /// The mobile origin is stored apart from the reference origin, and both use three doubles.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(17)]
        public virtual extern void SetMobileOrigin([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] dVal);

        /// <summary>
        /// This fills a caller-allocated double[3], the same pattern as the other getters.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(18)]
        public virtual extern void GetMobileOrigin([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.Out] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] dVal);

        /// <summary>
        /// The matrix methods take nine doubles instead of three. The order of the nine values is
        /// set by the COM object, not by this declaration.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(19)]
        public virtual extern void SetReferenceMatrix([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 9)] double[] dVal);

        /// <summary>
        /// Allocate new double[9] before the call; because of In and Out, the filled values appear
        /// in that same array.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(20)]
        public virtual extern void GetReferenceMatrix([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.Out] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 9)] double[] dVal);

        /// <summary>
        /// This is the mobile counterpart of SetReferenceMatrix and also takes nine doubles, passed
        /// in only.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(21)]
        public virtual extern void SetMobileMatrix([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 9)] double[] dVal);

        /// <summary>
        /// This fills a caller-allocated nine-element array, as GetReferenceMatrix does.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(22)]
        public virtual extern void GetMobileMatrix([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.Out] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 9)] double[] dVal);

        /// <summary>
        /// This enum is marshalled as its integer value under DispId 23.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(23)]
        public virtual extern global::Melmedex.Common.Interop.MBDSolverAddIn.MBDSpringBehavior SpringBehavior
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(23)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(23)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// This is an int exposed as its own read-write property. The displacement and force
        /// methods below take a separate nValues argument, and nothing here ties that argument to
        /// this property.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(24)]
        public virtual extern int NoDisplacementValues
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(24)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(24)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// This returns an IntPtr rather than an array, so no data is marshalled. The caller copies
        /// nValues doubles out of the pointer, for example with Marshal.Copy(dArray, buffer, 0,
        /// nValues) into a double[nValues].
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(25)]
        public virtual extern void GetDisplacementValues([global::System.Runtime.InteropServices.In] int nValues, out global::System.IntPtr dArray);

        /// <summary>
        /// The pointer must address at least nValues contiguous doubles and stay valid for the
        /// whole call. For example, it can come from Marshal.AllocHGlobal(nValues * sizeof(double))
        /// filled with Marshal.Copy.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(26)]
        public virtual extern void SetDisplacementValues([global::System.Runtime.InteropServices.In] int nValues, [global::System.Runtime.InteropServices.In] global::System.IntPtr dArray);

        /// <summary>
        /// This uses the same raw-pointer pattern as GetDisplacementValues, under DispId 27, and
        /// the caller reads nValues doubles from the returned pointer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(27)]
        public virtual extern void GetForceValues([global::System.Runtime.InteropServices.In] int nValues, out global::System.IntPtr dArray);

        /// <summary>
        /// This has the same contract as SetDisplacementValues. Managed code does not detect an
        /// nValues larger than the buffer behind the pointer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(28)]
        public virtual extern void SetForceValues([global::System.Runtime.InteropServices.In] int nValues, [global::System.Runtime.InteropServices.In] global::System.IntPtr dArray);
    }
}
