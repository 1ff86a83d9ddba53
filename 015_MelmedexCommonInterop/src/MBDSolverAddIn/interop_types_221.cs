/*
 * Declares two COM class bindings for the MBD solver add-in, each tied by its Guid to a native
 * object and exposing the members of its interface. Constructing either class makes the runtime
 * create the native object from that Guid. Every member is an extern InternalCall stub, so each
 * call is forwarded through COM with arguments marshalled as the attributes declare. Strings cross
 * as BSTRs, fixed-length arrays as C arrays that the Get methods fill in place, and
 * variable-length data as raw IntPtr buffers whose element count the caller passes in nValues. No
 * state is kept on the managed side; every value lives in the native object.
 */
using System;
using System.Runtime.InteropServices;
using Runtime = System.Runtime;


#pragma warning disable 1591

namespace Melmedex.Common.Interop.MBDSolverAddIn {
    /// <summary>
    /// ComImport with a Guid makes this a CLSID binding: new _MBDJointClass() asks COM to create
    /// that class, and the result can be cast to IMBDJoint. ClassInterfaceType.None means no class
    /// interface is generated, so clients go through IMBDJoint. FCanCreate marks the class as
    /// creatable.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    [Guid("955a35c0-ae4f-4255-861b-f6960bb671d0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _MBDJointClass : IMBDJoint {

        /// <summary>
        /// The getter and setter share DispId 1, so IDispatch clients see Id as one read-write
        /// property. uint maps to a 32-bit unsigned native value.
        /// </summary>
        [DispId(1)]
        public virtual extern uint Id {
            // extern with no body plus InternalCall tells the runtime to supply the
            // implementation, which for a ComImport class routes the call to the native object;
            // every stub in this file works this way.
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            set;
        }

        /// <summary>
        /// An enum marshals as its underlying integer, so a value the native side returns outside
        /// the declared MBDJointType members still arrives, just without a name.
        /// </summary>
        [DispId(2)]
        public virtual extern MBDJointType Type {
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In]
            set;
        }

        [DispId(3)]
        public virtual extern string Name {
            // The returned BSTR is converted to a managed string by the interop layer, which then
            // frees the native BSTR.
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The setter sends the managed string as a newly allocated BSTR; a null string goes
            // across as a null BSTR.
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Same BSTR marshalling as Name; the managed side does not parse or validate the text.
        /// </summary>
        [DispId(4)]
        public virtual extern string Command {
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Body1Id and Body2Id are plain uint values; nothing here checks that they refer to
        /// existing bodies or that they differ.
        /// </summary>
        [DispId(5)]
        public virtual extern uint Body1Id {
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In]
            set;
        }

        [DispId(6)]
        public virtual extern uint Body2Id {
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In]
            set;
        }

        [DispId(7)]
        public virtual extern double Restitution {
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(7)]
            [param: In]
            set;
        }

        /// <summary>
        /// The array is marshalled as a C array of doubles. SizeConst = 12 declares the expected
        /// length, so callers should pass exactly 12 elements. [In] alone marks it as input only.
        /// </summary>
        [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void SetCSys1([In][MarshalAs(UnmanagedType.LPArray, SizeConst = 12)] double[] cSys1);

        /// <summary>
        /// [In][Out] lets the native object fill a caller-allocated 12-element array. Because
        /// double is blittable, the array is pinned and written in place, so the caller must
        /// allocate it before the call instead of receiving a new one.
        /// </summary>
        [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void GetCSys1([In][Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 12)] double[] cSys1);

        [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern void SetCSys2([In][MarshalAs(UnmanagedType.LPArray, SizeConst = 12)] double[] cSys2);

        [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern void GetCSys2([In][Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 12)] double[] cSys2);

        /// <summary>
        /// Six uint entries, as SizeConst = 6 declares; GetDOFMap below fills a caller-allocated
        /// array of the same length in the same way.
        /// </summary>
        [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern void SetDOFMap([In][MarshalAs(UnmanagedType.LPArray, SizeConst = 6)] uint[] dofMap);

        [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern void GetDOFMap([In][Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 6)] uint[] dofMap);

        /// <summary>
        /// HasStop takes 12 int entries, while StopMin and StopMax each take 6 doubles, so these
        /// arrays do not have matching lengths.
        /// </summary>
        [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern void SetHasStop([In][MarshalAs(UnmanagedType.LPArray, SizeConst = 12)] int[] hasStop);

        [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern void GetHasStop([In][Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 12)] int[] hasStop);

        /// <summary>
        /// Minimum and maximum limits are set by separate calls, each taking its own 6-element
        /// double array.
        /// </summary>
        [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(16)]
        public virtual extern void SetStopMin([In][MarshalAs(UnmanagedType.LPArray, SizeConst = 6)] double[] stopMinMax);

        [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(17)]
        public virtual extern void GetStopMin([In][Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 6)] double[] stopMin);

        [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(18)]
        public virtual extern void SetStopMax([In][MarshalAs(UnmanagedType.LPArray, SizeConst = 6)] double[] stopMax);

        [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(19)]
        public virtual extern void GetStopMax([In][Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 6)] double[] stopMax);

        /// <summary>
        /// 36 doubles passed as one flat array. GetBushingStiffness and both damping calls below
        /// declare the same length, so one buffer size serves all four.
        /// </summary>
        [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern void SetBushingStiffness([In][MarshalAs(UnmanagedType.LPArray, SizeConst = 36)] double[] bushingStiffness);

        [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(21)]
        public virtual extern void GetBushingStiffness([In][Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 36)] double[] bushingStiffness);

        [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(22)]
        public virtual extern void SetBushingDamping([In][MarshalAs(UnmanagedType.LPArray, SizeConst = 36)] double[] bushingDamping);

        [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(23)]
        public virtual extern void GetBushingDamping([In][Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 36)] double[] bushingDamping);

        /// <summary>
        /// All five values pass by value as doubles. This Restitution argument is separate from the
        /// Restitution property at DispId 7. HasRadialGap, InnerDiameter, OuterDiameter and Height
        /// below are read-only properties with matching names.
        /// </summary>
        [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(24)]
        public virtual extern void AddRadialGap([In]double InnerDiameter, [In]double OuterDiameter, [In]double Height, [In]double Restitution, [In]double DynamicFrictionCoefficient);

        /// <summary>
        /// Declared int, not bool; no conversion is applied, so the raw native value comes through
        /// as it is.
        /// </summary>
        [DispId(25)]
        public virtual extern int HasRadialGap {
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(25)]
            get;
        }

        [DispId(26)]
        public virtual extern double InnerDiameter {
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(26)]
            get;
        }

        [DispId(27)]
        public virtual extern double OuterDiameter {
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(27)]
            get;
        }

        [DispId(28)]
        public virtual extern double Height {
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(28)]
            get;
        }

        /// <summary>
        /// Takes two int indices, i and j, and returns an int count; the setter below takes the
        /// same index pair plus nValues. Neither index is range-checked on the managed side.
        /// </summary>
        [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(29)]
        public virtual extern int GetNoBushingDisplacementValues([In]int i, [In]int j);

        [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(30)]
        public virtual extern void SetNoBushingDisplacementValues([In]int i, [In]int j, [In]int nValues);

        /// <summary>
        /// dArray comes back as a raw address written by the native side. The runtime does not wrap
        /// or copy it, so reading the data takes Marshal.Copy or unsafe code sized by nValues.
        /// </summary>
        [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(31)]
        public virtual extern void GetBushingDisplacementValues([In]int i, [In]int j, [In]int nValues, out IntPtr dArray);

        /// <summary>
        /// The IntPtr is passed through unchanged, so the buffer it points to must stay valid and
        /// hold what nValues calls for until the call returns. Memory from Marshal.AllocHGlobal or
        /// a pinned array can supply it.
        /// </summary>
        [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(32)]
        public virtual extern void SetBushingDisplacementValues([In]int i, [In]int j, [In]int nValues, [In]IntPtr dArray);

        /// <summary>
        /// Same raw-pointer contract as the displacement pair, addressed by the same i and j
        /// indices.
        /// </summary>
        [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(33)]
        public virtual extern void GetBushingForceValues([In]int i, [In]int j, [In]int nValues, out IntPtr dArray);

        [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(34)]
        public virtual extern void SetBushingForceValues([In]int i, [In]int j, [In]int nValues, [In]IntPtr dArray);

        /// <summary>
        /// A bool on a COM interface marshals as VARIANT_BOOL by default, so true crosses as -1 and
        /// false as 0.
        /// </summary>
        [DispId(35)]
        public virtual extern bool ForceKinematic {
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(35)]
            get;
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(35)]
            [param: In]
            set;
        }

        [DispId(36)]
        public virtual extern double ScrewPitch {
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(36)]
            get;
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(36)]
            [param: In]
            set;
        }

        [DispId(37)]
        public virtual extern double JointDynamicFrictionCoefficient {
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(37)]
            get;
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(37)]
            [param: In]
            set;
        }
    }

    /// <summary>
    /// Binding for IMBDJointCondition with its own CLSID. As with _MBDJointClass, construction
    /// creates the native object and each member forwards to it.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    [Guid("8bbedea0-89c4-4c40-914c-e9cdf836230e")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _MBDJointConditionClass : IMBDJointCondition {

        /// <summary>
        /// DispIds are scoped per interface, so DispId 1 here and DispId 1 on _MBDJointClass name
        /// different members on different objects.
        /// </summary>
        [DispId(1)]
        public virtual extern uint Id {
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            set;
        }

        [DispId(2)]
        public virtual extern string Name {
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// A BSTR string like Name; the expression text is passed through without parsing on the
        /// managed side.
        /// </summary>
        [DispId(3)]
        public virtual extern string FuncExp {
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// uint, the same type as _MBDJointClass.Id; nothing in this class links the two or checks
        /// that the id exists.
        /// </summary>
        [DispId(4)]
        public virtual extern uint JointId {
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In]
            set;
        }

        [DispId(5)]
        public virtual extern uint DOF {
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In]
            set;
        }

        /// <summary>
        /// Enum marshalled as its underlying integer, as with _MBDJointClass.Type.
        /// </summary>
        [DispId(6)]
        public virtual extern MBDJointLoadConditions LoadType {
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In]
            set;
        }

        /// <summary>
        /// StartTime and EndTime are separate doubles with separate setters; nothing here checks
        /// that StartTime is below EndTime.
        /// </summary>
        [DispId(7)]
        public virtual extern double StartTime {
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(7)]
            [param: In]
            set;
        }

        [DispId(8)]
        public virtual extern double EndTime {
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(8)]
            get;
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(8)]
            [param: In]
            set;
        }

        /// <summary>
        /// An int count property. The value-array methods below take their own nValues argument
        /// instead of reading this property, and nothing in this class ties the two together.
        /// </summary>
        [DispId(9)]
        public virtual extern int NoTimeValues {
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(9)]
            get;
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(9)]
            [param: In]
            set;
        }

        /// <summary>
        /// Returns a raw pointer through out IntPtr, as the bushing arrays do. The caller passes
        /// nValues and reads that many elements from the returned address.
        /// </summary>
        [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern void GetIndependentValues([In]int nValues, out IntPtr dArray);

        /// <summary>
        /// Passes the address of a caller-owned buffer unchanged; it must hold nValues elements for
        /// the duration of the call.
        /// </summary>
        [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern void SetIndependentValues([In]int nValues, [In]IntPtr dArray);

        /// <summary>
        /// Same raw-buffer contract as the independent-values pair, with its own nValues.
        /// </summary>
        [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern void GetDependentValues([In]int nValues, out IntPtr dArray);

        [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern void SetDependentValues([In]int nValues, [In]IntPtr dArray);

        [DispId(14)]
        public virtual extern int LoadStep {
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(14)]
            [param: In]
            set;
        }

        /// <summary>
        /// sbyte marshals as a signed 8-bit value. CheckTabData, IsLastPeriod and CheckUseDegrees
        /// all use it, so callers pass and receive small integers, not bool.
        /// </summary>
        [DispId(15)]
        public virtual extern sbyte CheckTabData {
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(15)]
            [param: In]
            set;
        }

        [DispId(16)]
        public virtual extern sbyte IsLastPeriod {
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(16)]
            get;
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(16)]
            [param: In]
            set;
        }

        [DispId(17)]
        public virtual extern sbyte CheckUseDegrees {
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(17)]
            get;
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(17)]
            [param: In]
            set;
        }

        [DispId(18)]
        public virtual extern double Scale {
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(18)]
            get;
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(18)]
            [param: In]
            set;
        }

        /// <summary>
        /// Marshalled as a COM interface pointer. The getter returns a runtime-callable wrapper
        /// around the object the native side holds. The setter passes the managed object's
        /// IMBDLoadFunction interface, and a null reference crosses as a null pointer.
        /// </summary>
        [DispId(19)]
        public virtual extern IMBDLoadFunction LoadFunction {
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(19)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(19)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Enum property marshalled as its underlying integer, like LoadType.
        /// </summary>
        [DispId(20)]
        public virtual extern MBDTableFittingMethod TableFittingMethod {
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(20)]
            get;
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(20)]
            [param: In]
            set;
        }

        /// <summary>
        /// Plain double; no bounds are applied on the managed side.
        /// </summary>
        [DispId(21)]
        public virtual extern double TableFFTCutoff {
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(21)]
            get;
            [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(21)]
            [param: In]
            set;
        }
    }

}

#pragma warning restore 1591
