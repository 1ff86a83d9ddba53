/*
 * Declares the managed side of a dual COM interface for an analysis settings object, so managed
 * code can call a native implementation either early-bound, through vtable slots taken in
 * declaration order, or late-bound, through IDispatch using the DispId numbers. Scalar settings
 * appear as properties. Settings that vary per step, per RPM, per tag or per id appear mostly as
 * get_ methods, some with a set_ partner that shares the getter's DispId and takes the index first
 * and the value last. Values cross the boundary as BSTR strings, VARIANT_BOOL booleans, VARIANTs
 * for Struct-marshalled objects, IDispatch or typed interface pointers for sub-objects, and plain
 * integers, doubles and enums. No member has a managed body: the runtime builds every call stub
 * and turns a failing HRESULT into an exception.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop.DSObjectTypes;
using idlDSLibrary = Melmedex.Common.Interop.idlDSLibrary;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// The GUID must equal the native interface's IID, because the runtime sends it to
    /// QueryInterface when a COM object is cast to this type; a mismatch makes the cast throw
    /// InvalidCastException. InterfaceIsDual places every member in a vtable slot after the
    /// IUnknown and IDispatch slots, in the order declared here. Inserting, removing or reordering
    /// a member therefore shifts each later slot and routes early-bound calls to the wrong native
    /// method, even when every DispId is still correct.
    /// </summary>
    [Guid("f1d47b0a-98cf-49ca-b54c-a676eec7b5f9")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSAnalysisSettings
    {

        /// <summary>
        /// The value comes back as an IDispatch pointer wrapped in a runtime callable wrapper and
        /// typed only as object. The caller needs late binding (dynamic or reflection) or a cast to
        /// some interface the object supports. A null pointer from the native side arrives as null.
        /// </summary>
        [DispId(20)]
        object SolutionSettings { [return: MarshalAs(UnmanagedType.IDispatch)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]get; }

        /// <summary>
        /// Name is a BSTR in both directions. The getter's BSTR is copied into a managed string and
        /// released by the marshaller, and the setter builds a temporary BSTR from the assigned
        /// value for the call. Getter and setter share DispId 1, so IDispatch callers see one
        /// property with propget and propput.
        /// </summary>
        [DispId(1)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]get;[DispId(1)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][param: In][param: MarshalAs(UnmanagedType.BStr)]set; }

        [DispId(2)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)]get; }

        /// <summary>
        /// The property is read-only, with no setter slot in the vtable, so assigning it from
        /// managed code does not compile.
        /// </summary>
        [DispId(3)]
        int Class { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)]get; }

        /// <summary>
        /// Parent arrives as a late-bound object in the same way as SolutionSettings. A null
        /// IDispatch pointer returned natively becomes null here, so callers should check it before
        /// calling through it.
        /// </summary>
        [DispId(4)]
        object Parent { [return: MarshalAs(UnmanagedType.IDispatch)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]get; }

        /// <summary>
        /// Children is read-only and typed as object, so any collection members have to be reached
        /// through late binding or a cast.
        /// </summary>
        [DispId(5)]
        object Children { [return: MarshalAs(UnmanagedType.IDispatch)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]get; }

        /// <summary>
        /// The enum crosses as its underlying integer, and the runtime does not check it against
        /// the declared members. A value outside the enum still comes back, so a switch over it
        /// needs a default branch.
        /// </summary>
        [DispId(7)]
        DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(7)]get; }

        /// <summary>
        /// Parameters has DispId 6 but is declared after State, which has 7. The early-bound slot
        /// follows declaration order and the DispId matters only to IDispatch callers, so the two
        /// numberings do not have to agree.
        /// </summary>
        [DispId(6)]
        object Parameters { [return: MarshalAs(UnmanagedType.IDispatch)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]get; }

        /// <summary>
        /// ParameterSet is a read-only IDispatch result like Parameters. The two share a
        /// getter-only shape but have separate DispIds, 6 and 8.
        /// </summary>
        [DispId(8)]
        object ParameterSet { [return: MarshalAs(UnmanagedType.IDispatch)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]get; }

        /// <summary>
        /// Comments, Figures and Images each pair a getter with an argument-less Add method whose
        /// DispId is one higher (21/22, 23/24, 25/26).
        /// </summary>
        [DispId(21)]
        object Comments { [return: MarshalAs(UnmanagedType.IDispatch)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]get; }

        /// <summary>
        /// The return MarshalAs applies to the native out parameter that the runtime turns into the
        /// return value. A failing HRESULT raises an exception instead of returning null, although
        /// a successful call may still return a null pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(22)]
        object AddComment();

        /// <summary>
        /// The method takes two enums by value, a BSTR, and two flags declared as 32-bit int rather
        /// than bool. The int flags skip VARIANT_BOOL conversion, so the callee receives exactly
        /// the integer passed, for example 1 stays 1 instead of becoming -1. A null string marshals
        /// as a null BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(40)]
        void InitializeObjectForTypes([In] DSSimulationType eSimulationType, [In] DSPhysicsType ePhysicsType, [In][MarshalAs(UnmanagedType.BStr)] string bsSolverTargetName, [In] int bIsRigidDynamic, [In] int bIsMultiphysics);

        /// <summary>
        /// Figures is a getter-only IDispatch result, paired with AddFigure at DispId 24.
        /// </summary>
        [DispId(23)]
        object Figures { [return: MarshalAs(UnmanagedType.IDispatch)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]get; }

        /// <summary>
        /// AddFigure takes no arguments and returns its result as an IDispatch-wrapped object.
        /// Releasing that wrapper is left to the garbage collector or to Marshal.ReleaseComObject.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(24)]
        object AddFigure();

        /// <summary>
        /// Images is a getter-only IDispatch result, paired with AddImage at DispId 26.
        /// </summary>
        [DispId(25)]
        object Images { [return: MarshalAs(UnmanagedType.IDispatch)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]get; }

        /// <summary>
        /// AddImage follows the same pattern as AddComment and AddFigure: no arguments, and an
        /// IDispatch result that turns into an exception if the HRESULT reports failure.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(26)]
        object AddImage();

        /// <summary>
        /// The method returns an IDispatch-wrapped object with no arguments, typed only as object,
        /// so the caller chooses how to bind to it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(42)]
        object GetAnalysisSettingsAddIn();

        /// <summary>
        /// The id crosses as an unsigned 32-bit value with no sign change. For example, 3000000000,
        /// which is above int.MaxValue, arrives natively as that same number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(43)]
        void SetEnvironmentId([In] uint idEnv);

        /// <summary>
        /// The list crosses as a COM interface pointer. An RCW obtained from COM passes its
        /// underlying pointer, a managed object implementing the interface goes out through a
        /// COM-callable wrapper, and null sends a null pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(27)]
        void SetAffectedSteps([In][MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pList);

        /// <summary>
        /// SpinSoftening has DispId 3318, far above the numbers around it. DispIds are not
        /// sequential across this interface, so late-bound callers must use the exact value
        /// declared.
        /// </summary>
        [DispId(3318)]
        DSObjectTypes.DSYesNoPControlled SpinSoftening { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3318)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][param: In][DispId(3318)]set; }

        /// <summary>
        /// NumberOfSteps is a read/write unsigned count. The step-number arguments of the ByStep
        /// accessors are also uint, and this declaration does not fix whether they count from 0 or
        /// 1.
        /// </summary>
        [DispId(44)]
        uint NumberOfSteps { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(44)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(44)][param: In]set; }

        /// <summary>
        /// The minimum and maximum forcing frequencies are set by separate calls. Nothing on the
        /// managed side checks that the minimum is at most the maximum, so any ordering rule is
        /// enforced natively or not at all.
        /// </summary>
        [DispId(200)]
        double HarmonicForcingFrequencyMin { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(200)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(200)][param: In]set; }

        /// <summary>
        /// HarmonicForcingFrequencyMax is the upper half of the pair with DispId 200 and follows it
        /// directly at 201.
        /// </summary>
        [DispId(201)]
        double HarmonicForcingFrequencyMax { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(201)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(201)][param: In]set; }

        /// <summary>
        /// Intervals is a signed int, so a negative number can be sent; how it is handled is
        /// decided by the native implementation.
        /// </summary>
        [DispId(202)]
        int HarmonicForcingFrequencyIntervals { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(202)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(202)][param: In]set; }

        /// <summary>
        /// ClusterDensity is also a signed int and sits next to Intervals at DispId 203.
        /// </summary>
        [DispId(203)]
        int HarmonicForcingFrequencyClusterDensity { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(203)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(203)][param: In]set; }

        /// <summary>
        /// The harmonic method enum crosses as its underlying integer, with no range check on the
        /// managed side.
        /// </summary>
        [DispId(204)]
        DSObjectTypes.DSHarmonicMethod HarmonicSolutionMethod { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(204)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(204)][param: In]set; }

        /// <summary>
        /// In COM interop, bool defaults to VARIANT_BOOL: true travels as -1 and false as 0, and
        /// any nonzero value coming back reads as true.
        /// </summary>
        [DispId(205)]
        bool HarmonicForcingFrequencyClustering { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(205)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(205)][param: In]set; }

        /// <summary>
        /// The modal range type is an enum. The MSUP min/max frequencies at 208/209 follow it, with
        /// NumModesToFind declared between them.
        /// </summary>
        [DispId(207)]
        DSObjectTypes.DSModalFrequencyRangeType HarmonicMSUPModalRangeType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(207)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(207)][param: In]set; }

        /// <summary>
        /// NumModesToFind has DispId 50, outside the 2xx block it is declared in, but its vtable
        /// slot still falls between the 207 and 208 members.
        /// </summary>
        [DispId(50)]
        int NumModesToFind { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(50)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(50)][param: In]set; }

        /// <summary>
        /// HarmonicMSUPModalFrequencyMin and HarmonicMSUPModalFrequencyMax, like the forcing
        /// frequencies, are two independent doubles with no managed check between them.
        /// </summary>
        [DispId(208)]
        double HarmonicMSUPModalFrequencyMin { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(208)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(208)][param: In]set; }

        /// <summary>
        /// HarmonicMSUPModalFrequencyMax is the upper bound set by its own call at DispId 209.
        /// </summary>
        [DispId(209)]
        double HarmonicMSUPModalFrequencyMax { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(209)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(209)][param: In]set; }

        /// <summary>
        /// The storage option is an enum passed by value in both directions.
        /// </summary>
        [DispId(210)]
        DSObjectTypes.DSHarmonicMSUPStorage HarmonicMSUPStorage { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(210)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(210)][param: In]set; }

        /// <summary>
        /// This flag is VARIANT_BOOL-marshalled and sits beside the raw user step data returned at
        /// DispId 214.
        /// </summary>
        [DispId(213)]
        bool HarmonicIncludeUserForcingFrequencySteps { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(213)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(213)][param: In]set; }

        /// <summary>
        /// The getter returns a raw pointer-sized value, not a marshalled array, so the runtime
        /// copies and frees nothing and gives no length. It is 4 bytes wide in a 32-bit process and
        /// 8 in a 64-bit one. Reading or releasing whatever it points to depends on a layout and an
        /// owner that this declaration does not state.
        /// </summary>
        [DispId(214)]
        IntPtr HarmonicUserForcingFrequencySteps { [return: MarshalAs(UnmanagedType.SysInt)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(214)]get; }

        /// <summary>
        /// HasMultipleRpms is a read/write flag. setHasMultipleRpms, declared much later without a
        /// DispId, takes the same bool through its own vtable slot.
        /// </summary>
        [DispId(215)]
        bool HasMultipleRpms { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(215)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(215)][param: In]set; }

        /// <summary>
        /// NumberOfRpms is read/write here, and setNumberOfRpms, declared later, also takes a uint.
        /// </summary>
        [DispId(216)]
        uint NumberOfRpms { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(216)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(216)][param: In]set; }

        /// <summary>
        /// get_RpmByRpm and set_RpmByRpm share DispId 224, so IDispatch callers see one indexed
        /// property, while early-bound callers reach each through its own slot. The index range of
        /// ulRpmNumber is not fixed by this declaration.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(224)]
        double get_RpmByRpm([In] uint ulRpmNumber);

        /// <summary>
        /// The RPM number comes first and the new value last, matching the propput rule that the
        /// assigned value is the final argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(224)]
        void set_RpmByRpm([In] uint ulRpmNumber, [In] double newVal);

        /// <summary>
        /// This getter at DispId 225 has no set_ partner here, so spacing per RPM is read-only
        /// through this interface. RpmFrequencySpacingType at 219 is the read/write form without an
        /// index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(225)]
        DSObjectTypes.DSFrequencySpacingType get_RpmFrequencySpacingTypeByRpm([In] uint ulRpmNumber);

        /// <summary>
        /// get_RpmFrequencyMinByRpm and set_RpmFrequencyMinByRpm share DispId 226, indexed by RPM
        /// number with a double value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(226)]
        double get_RpmFrequencyMinByRpm([In] uint ulRpmNumber);

        /// <summary>
        /// The setter takes the value last, following the pattern of set_RpmByRpm.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(226)]
        void set_RpmFrequencyMinByRpm([In] uint ulRpmNumber, [In] double newVal);

        /// <summary>
        /// The per-RPM maximum uses DispId 227 for both get and set. Unlike the RpmFrequencyMax
        /// property, it does have a set_ here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(227)]
        double get_RpmFrequencyMaxByRpm([In] uint ulRpmNumber);

        /// <summary>
        /// Nothing here compares this maximum against the minimum stored at 226 for the same RPM.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(227)]
        void set_RpmFrequencyMaxByRpm([In] uint ulRpmNumber, [In] double newVal);

        /// <summary>
        /// Per-RPM interval counts are signed ints, indexed at DispId 228.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(228)]
        int get_RpmFrequencyIntervalsByRpm([In] uint ulRpmNumber);

        /// <summary>
        /// The setter for 228 takes the RPM number first, then the int value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(228)]
        void set_RpmFrequencyIntervalsByRpm([In] uint ulRpmNumber, [In] int newVal);

        /// <summary>
        /// Per-RPM cluster density is an int at DispId 229, matching the unindexed
        /// RpmFrequencyClusterDensity at 223.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(229)]
        int get_RpmFrequencyClusterDensityByRpm([In] uint ulRpmNumber);

        /// <summary>
        /// This setter completes the get/set pair at 229. It is the last per-RPM indexed pair in
        /// the interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(229)]
        void set_RpmFrequencyClusterDensityByRpm([In] uint ulRpmNumber, [In] int newVal);

        /// <summary>
        /// SymmetricFormulation is a read/write VARIANT_BOOL at DispId 2002.
        /// </summary>
        [DispId(2002)]
        bool SymmetricFormulation { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2002)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2002)][param: In]set; }

        /// <summary>
        /// RangeSearch is a flag that sits just before the MinFrequency/MaxFrequency pair at 52/53.
        /// </summary>
        [DispId(51)]
        bool RangeSearch { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(51)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(51)][param: In]set; }

        /// <summary>
        /// MinFrequency and MaxFrequency are independent doubles with no managed ordering check.
        /// </summary>
        [DispId(52)]
        double MinFrequency { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(52)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(52)][param: In]set; }

        /// <summary>
        /// MaxFrequency pairs with MinFrequency and is set by its own call.
        /// </summary>
        [DispId(53)]
        double MaxFrequency { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(53)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(53)][param: In]set; }

        /// <summary>
        /// DampedSolve is a read/write flag at DispId 60, followed by StoreComplexSolution at 61.
        /// </summary>
        [DispId(60)]
        bool DampedSolve { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(60)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(60)][param: In]set; }

        /// <summary>
        /// StoreComplexSolution is a VARIANT_BOOL flag at DispId 61.
        /// </summary>
        [DispId(61)]
        bool StoreComplexSolution { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(61)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(61)][param: In]set; }

        /// <summary>
        /// NumResultSets is an unsigned count. get_ResultSet indexes with a signed int, so
        /// converting between the two needs a cast, which can overflow above int.MaxValue.
        /// </summary>
        [DispId(74)]
        uint NumResultSets { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(74)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(74)][param: In]set; }

        /// <summary>
        /// MarshalAs(Struct) on object means VARIANT, which the runtime converts to a matching
        /// managed value: VT_R8 becomes a boxed double, VT_BSTR a string, VT_DISPATCH an RCW and
        /// VT_EMPTY null. The result should be type-checked before it is cast.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(75)]
        object get_ResultSet([In] int index);

        /// <summary>
        /// The boxed argument becomes a VARIANT whose type follows its managed type. Passing 2.5
        /// sends VT_R8, while passing the int 2 sends VT_I4, so callers should box the type the
        /// native side expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(75)]
        void set_ResultSet([In] int index, [In][MarshalAs(UnmanagedType.Struct)] object newVal);

        /// <summary>
        /// ResultSets is read-only and typed as the aliased list wrapper interface, so early-bound
        /// calls on the result need no cast.
        /// </summary>
        [DispId(76)]
        idlDSLibrary.IDSListWrapper ResultSets { [return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(76)]get; }

        /// <summary>
        /// The criteria enum crosses as an integer.
        /// </summary>
        [DispId(77)]
        DSObjectTypes.DSResultSetsType ResultSetsCriteria { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(77)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(77)][param: In]set; }

        /// <summary>
        /// AddResultSet adds one double per call. The readers next to it are NumResultSets,
        /// get_ResultSet and ResultSets.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(116)]
        void AddResultSet([In] double resultSetValToAdd);

        /// <summary>
        /// SolverType is an enum property at DispId 230. The 23x block that follows holds the
        /// weak-spring and large-deformation settings.
        /// </summary>
        [DispId(230)]
        DSObjectTypes.DSSolverType SolverType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(230)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(230)][param: In]set; }

        /// <summary>
        /// UseWeakSprings, UseWeakSpringsStiffness, UseWeakSpringsFactor and UseWeakSpringsValue
        /// are four separate properties. The managed side keeps no link between them, so changing
        /// one does not reset the others here.
        /// </summary>
        [DispId(231)]
        DSObjectTypes.DSWeakSpringsType UseWeakSprings { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(231)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(231)][param: In]set; }

        [DispId(232)]
        DSObjectTypes.DSSpringsStiffnessType UseWeakSpringsStiffness { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(232)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(232)][param: In]set; }

        /// <summary>
        /// UseWeakSpringsFactor and UseWeakSpringsValue are plain doubles. Their unit, if any, can
        /// be read through get_UnitTypeByDispid and get_UnitStringByDispid, which take an int named
        /// dispid.
        /// </summary>
        [DispId(233)]
        double UseWeakSpringsFactor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(233)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(233)][param: In]set; }

        [DispId(234)]
        double UseWeakSpringsValue { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(234)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(234)][param: In]set; }

        /// <summary>
        /// UseLargeDeformation is a VARIANT_BOOL flag at DispId 235.
        /// </summary>
        [DispId(235)]
        bool UseLargeDeformation { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(235)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(235)][param: In]set; }

        /// <summary>
        /// UseInertialRelief is a VARIANT_BOOL flag at DispId 236.
        /// </summary>
        [DispId(236)]
        bool UseInertialRelief { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(236)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(236)][param: In]set; }

        /// <summary>
        /// The time integration and stabilization types at 237/238 are enums, and the alpha and
        /// beta doubles follow at 240/241, skipping 239.
        /// </summary>
        [DispId(237)]
        DSObjectTypes.DSMBDTimeIntegrationType MBDTimeIntegrationType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(237)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(237)][param: In]set; }

        [DispId(238)]
        DSObjectTypes.DSMBDStabilizationType UseStabilization { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(238)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(238)][param: In]set; }

        /// <summary>
        /// MBDStabilAlpha and MBDStabilBeta are independent doubles with no managed range check.
        /// </summary>
        [DispId(240)]
        double MBDStabilAlpha { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(240)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(240)][param: In]set; }

        [DispId(241)]
        double MBDStabilBeta { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(241)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(241)][param: In]set; }

        /// <summary>
        /// IncludeResidualVector is a read/write flag at DispId 242.
        /// </summary>
        [DispId(242)]
        bool IncludeResidualVector { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(242)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(242)][param: In]set; }

        /// <summary>
        /// The enum type is named without the DSObjectTypes prefix and is resolved through the
        /// using directive for that namespace.
        /// </summary>
        [DispId(243)]
        DSSolverCtrlsIncludeNegativeLoadMultiplier IncludeNegativeLoadMultiplier { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(243)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(243)][param: In]set; }

        /// <summary>
        /// CurrentStepNumber is a read/write uint. The properties without an index around it
        /// (EndTime, TimeStep, InitialSteps and so on) take no step number, whereas the ByStep
        /// accessors further down take one explicitly.
        /// </summary>
        [DispId(250)]
        uint CurrentStepNumber { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(250)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(250)][param: In]set; }

        /// <summary>
        /// EndTime is a double with no index argument. Per-step end times go through GetStepEndTime
        /// and SetStepEndTime instead.
        /// </summary>
        [DispId(251)]
        double EndTime { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(251)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(251)][param: In]set; }

        /// <summary>
        /// The auto time stepping enum has the same type as the one returned by
        /// get_UseAutoTimeSteppingByStep at DispId 1000.
        /// </summary>
        [DispId(252)]
        DSObjectTypes.DSAutoTimeSteppingType UseAutoTimeStepping { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(252)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(252)][param: In]set; }

        /// <summary>
        /// TimeStepDefineby keeps the spelling of its name. Early-bound calls go by slot, but late
        /// binding by name through IDispatch has to use the native spelling.
        /// </summary>
        [DispId(253)]
        DSObjectTypes.DSTimeStepDefineByType TimeStepDefineby { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(253)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(253)][param: In]set; }

        /// <summary>
        /// CarryOverTimeStep has DispId 261 but is declared before 254 to 260, so its vtable slot
        /// comes earlier than its number suggests.
        /// </summary>
        [DispId(261)]
        bool CarryOverTimeStep { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(261)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(261)][param: In]set; }

        /// <summary>
        /// InitialSteps, MinimumSteps and MaximumSteps are three unsigned counts set by independent
        /// calls, with no managed check that minimum ≤ initial ≤ maximum.
        /// </summary>
        [DispId(254)]
        uint InitialSteps { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(254)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(254)][param: In]set; }

        [DispId(255)]
        uint MinimumSteps { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(255)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(255)][param: In]set; }

        /// <summary>
        /// MaximumSteps is the upper count of the three.
        /// </summary>
        [DispId(256)]
        uint MaximumSteps { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(256)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(256)][param: In]set; }

        /// <summary>
        /// NumberOfSubSteps is an unsigned count at DispId 257. Its per-step reader,
        /// get_NumberOfSubStepsByStep at 1006, has no setter.
        /// </summary>
        [DispId(257)]
        uint NumberOfSubSteps { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(257)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(257)][param: In]set; }

        /// <summary>
        /// InitialTimeStep, MinimumTimeStep and MaximumTimeStep are independent doubles, the time
        /// counterparts of the step counts above.
        /// </summary>
        [DispId(258)]
        double InitialTimeStep { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(258)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(258)][param: In]set; }

        [DispId(259)]
        double MinimumTimeStep { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(259)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(259)][param: In]set; }

        /// <summary>
        /// MaximumTimeStep is set on its own. Nothing here orders it against MinimumTimeStep.
        /// </summary>
        [DispId(260)]
        double MaximumTimeStep { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(260)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(260)][param: In]set; }

        /// <summary>
        /// TimeStep has DispId 262, after CarryOverTimeStep's 261, yet it is declared after the 254
        /// to 260 block.
        /// </summary>
        [DispId(262)]
        double TimeStep { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(262)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(262)][param: In]set; }

        /// <summary>
        /// AddStep names the new step by its end time as a double, not by an index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(280)]
        void AddStep([In] double dEndTime);

        /// <summary>
        /// Steps are identified here by a double time. If the native side matches it exactly, a
        /// recomputed value such as 0.1 + 0.2 (0.30000000000000004) would not equal 0.3, so a time
        /// read back through GetStepEndTime is the safer argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(281)]
        void RemoveStep([In] double dTime);

        /// <summary>
        /// GetStepEndTime goes from step number to time, the reverse of GetStepNumberForTime at
        /// 286.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(282)]
        double GetStepEndTime([In] uint ulStepNumber);

        /// <summary>
        /// SetStepEndTime takes the step number first and the time second, by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(283)]
        void SetStepEndTime([In] uint ulStepNumber, [In] double dEndTime);

        /// <summary>
        /// The result is unsigned, so no negative "not found" code can come back. A failure can
        /// only surface as an exception from the HRESULT or as a value the native side picks.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(286)]
        uint GetStepNumberForTime([In] double dTime);

        /// <summary>
        /// The method reads a setting for one step by a name string and returns it as a VARIANT, so
        /// the managed result type depends on the property. Check it with "is" before casting. A
        /// null propName sends a null BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3242)]
        object GetPropertyPerStep([In] uint ulStepNumber, [In][MarshalAs(UnmanagedType.BStr)] string propName);

        /// <summary>
        /// get_CreepByStep and set_CreepByStep share DispId 371, forming an indexed enum property
        /// over step numbers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(371)]
        DSObjectTypes.DSCreep get_CreepByStep([In] uint ulStepNumber);

        /// <summary>
        /// The step number comes first and the enum value last.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(371)]
        void set_CreepByStep([In] uint ulStepNumber, [In] DSObjectTypes.DSCreep newVal);

        /// <summary>
        /// get_CreepLimitRatioByStep and set_CreepLimitRatioByStep share DispId 373. The setter
        /// names its value dVal rather than newVal, which changes nothing in marshalling.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(373)]
        double get_CreepLimitRatioByStep([In] uint ulStepNumber);

        /// <summary>
        /// The step number comes first and the double last, with no managed range check on the
        /// ratio.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(373)]
        void set_CreepLimitRatioByStep([In] uint ulStepNumber, [In] double dVal);

        /// <summary>
        /// Only the tolerance type enum has an unindexed property here. The per-step values for
        /// heat are read through get_ConvergenceHeatTolerance*ByStep at 1032 to 1035, which have no
        /// set_ partners.
        /// </summary>
        [DispId(316)]
        DSObjectTypes.DSConvergenceToleranceType ConvergenceHeatTolerance { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(316)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(316)][param: In]set; }

        /// <summary>
        /// Temperature follows the same shape as heat: an unindexed enum here, and per-step getters
        /// at 1036 to 1039 without setters.
        /// </summary>
        [DispId(320)]
        DSObjectTypes.DSConvergenceToleranceType ConvergenceTemperatureTolerance { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(320)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(320)][param: In]set; }

        /// <summary>
        /// RelativeAssemblyTolerance and RelativeAssemblyToleranceValue, at 333/334, pair an enum
        /// with a double set by a separate call.
        /// </summary>
        [DispId(333)]
        DSObjectTypes.DSConvergenceToleranceType RelativeAssemblyTolerance { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(333)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(333)][param: In]set; }

        /// <summary>
        /// RelativeAssemblyToleranceValue is read and written independently of the enum at 333.
        /// </summary>
        [DispId(334)]
        double RelativeAssemblyToleranceValue { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(334)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(334)][param: In]set; }

        /// <summary>
        /// EnergyAccuracyTolerance and EnergyAccuracyToleranceValue, at 335/336, have the same
        /// enum-plus-double shape as the relative assembly pair.
        /// </summary>
        [DispId(335)]
        DSObjectTypes.DSConvergenceToleranceType EnergyAccuracyTolerance { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(335)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(335)][param: In]set; }

        /// <summary>
        /// EnergyAccuracyToleranceValue is a plain double. Its per-step reader is
        /// get_EnergyAccuracyToleranceValueByStep at 1055.
        /// </summary>
        [DispId(336)]
        double EnergyAccuracyToleranceValue { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(336)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(336)][param: In]set; }

        /// <summary>
        /// LineSearch is an enum. Its per-step form has both a getter (1040) and a setter (1040,
        /// declared much further down).
        /// </summary>
        [DispId(332)]
        DSObjectTypes.DSLineSearchType LineSearch { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(332)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(332)][param: In]set; }

        /// <summary>
        /// NonLinearFormulation and ReformulationTolerance sit at 70/71, in the low DispId range,
        /// despite being declared among the 3xx members.
        /// </summary>
        [DispId(70)]
        DSObjectTypes.DSNonlinearFormulationType NonLinearFormulation { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(70)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(70)][param: In]set; }

        /// <summary>
        /// ReformulationTolerance is a double with no managed range check.
        /// </summary>
        [DispId(71)]
        double ReformulationTolerance { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(71)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(71)][param: In]set; }

        /// <summary>
        /// The Calculate* flags are VARIANT_BOOL properties. Per-step readers exist for stress
        /// (1056), strain (1057), contact (359) and thermal flux (1059).
        /// </summary>
        [DispId(350)]
        bool CalculateStress { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(350)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(350)][param: In]set; }

        /// <summary>
        /// CalculateStrain is a VARIANT_BOOL flag at DispId 351.
        /// </summary>
        [DispId(351)]
        bool CalculateStrain { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(351)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(351)][param: In]set; }

        /// <summary>
        /// CalculateContact is at DispId 352. Its per-step getter is at 359, outside the 10xx range
        /// of the other per-step output flags.
        /// </summary>
        [DispId(352)]
        bool CalculateContact { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(352)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(352)][param: In]set; }

        /// <summary>
        /// CalculateThermalFlux is at DispId 354, skipping 353.
        /// </summary>
        [DispId(354)]
        bool CalculateThermalFlux { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(354)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(354)][param: In]set; }

        /// <summary>
        /// The time-points option is an enum. get_ and set_CalculateResultsAtTimePointsByStep at
        /// 1062 give the per-step form.
        /// </summary>
        [DispId(356)]
        DSObjectTypes.DSTimePointsOptions CalculateResultsAtTimePoints { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(356)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(356)][param: In]set; }

        /// <summary>
        /// NumberOfEqaullySpacedResults is an unsigned count, with per-step get and set at DispId
        /// 1063 spelled the same way.
        /// </summary>
        [DispId(357)]
        uint NumberOfEqaullySpacedResults { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(357)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(357)][param: In]set; }

        /// <summary>
        /// ConstantDampingValue is a double at DispId 30. setDefaultDampingValue at 38 is declared
        /// far below.
        /// </summary>
        [DispId(30)]
        double ConstantDampingValue { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(30)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(30)][param: In]set; }

        /// <summary>
        /// ConstantStructuralDampingCoefficient is a double with a high DispId, 3405, declared
        /// inside the low-numbered damping block.
        /// </summary>
        [DispId(3405)]
        double ConstantStructuralDampingCoefficient { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3405)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3405)][param: In]set; }

        /// <summary>
        /// BetaDampingDefineBy is an enum, followed by three beta doubles at 32 to 34. The managed
        /// side does not tie the doubles to the chosen enum value.
        /// </summary>
        [DispId(31)]
        DSObjectTypes.DSBetaDampingType BetaDampingDefineBy { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(31)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(31)][param: In]set; }

        /// <summary>
        /// BetaDampingFrequency is a double at DispId 32.
        /// </summary>
        [DispId(32)]
        double BetaDampingFrequency { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(32)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(32)][param: In]set; }

        /// <summary>
        /// BetaDampingMeasure is a double at DispId 33.
        /// </summary>
        [DispId(33)]
        double BetaDampingMeasure { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(33)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(33)][param: In]set; }

        /// <summary>
        /// BetaDampingBeta is a double at DispId 34.
        /// </summary>
        [DispId(34)]
        double BetaDampingBeta { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(34)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(34)][param: In]set; }

        /// <summary>
        /// AlphaDampingAlpha has DispId 36, skipping 35.
        /// </summary>
        [DispId(36)]
        double AlphaDampingAlpha { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(36)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(36)][param: In]set; }

        /// <summary>
        /// SolverFilesDirectory is a read/write BSTR path. ScratchSolverFilesDirectory (470) can
        /// also be written, while GUISolverFilesDirectory (2000) is read-only.
        /// </summary>
        [DispId(400)]
        string SolverFilesDirectory { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(400)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(400)][param: In][param: MarshalAs(UnmanagedType.BStr)]set; }

        /// <summary>
        /// FutureIntent is an enum passed by value.
        /// </summary>
        [DispId(401)]
        DSObjectTypes.DSFutureIntentType FutureIntent { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(401)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(401)][param: In]set; }

        [DispId(402)]
        bool SaveANSYSDB { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(402)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(402)][param: In]set; }

        [DispId(403)]
        bool CleanupOptionalMELMEDEXFiles { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(403)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(403)][param: In]set; }

        /// <summary>
        /// SolverUnits is a signed int and not an enum, so the valid values are not visible in this
        /// declaration. SolverUnitsControl and SelectedSolverUnitSystem at 404/405 are declared
        /// much later.
        /// </summary>
        [DispId(431)]
        int SolverUnits { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(431)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(431)][param: In]set; }

        /// <summary>
        /// ResultFileName is a read/write BSTR. A null assigned value goes out as a null BSTR.
        /// </summary>
        [DispId(433)]
        string ResultFileName { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(433)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(433)][param: In][param: MarshalAs(UnmanagedType.BStr)]set; }

        /// <summary>
        /// NonLinear is a read-only uint with no setter slot.
        /// </summary>
        [DispId(432)]
        uint NonLinear { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(432)]get; }

        /// <summary>
        /// GetAnalysisEndTime is a method with no arguments returning a double. It has DispId 284,
        /// inside the step method range of 280 to 286.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(284)]
        double GetAnalysisEndTime();

        /// <summary>
        /// SolveHandler is a read/write BSTR at DispId 440.
        /// </summary>
        [DispId(440)]
        string SolveHandler { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(440)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(440)][param: In][param: MarshalAs(UnmanagedType.BStr)]set; }

        /// <summary>
        /// get_FilterForId and set_FilterForId share DispId 450, indexed by a uint id with a uint
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(450)]
        uint get_FilterForId([In] uint lDSId);

        /// <summary>
        /// The setter takes the id first and the filter value last.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(450)]
        void set_FilterForId([In] uint lDSId, [In] uint lFilter);

        /// <summary>
        /// get_Label takes two uint indices, an id and then a component number, and returns a BSTR.
        /// There is no set_ partner.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(451)]
        string get_Label([In] uint lDSId, [In] uint lComponent);

        /// <summary>
        /// get_LegendPrefix has the same two-index shape as get_Label, at the next DispId, 452.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(452)]
        string get_LegendPrefix([In] uint lDSId, [In] uint lComponent);

        /// <summary>
        /// The collection comes back through UnmanagedType.Interface as a typed wrapper from
        /// another interop namespace, so early-bound calls on it need no cast.
        /// </summary>
        [DispId(453)]
        AnsCoreObjects.IAnsUINTColl IdListForChart { [return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(453)]get; }

        /// <summary>
        /// get_NumChartComponentsForId returns an unsigned count for one id. That count is the kind
        /// of value that bounds the lComponent argument of get_Label and get_LegendPrefix.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(454)]
        uint get_NumChartComponentsForId([In] uint lDSId);

        /// <summary>
        /// DispId 1000 is shared with set_UseAutoTimeSteppingByStep, declared many members below.
        /// The DispId joins them into one dispatch member, while each keeps its own vtable slot
        /// where it is declared.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1000)]
        DSObjectTypes.DSAutoTimeSteppingType get_UseAutoTimeSteppingByStep([In] uint ulStepNumber);

        /// <summary>
        /// DispId 1001 pairs with set_TimeStepDefinebyByStep, declared further down.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1001)]
        DSObjectTypes.DSTimeStepDefineByType get_TimeStepDefinebyByStep([In] uint ulStepNumber);

        /// <summary>
        /// DispId 1002 pairs with set_CarryOverTimeStepByStep. The bool is VARIANT_BOOL in both.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1002)]
        bool get_CarryOverTimeStepByStep([In] uint ulStepNumber);

        /// <summary>
        /// DispIds 1003 to 1005 each have a matching set_ below, taking uint counts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1003)]
        uint get_InitialStepsByStep([In] uint ulStepNumber);

        /// <summary>
        /// DispId 1004 is the per-step minimum step count, with a setter at the same DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1004)]
        uint get_MinimumStepsByStep([In] uint ulStepNumber);

        /// <summary>
        /// DispId 1005 is the per-step maximum step count, with a setter at the same DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1005)]
        uint get_MaximumStepsByStep([In] uint ulStepNumber);

        /// <summary>
        /// DispId 1006 has no set_ here, unlike 1003 to 1005 and 1007 to 1009, so per-step sub-step
        /// counts are read-only through this interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1006)]
        uint get_NumberOfSubStepsByStep([In] uint ulStepNumber);

        /// <summary>
        /// DispIds 1007 to 1009 have double setters further down.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1007)]
        double get_InitialTimeStepByStep([In] uint ulStepNumber);

        /// <summary>
        /// DispId 1008 is the per-step minimum time step, and its setter shares the number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1008)]
        double get_MinimumTimeStepByStep([In] uint ulStepNumber);

        /// <summary>
        /// DispId 1009 is the per-step maximum time step, and its setter shares the number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1009)]
        double get_MaximumTimeStepByStep([In] uint ulStepNumber);

        /// <summary>
        /// DispId 1010 has no setter in this interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1010)]
        double get_TimeStepByStep([In] uint ulStepNumber);

        /// <summary>
        /// get_UseTimeIntegrationByStep at 1011 is getter-only.
        /// get_UseTimeIntegrationByPhysicsByStep at 3519 adds a physics type argument before the
        /// step.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1011)]
        bool get_UseTimeIntegrationByStep([In] uint ulStepNumber);

        /// <summary>
        /// Each convergence family has four per-step readers: the tolerance enum, Value2, Value and
        /// MinRef. For force they are 1012, 1013, 1014 and 1016, with 1015 unused. Value2 is
        /// declared before Value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1012)]
        DSObjectTypes.DSConvergenceToleranceType get_ConvergenceForceToleranceByStep([In] uint ulStepNumber);

        /// <summary>
        /// Value2 uses the DispId one above the enum, while Value takes the next.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1013)]
        double get_ConvergenceForceToleranceValue2ByStep([In] uint ulStepNumber);

        /// <summary>
        /// Like the other convergence readers, this takes a uint step and returns the stored double
        /// directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1014)]
        double get_ConvergenceForceToleranceValueByStep([In] uint ulStepNumber);

        /// <summary>
        /// MinRef for force is at 1016, and the family has set_ partners for all four readers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1016)]
        double get_ConvergenceForceToleranceMinRefByStep([In] uint ulStepNumber);

        /// <summary>
        /// Moment readers use 1017, 1018, 1019 and 1021, with 1020 unused, in the same order as
        /// force.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1017)]
        DSObjectTypes.DSConvergenceToleranceType get_ConvergenceMomentToleranceByStep([In] uint ulStepNumber);

        /// <summary>
        /// Moment Value2 is at DispId 1018.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1018)]
        double get_ConvergenceMomentToleranceValue2ByStep([In] uint ulStepNumber);

        /// <summary>
        /// Moment Value is at DispId 1019.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1019)]
        double get_ConvergenceMomentToleranceValueByStep([In] uint ulStepNumber);

        /// <summary>
        /// Moment MinRef is at DispId 1021.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1021)]
        double get_ConvergenceMomentToleranceMinRefByStep([In] uint ulStepNumber);

        /// <summary>
        /// Displacement readers use 1022, 1023, 1025 and 1027, leaving gaps at 1024 and 1026.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1022)]
        DSObjectTypes.DSConvergenceToleranceType get_ConvergenceDisplacementToleranceByStep([In] uint ulStepNumber);

        /// <summary>
        /// Displacement Value2 is at DispId 1023.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1023)]
        double get_ConvergenceDisplacementToleranceValue2ByStep([In] uint ulStepNumber);

        /// <summary>
        /// Displacement Value is at DispId 1025.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1025)]
        double get_ConvergenceDisplacementToleranceValueByStep([In] uint ulStepNumber);

        /// <summary>
        /// Displacement MinRef is at DispId 1027.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1027)]
        double get_ConvergenceDisplacementToleranceMinRefByStep([In] uint ulStepNumber);

        /// <summary>
        /// Rotation readers run without gaps from 1028 to 1031, and each has a set_ partner below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1028)]
        DSObjectTypes.DSConvergenceToleranceType get_ConvergenceRotationToleranceByStep([In] uint ulStepNumber);

        /// <summary>
        /// Rotation Value2 is at DispId 1029.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1029)]
        double get_ConvergenceRotationToleranceValue2ByStep([In] uint ulStepNumber);

        /// <summary>
        /// Rotation Value is at DispId 1030.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1030)]
        double get_ConvergenceRotationToleranceValueByStep([In] uint ulStepNumber);

        /// <summary>
        /// Rotation MinRef is at DispId 1031.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1031)]
        double get_ConvergenceRotationToleranceMinRefByStep([In] uint ulStepNumber);

        /// <summary>
        /// The heat readers at 1032 to 1035 have no set_ partners in this interface, unlike force
        /// through rotation.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1032)]
        DSObjectTypes.DSConvergenceToleranceType get_ConvergenceHeatToleranceByStep([In] uint ulStepNumber);

        /// <summary>
        /// Heat Value2 is at DispId 1033 and is read-only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1033)]
        double get_ConvergenceHeatToleranceValue2ByStep([In] uint ulStepNumber);

        /// <summary>
        /// Heat Value is at DispId 1034 and is read-only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1034)]
        double get_ConvergenceHeatToleranceValueByStep([In] uint ulStepNumber);

        /// <summary>
        /// Heat MinRef is at DispId 1035 and is read-only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1035)]
        double get_ConvergenceHeatToleranceMinRefByStep([In] uint ulStepNumber);

        /// <summary>
        /// The temperature readers at 1036 to 1039 are also getter-only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1036)]
        DSObjectTypes.DSConvergenceToleranceType get_ConvergenceTemperatureToleranceByStep([In] uint ulStepNumber);

        /// <summary>
        /// Temperature Value2 is at DispId 1037.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1037)]
        double get_ConvergenceTemperatureToleranceValue2ByStep([In] uint ulStepNumber);

        /// <summary>
        /// Temperature Value is at DispId 1038.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1038)]
        double get_ConvergenceTemperatureToleranceValueByStep([In] uint ulStepNumber);

        /// <summary>
        /// Temperature MinRef is at DispId 1039.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1039)]
        double get_ConvergenceTemperatureToleranceMinRefByStep([In] uint ulStepNumber);

        /// <summary>
        /// The relative assembly and energy accuracy families have only an enum and a single value
        /// per step (1052 to 1055), not the four-part shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1052)]
        DSObjectTypes.DSConvergenceToleranceType get_RelativeAssemblyToleranceByStep([In] uint ulStepNumber);

        /// <summary>
        /// Relative assembly value per step is at DispId 1053.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1053)]
        double get_RelativeAssemblyToleranceValueByStep([In] uint ulStepNumber);

        /// <summary>
        /// Energy accuracy type per step is at DispId 1054.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1054)]
        DSObjectTypes.DSConvergenceToleranceType get_EnergyAccuracyToleranceByStep([In] uint ulStepNumber);

        /// <summary>
        /// Energy accuracy value per step is at DispId 1055.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1055)]
        double get_EnergyAccuracyToleranceValueByStep([In] uint ulStepNumber);

        /// <summary>
        /// The per-step output flags are VARIANT_BOOL results with no setters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1056)]
        bool get_CalculateStressByStep([In] uint ulStepNumber);

        /// <summary>
        /// Strain per step is at DispId 1057.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1057)]
        bool get_CalculateStrainByStep([In] uint ulStepNumber);

        /// <summary>
        /// Thermal flux per step is at DispId 1059, skipping 1058.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1059)]
        bool get_CalculateThermalFluxByStep([In] uint ulStepNumber);

        /// <summary>
        /// get_CalculateResultsAtTimePointsByStep and its setter share DispId 1062.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1062)]
        DSObjectTypes.DSTimePointsOptions get_CalculateResultsAtTimePointsByStep([In] uint ulStepNumber);

        /// <summary>
        /// The per-step equally spaced result count at DispId 1063 has a setter below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1063)]
        uint get_NumberOfEqaullySpacedResultsByStep([In] uint ulStepNumber);

        /// <summary>
        /// DispId 1040 sits outside the numeric order of the block above it, and its set_ partner
        /// is declared among the setters below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1040)]
        DSObjectTypes.DSLineSearchType get_LineSearchByStep([In] uint ulStepNumber);

        /// <summary>
        /// This begins the per-step setters. Each takes the step first and the value last, and
        /// reuses its getter's DispId so IDispatch sees one indexed property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1000)]
        void set_UseAutoTimeSteppingByStep([In] uint ulStepNumber, [In] DSObjectTypes.DSAutoTimeSteppingType newVal);

        /// <summary>
        /// The setter for DispId 1001 takes the time-step define-by enum.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1001)]
        void set_TimeStepDefinebyByStep([In] uint ulStepNumber, [In] DSObjectTypes.DSTimeStepDefineByType newVal);

        /// <summary>
        /// The bool is VARIANT_BOOL-marshalled, so true goes out as -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1002)]
        void set_CarryOverTimeStepByStep([In] uint ulStepNumber, [In] bool newVal);

        /// <summary>
        /// The uint step counts go out with no managed check on their order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1003)]
        void set_InitialStepsByStep([In] uint ulStepNumber, [In] uint newVal);

        /// <summary>
        /// This is the setter for the minimum step count at DispId 1004.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1004)]
        void set_MinimumStepsByStep([In] uint ulStepNumber, [In] uint newVal);

        /// <summary>
        /// This is the setter for the maximum step count at DispId 1005. There is no setter for
        /// 1006.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1005)]
        void set_MaximumStepsByStep([In] uint ulStepNumber, [In] uint newVal);

        /// <summary>
        /// This is the setter for the initial time step double at DispId 1007.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1007)]
        void set_InitialTimeStepByStep([In] uint ulStepNumber, [In] double newVal);

        /// <summary>
        /// This is the setter for the minimum time step at DispId 1008.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1008)]
        void set_MinimumTimeStepByStep([In] uint ulStepNumber, [In] double newVal);

        /// <summary>
        /// This is the setter for the maximum time step at DispId 1009.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1009)]
        void set_MaximumTimeStepByStep([In] uint ulStepNumber, [In] double newVal);

        /// <summary>
        /// The force convergence setters match the four force getters, one for one, by DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1012)]
        void set_ConvergenceForceToleranceByStep([In] uint ulStepNumber, [In] DSObjectTypes.DSConvergenceToleranceType newVal);

        /// <summary>
        /// This is the setter for force Value2 at DispId 1013.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1013)]
        void set_ConvergenceForceToleranceValue2ByStep([In] uint ulStepNumber, [In] double newVal);

        /// <summary>
        /// This is the setter for force Value at DispId 1014.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1014)]
        void set_ConvergenceForceToleranceValueByStep([In] uint ulStepNumber, [In] double newVal);

        /// <summary>
        /// This is the setter for force MinRef at DispId 1016.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1016)]
        void set_ConvergenceForceToleranceMinRefByStep([In] uint ulStepNumber, [In] double newVal);

        /// <summary>
        /// The moment convergence setters mirror getters 1017 to 1021.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1017)]
        void set_ConvergenceMomentToleranceByStep([In] uint ulStepNumber, [In] DSObjectTypes.DSConvergenceToleranceType newVal);

        /// <summary>
        /// This is the setter for moment Value2.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1018)]
        void set_ConvergenceMomentToleranceValue2ByStep([In] uint ulStepNumber, [In] double newVal);

        /// <summary>
        /// This is the setter for moment Value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1019)]
        void set_ConvergenceMomentToleranceValueByStep([In] uint ulStepNumber, [In] double newVal);

        /// <summary>
        /// This is the setter for moment MinRef.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1021)]
        void set_ConvergenceMomentToleranceMinRefByStep([In] uint ulStepNumber, [In] double newVal);

        /// <summary>
        /// The displacement setters reuse the gapped DispIds 1022, 1023, 1025 and 1027.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1022)]
        void set_ConvergenceDisplacementToleranceByStep([In] uint ulStepNumber, [In] DSObjectTypes.DSConvergenceToleranceType newVal);

        /// <summary>
        /// This is the setter for displacement Value2.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1023)]
        void set_ConvergenceDisplacementToleranceValue2ByStep([In] uint ulStepNumber, [In] double newVal);

        /// <summary>
        /// This is the setter for displacement Value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1025)]
        void set_ConvergenceDisplacementToleranceValueByStep([In] uint ulStepNumber, [In] double newVal);

        /// <summary>
        /// This is the setter for displacement MinRef.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1027)]
        void set_ConvergenceDisplacementToleranceMinRefByStep([In] uint ulStepNumber, [In] double newVal);

        /// <summary>
        /// The rotation setters mirror getters 1028 to 1031.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1028)]
        void set_ConvergenceRotationToleranceByStep([In] uint ulStepNumber, [In] DSObjectTypes.DSConvergenceToleranceType newVal);

        /// <summary>
        /// This is the setter for rotation Value2.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1029)]
        void set_ConvergenceRotationToleranceValue2ByStep([In] uint ulStepNumber, [In] double newVal);

        /// <summary>
        /// This is the setter for rotation Value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1030)]
        void set_ConvergenceRotationToleranceValueByStep([In] uint ulStepNumber, [In] double newVal);

        /// <summary>
        /// This is the setter for rotation MinRef.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1031)]
        void set_ConvergenceRotationToleranceMinRefByStep([In] uint ulStepNumber, [In] double newVal);

        /// <summary>
        /// This setter pairs with get_LineSearchByStep, declared earlier at the same DispId, 1040.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1040)]
        void set_LineSearchByStep([In] uint ulStepNumber, [In] DSObjectTypes.DSLineSearchType newVal);

        /// <summary>
        /// The stabilization setters at 1070 to 1075 are declared here, while their getters come
        /// much later, after DeleteRestartPoints.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1070)]
        void set_StabilizationByStep([In] uint ulStepNumber, [In] DSObjectTypes.DSStabilizationType newVal);

        /// <summary>
        /// The stabilization method setter is at DispId 1071.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1071)]
        void set_StabilizationMethodByStep([In] uint ulStepNumber, [In] DSObjectTypes.DSStabilizationMethod newVal);

        /// <summary>
        /// The energy dissipation ratio setter takes a double with no managed range check.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1072)]
        void set_StabilizationEnergyDissipationRatioByStep([In] uint ulStepNumber, [In] double newVal);

        /// <summary>
        /// The damping factor setter is at DispId 1073.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1073)]
        void set_StabilizationDampingFactorByStep([In] uint ulStepNumber, [In] double newVal);

        /// <summary>
        /// The first-substep option enum setter is at DispId 1074.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1074)]
        void set_StabilizationFirstSubstepOptionByStep([In] uint ulStepNumber, [In] DSObjectTypes.DSStabilizationFirstSubstepOption newVal);

        /// <summary>
        /// The force limit setter is at DispId 1075.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1075)]
        void set_StabilizationForceLimitByStep([In] uint ulStepNumber, [In] double newVal);

        /// <summary>
        /// This setter pairs with get_CalculateResultsAtTimePointsByStep at 1062.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1062)]
        void set_CalculateResultsAtTimePointsByStep([In] uint ulStepNumber, [In] DSObjectTypes.DSTimePointsOptions newVal);

        /// <summary>
        /// This setter pairs with get_NumberOfEqaullySpacedResultsByStep at 1063.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1063)]
        void set_NumberOfEqaullySpacedResultsByStep([In] uint ulStepNumber, [In] uint newVal);

        /// <summary>
        /// The voltage per-step readers at 1100 to 1103 keep the four-part order of the force
        /// family but have no setters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1100)]
        DSObjectTypes.DSConvergenceToleranceType get_ConvergenceVoltageToleranceByStep([In] uint ulStepNumber);

        /// <summary>
        /// Voltage Value2 per step is at DispId 1101.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1101)]
        double get_ConvergenceVoltageToleranceValue2ByStep([In] uint ulStepNumber);

        /// <summary>
        /// Voltage Value per step is at DispId 1102.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1102)]
        double get_ConvergenceVoltageToleranceValueByStep([In] uint ulStepNumber);

        /// <summary>
        /// Voltage MinRef per step is at DispId 1103.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1103)]
        double get_ConvergenceVoltageToleranceMinRefByStep([In] uint ulStepNumber);

        /// <summary>
        /// The voltage family also has unindexed read/write properties at 1104 to 1108, including a
        /// norm type that no other family declares.
        /// </summary>
        [DispId(1104)]
        DSObjectTypes.DSConvergenceToleranceType ConvergenceVoltageTolerance { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1104)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1104)][param: In]set; }

        /// <summary>
        /// Value2 is at DispId 1108 but is declared before Value (1105), the norm type (1106) and
        /// MinRef (1107).
        /// </summary>
        [DispId(1108)]
        double ConvergenceVoltageToleranceValue2 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1108)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1108)][param: In]set; }

        /// <summary>
        /// Voltage Value as an unindexed property is at DispId 1105.
        /// </summary>
        [DispId(1105)]
        double ConvergenceVoltageToleranceValue { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1105)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1105)][param: In]set; }

        /// <summary>
        /// The norm type enum is read/write here. No per-step form of it is declared.
        /// </summary>
        [DispId(1106)]
        DSObjectTypes.DSConvergenceToleranceNormType ConvergenceVoltageToleranceNormType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1106)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1106)][param: In]set; }

        /// <summary>
        /// Voltage MinRef as an unindexed property is at DispId 1107.
        /// </summary>
        [DispId(1107)]
        double ConvergenceVoltageToleranceMinRef { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1107)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1107)][param: In]set; }

        /// <summary>
        /// The current per-step readers at 1110 to 1113 are getter-only and have no unindexed
        /// properties.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1110)]
        DSObjectTypes.DSConvergenceToleranceType get_ConvergenceCurrentToleranceByStep([In] uint ulStepNumber);

        /// <summary>
        /// Current Value2 per step is at DispId 1111.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1111)]
        double get_ConvergenceCurrentToleranceValue2ByStep([In] uint ulStepNumber);

        /// <summary>
        /// Current Value per step is at DispId 1112.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1112)]
        double get_ConvergenceCurrentToleranceValueByStep([In] uint ulStepNumber);

        /// <summary>
        /// Current MinRef per step is at DispId 1113.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1113)]
        double get_ConvergenceCurrentToleranceMinRefByStep([In] uint ulStepNumber);

        /// <summary>
        /// FileManagementSettings is a read-only IDispatch sub-object, typed as object.
        /// </summary>
        [DispId(1119)]
        object FileManagementSettings { [return: MarshalAs(UnmanagedType.IDispatch)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1119)]get; }

        /// <summary>
        /// The two Emag families, at 1123 to 1126 and 1127 to 1130, follow the four-part
        /// getter-only pattern.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1123)]
        DSObjectTypes.DSConvergenceToleranceType get_ConvergenceEmagCSGToleranceByStep([In] uint ulStepNumber);

        /// <summary>
        /// EmagCSG Value2 per step is at DispId 1124.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1124)]
        double get_ConvergenceEmagCSGToleranceValue2ByStep([In] uint ulStepNumber);

        /// <summary>
        /// EmagCSG Value per step is at DispId 1125.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1125)]
        double get_ConvergenceEmagCSGToleranceValueByStep([In] uint ulStepNumber);

        /// <summary>
        /// EmagCSG MinRef per step is at DispId 1126.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1126)]
        double get_ConvergenceEmagCSGToleranceMinRefByStep([In] uint ulStepNumber);

        /// <summary>
        /// The EmagAMPS type per step starts the second family at DispId 1127.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1127)]
        DSObjectTypes.DSConvergenceToleranceType get_ConvergenceEmagAMPSToleranceByStep([In] uint ulStepNumber);

        /// <summary>
        /// EmagAMPS Value2 per step is at DispId 1128.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1128)]
        double get_ConvergenceEmagAMPSToleranceValue2ByStep([In] uint ulStepNumber);

        /// <summary>
        /// EmagAMPS Value per step is at DispId 1129.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1129)]
        double get_ConvergenceEmagAMPSToleranceValueByStep([In] uint ulStepNumber);

        /// <summary>
        /// EmagAMPS MinRef per step is at DispId 1130.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1130)]
        double get_ConvergenceEmagAMPSToleranceMinRefByStep([In] uint ulStepNumber);

        /// <summary>
        /// The per-step nodal forces reader at 1064 has the same enum type as the unindexed
        /// NodalForces property at 366.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1064)]
        DSObjectTypes.DSAnalysisSettingsOutputCtrlsNodalForcesType get_NodalForcesByStep([In] uint ulStepNumber);

        /// <summary>
        /// ModalNumberofPoints is an unsigned count at DispId 504.
        /// </summary>
        [DispId(504)]
        uint ModalNumberofPoints { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(504)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(504)][param: In]set; }

        /// <summary>
        /// UpdateChartData has no DispId attribute. Managed callers reach it through its vtable
        /// slot, and the bool goes out as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void UpdateChartData([In] bool vbUpdate);

        /// <summary>
        /// MigrateToNewSolvers takes no arguments and returns nothing, so its effect can only be
        /// seen by reading other properties afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1137)]
        void MigrateToNewSolvers();

        /// <summary>
        /// IsProxy has no DispId either. Its bool result comes back from VARIANT_BOOL, where any
        /// nonzero value is true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool IsProxy();

        /// <summary>
        /// The radiosity settings run from 1141 to 1148. RadiositySolverActivation at 1140 is
        /// declared much further down.
        /// </summary>
        [DispId(1141)]
        double RadiosityFluxConvergence { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1141)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1141)][param: In]set; }

        /// <summary>
        /// RadiositySolverMaxIteration is a signed int, so a negative limit is not blocked on the
        /// managed side.
        /// </summary>
        [DispId(1142)]
        int RadiositySolverMaxIteration { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1142)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1142)][param: In]set; }

        /// <summary>
        /// RadiositySolverTolerance is a double at DispId 1143.
        /// </summary>
        [DispId(1143)]
        double RadiositySolverTolerance { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1143)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1143)][param: In]set; }

        /// <summary>
        /// RadiositySolverRelaxation is a double at DispId 1144.
        /// </summary>
        [DispId(1144)]
        double RadiositySolverRelaxation { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1144)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1144)][param: In]set; }

        /// <summary>
        /// RadiosityFFHemicubeResolution is an int at DispId 1145. DispId 1146 is skipped.
        /// </summary>
        [DispId(1145)]
        int RadiosityFFHemicubeResolution { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1145)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1145)][param: In]set; }

        /// <summary>
        /// RadiosityFF2DViewHidden is typed int, not bool, so it crosses without VARIANT_BOOL
        /// conversion.
        /// </summary>
        [DispId(1147)]
        int RadiosityFF2DViewHidden { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1147)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1147)][param: In]set; }

        /// <summary>
        /// RadiosityFF2DNumberZones is an int at DispId 1148.
        /// </summary>
        [DispId(1148)]
        int RadiosityFF2DNumberZones { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1148)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1148)][param: In]set; }

        /// <summary>
        /// KeepModalResults is a VARIANT_BOOL flag at DispId 3200.
        /// </summary>
        [DispId(3200)]
        bool KeepModalResults { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3200)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3200)][param: In]set; }

        /// <summary>
        /// CalculateVelocity (1157), CalculateEnergy (2001) and CalculateAcceleration (1158) are
        /// separate flags. CalculateVelocityAndAcceleration at 369 is another flag, with no managed
        /// link between them.
        /// </summary>
        [DispId(1157)]
        bool CalculateVelocity { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1157)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1157)][param: In]set; }

        [DispId(2001)]
        bool CalculateEnergy { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2001)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2001)][param: In]set; }

        [DispId(1158)]
        bool CalculateAcceleration { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1158)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1158)][param: In]set; }

        /// <summary>
        /// SolverUnitsControl is an enum and SelectedSolverUnitSystem an int. Both are set by
        /// separate calls.
        /// </summary>
        [DispId(404)]
        DSObjectTypes.DSAnalysisSettingsSolverUnitsControlType SolverUnitsControl { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(404)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(404)][param: In]set; }

        /// <summary>
        /// SelectedSolverUnitSystem is a signed int at DispId 405.
        /// </summary>
        [DispId(405)]
        int SelectedSolverUnitSystem { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(405)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(405)][param: In]set; }

        /// <summary>
        /// CyclicSectorsNumber is a signed int. The cyclic block runs from 1159 to 1164.
        /// </summary>
        [DispId(1159)]
        int CyclicSectorsNumber { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1159)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1159)][param: In]set; }

        /// <summary>
        /// CyclicActivation is typed int rather than bool.
        /// </summary>
        [DispId(1160)]
        int CyclicActivation { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1160)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1160)][param: In]set; }

        /// <summary>
        /// CyclicHarmIndex is an enum, followed by int Min, Max and Step. The managed side does not
        /// check Min ≤ Max or that Step is positive.
        /// </summary>
        [DispId(1161)]
        DSObjectTypes.DSCyclicHarmIndexType CyclicHarmIndex { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1161)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1161)][param: In]set; }

        /// <summary>
        /// CyclicHarmIndexMin is an int at DispId 1162.
        /// </summary>
        [DispId(1162)]
        int CyclicHarmIndexMin { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1162)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1162)][param: In]set; }

        /// <summary>
        /// CyclicHarmIndexMax is an int at DispId 1163.
        /// </summary>
        [DispId(1163)]
        int CyclicHarmIndexMax { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1163)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1163)][param: In]set; }

        /// <summary>
        /// CyclicHarmIndexStep is an int at DispId 1164.
        /// </summary>
        [DispId(1164)]
        int CyclicHarmIndexStep { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1164)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1164)][param: In]set; }

        /// <summary>
        /// ScratchSolverFilesDirectory is a read/write BSTR path, separate from
        /// SolverFilesDirectory.
        /// </summary>
        [DispId(470)]
        string ScratchSolverFilesDirectory { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(470)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(470)][param: In][param: MarshalAs(UnmanagedType.BStr)]set; }

        /// <summary>
        /// GUISolverFilesDirectory is read-only, with no setter slot.
        /// </summary>
        [DispId(2000)]
        string GUISolverFilesDirectory { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2000)]get; }

        /// <summary>
        /// The per-step contact flag uses DispId 359, next to the unindexed output flags rather
        /// than in the 10xx per-step range.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(359)]
        bool get_CalculateContactByStep([In] uint ulStepNumber);

        /// <summary>
        /// GetSolverTargetName returns a BSTR. Its name matches the bsSolverTargetName parameter of
        /// InitializeObjectForTypes.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(46)]
        string GetSolverTargetName();

        /// <summary>
        /// RestartType is a read/write enum at DispId 1166.
        /// </summary>
        [DispId(1166)]
        DSObjectTypes.DSRestartType RestartType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1166)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1166)][param: In]set; }

        /// <summary>
        /// RestartAtTime is read-only. SetActiveRestartPoint takes a time, and
        /// EndStepTimeForRestart is writable.
        /// </summary>
        [DispId(1169)]
        double RestartAtTime { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1169)]get; }

        /// <summary>
        /// The result comes back through a ref VARIANT_BOOL instead of a return value. The caller
        /// passes an initialised bool, whose current value is also sent in, and reads it after the
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(47)]
        void GetHasValidRestartFiles(ref bool vbHasValidRestartFiles);

        /// <summary>
        /// The count comes back through ref int. It is the number of indices that
        /// GetRestartDataPointsInfoByIndex can be asked about, and this declaration does not fix
        /// their base.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(49)]
        void GetNumberOfRestartDataPoints(ref int pVal);

        /// <summary>
        /// Four results come back in one call through ref parameters. pFileName is a ref BSTR, so
        /// the caller's string goes in and the callee's string replaces it afterwards, and null
        /// sends a null BSTR. The index is a plain int by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(55)]
        void GetRestartDataPointsInfoByIndex(int index, ref int stepNum, ref int subStepNum, ref double time, [MarshalAs(UnmanagedType.BStr)] ref string pFileName);

        /// <summary>
        /// RestartItemSelection is a read/write uint at DispId 58.
        /// </summary>
        [DispId(58)]
        uint RestartItemSelection { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(58)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(58)][param: In]set; }

        /// <summary>
        /// SetActiveRestartPoint takes both an index and a time. How the two are reconciled is left
        /// to the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1176)]
        void SetActiveRestartPoint([In] int index, [In] double time);

        /// <summary>
        /// MaxRestartTimeForAuto is a read/write double at DispId 1177.
        /// </summary>
        [DispId(1177)]
        double MaxRestartTimeForAuto { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1177)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1177)][param: In]set; }

        /// <summary>
        /// EndStepTimeForRestart is a read/write double at DispId 1179.
        /// </summary>
        [DispId(1179)]
        double EndStepTimeForRestart { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1179)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1179)][param: In]set; }

        /// <summary>
        /// UpdateMaxRestartTimeOnAMStepChanges takes one uint and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3243)]
        void UpdateMaxRestartTimeOnAMStepChanges([In] uint newVal);

        /// <summary>
        /// The count and the values travel separately. "[In] ref double" passes the address of a
        /// single double, so nothing on the managed side ties num to how many doubles sit at that
        /// address. To pass several values, a caller would pass ref to the first element of an
        /// array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1175)]
        void DeleteRestartPoints([In] int num, [In] ref double pVals);

        /// <summary>
        /// These are the getters for the stabilization setters declared earlier, sharing DispIds
        /// 1070 to 1075.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1070)]
        DSObjectTypes.DSStabilizationType get_StabilizationByStep([In] uint ulStepNumber);

        /// <summary>
        /// The stabilization method per step is at DispId 1071.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1071)]
        DSObjectTypes.DSStabilizationMethod get_StabilizationMethodByStep([In] uint ulStepNumber);

        /// <summary>
        /// The energy dissipation ratio per step is at DispId 1072.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1072)]
        double get_StabilizationEnergyDissipationRatioByStep([In] uint ulStepNumber);

        /// <summary>
        /// The damping factor per step is at DispId 1073.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1073)]
        double get_StabilizationDampingFactorByStep([In] uint ulStepNumber);

        /// <summary>
        /// The first-substep option per step is at DispId 1074.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1074)]
        DSObjectTypes.DSStabilizationFirstSubstepOption get_StabilizationFirstSubstepOptionByStep([In] uint ulStepNumber);

        /// <summary>
        /// The force limit per step is at DispId 1075.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1075)]
        double get_StabilizationForceLimitByStep([In] uint ulStepNumber);

        /// <summary>
        /// CopyNextStepSettingsToCurrent names its target by a double time, not a step number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1180)]
        void CopyNextStepSettingsToCurrent([In] double time);

        /// <summary>
        /// SplitStepOnRestartPoint takes an end time as a double.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1181)]
        void SplitStepOnRestartPoint([In] double dEndTime);

        /// <summary>
        /// Each out parameter is written after the call. pPoint and pExtents are single doubles, so
        /// one value lands in each managed variable. The out bool is VARIANT_BOOL-marshalled.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1182)]
        void GetEulerianBoxData(out double pPoint, out double pExtents, out int pDivisions, out bool pOnFlag);

        /// <summary>
        /// InitializeCreepControls takes one VARIANT_BOOL and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1183)]
        void InitializeCreepControls([In] bool vbIsCreepOn);

        /// <summary>
        /// The int argument is named dispid. The DispId values in this interface are numbers of
        /// that kind, for example 233 for UseWeakSpringsFactor.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3000)]
        int get_UnitTypeByDispid([In] int dispid);

        /// <summary>
        /// get_UnitStringByDispid returns a BSTR for the given dispid, sitting next to the
        /// unit-type and parameter-name lookups at 3000 and 3002.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3001)]
        string get_UnitStringByDispid([In] int dispid);

        /// <summary>
        /// get_ParamNameByDispid is the third dispid lookup and returns a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3002)]
        string get_ParamNameByDispid([In] int dispid);

        /// <summary>
        /// CampbellDiagram is a VARIANT_BOOL flag at DispId 503.
        /// </summary>
        [DispId(503)]
        bool CampbellDiagram { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(503)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(503)][param: In]set; }

        /// <summary>
        /// CalculateReactions is a read/write flag at DispId 362.
        /// </summary>
        [DispId(362)]
        bool CalculateReactions { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(362)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(362)][param: In]set; }

        /// <summary>
        /// CalculateVelocityAndAcceleration is a single flag at 369, separate from
        /// CalculateVelocity and CalculateAcceleration.
        /// </summary>
        [DispId(369)]
        bool CalculateVelocityAndAcceleration { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(369)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(369)][param: In]set; }

        /// <summary>
        /// CoriolisEffect is a read/write flag at DispId 500.
        /// </summary>
        [DispId(500)]
        bool CoriolisEffect { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(500)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(500)][param: In]set; }

        /// <summary>
        /// compProgControlledExpandResultSubtype takes no arguments and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(364)]
        void compProgControlledExpandResultSubtype();

        /// <summary>
        /// get_GeneralMiscByStep is a per-step reader at 1065, with no setter, next to the
        /// unindexed GeneralMisc at 367.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1065)]
        bool get_GeneralMiscByStep([In] uint ulStepNumber);

        /// <summary>
        /// NodalForces has the same enum type as get_NodalForcesByStep.
        /// </summary>
        [DispId(366)]
        DSObjectTypes.DSAnalysisSettingsOutputCtrlsNodalForcesType NodalForces { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(366)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(366)][param: In]set; }

        /// <summary>
        /// GeneralMisc is a flag, while GeneralMiscOption at 455 is a separate enum.
        /// </summary>
        [DispId(367)]
        bool GeneralMisc { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(367)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(367)][param: In]set; }

        /// <summary>
        /// GeneralMiscOption is an enum passed by value.
        /// </summary>
        [DispId(455)]
        DSObjectTypes.DSGeneralMiscOption GeneralMiscOption { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(455)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(455)][param: In]set; }

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 and are indexed by a uint position. TagCount at
        /// 10002 gives the count.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(10006)]
        string get_Tag([In] uint index);

        /// <summary>
        /// The setter takes the index first and the BSTR last.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(10006)]
        void set_Tag([In] uint index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// AddTag takes the tag string only, with no index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(10003)]
        void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// RemoveTag goes by string value, not by index, so duplicate strings are not told apart by
        /// this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(10004)]
        void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// get_IsTagInUse has a get_ prefix but no set_ partner, and takes its key as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(10005)]
        bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// TagCount is a read-only unsigned count.
        /// </summary>
        [DispId(10002)]
        uint TagCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002)]get; }

        /// <summary>
        /// getCrackSolverId takes a crack id and an output-type enum and returns a uint.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1185)]
        uint getCrackSolverId([In] uint crackId, [In] DSObjectTypes.DSFractureOutputType eOutputType);

        /// <summary>
        /// FractureSolverControls is a read/write flag at DispId 1186.
        /// </summary>
        [DispId(1186)]
        bool FractureSolverControls { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1186)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1186)][param: In]set; }

        /// <summary>
        /// setDefaultDampingValue takes no arguments, so the damping properties above have to be
        /// read again afterwards to see what it set.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(38)]
        void setDefaultDampingValue();

        /// <summary>
        /// UpdateNoOfSubStepsForMSUPTransient has no DispId and takes a reference step number as
        /// uint.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void UpdateNoOfSubStepsForMSUPTransient([In] uint uiReferenceStepNo);

        /// <summary>
        /// RadiositySolverActivation has the lowest radiosity DispId, 1140, but is declared here,
        /// so its vtable slot comes after all of the members above.
        /// </summary>
        [DispId(1140)]
        int RadiositySolverActivation { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1140)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1140)][param: In]set; }

        /// <summary>
        /// RestartControls is read-only, although TopoOptGenerateRestartPoints, with the same enum
        /// type, is read/write.
        /// </summary>
        [DispId(1170)]
        DSObjectTypes.DSRestartControlsType RestartControls { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1170)]get; }

        /// <summary>
        /// MeshRestartControls is a read-only enum at DispId 1201.
        /// </summary>
        [DispId(1201)]
        DSObjectTypes.DSMeshRestartControlsType MeshRestartControls { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1201)]get; }

        /// <summary>
        /// NewtonRaphsonType is a read/write enum at DispId 3100.
        /// </summary>
        [DispId(3100)]
        DSObjectTypes.DSNewtonRaphsonType NewtonRaphsonType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3100)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3100)][param: In]set; }

        /// <summary>
        /// ModeReuse (506) and ModeReuseOption (3101) use two different enum types and are set
        /// independently.
        /// </summary>
        [DispId(506)]
        DSObjectTypes.DSRotordynCtrlsModeReuse ModeReuse { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(506)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(506)][param: In]set; }

        /// <summary>
        /// ModeReuseOption is a read/write enum at DispId 3101.
        /// </summary>
        [DispId(3101)]
        DSObjectTypes.DSSolverCtrlsModeReuse ModeReuseOption { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3101)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3101)][param: In]set; }

        /// <summary>
        /// ResetFirstStepCarryOverTimeStep takes no arguments and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1188)]
        void ResetFirstStepCarryOverTimeStep();

        /// <summary>
        /// KeepPreStressLoadPattern is a flag at DispId 62.
        /// </summary>
        [DispId(62)]
        bool KeepPreStressLoadPattern { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(62)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(62)][param: In]set; }

        /// <summary>
        /// ExpandResultFrom is a read/write enum at DispId 361.
        /// </summary>
        [DispId(361)]
        DSObjectTypes.DSExpandResultFrom ExpandResultFrom { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(361)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(361)][param: In]set; }

        /// <summary>
        /// FrequencySpacingType and CentralFrequency are set by separate calls at 211/212.
        /// </summary>
        [DispId(211)]
        DSObjectTypes.DSFrequencySpacingType FrequencySpacingType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(211)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(211)][param: In]set; }

        /// <summary>
        /// CentralFrequency is a double with no managed range check.
        /// </summary>
        [DispId(212)]
        double CentralFrequency { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(212)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(212)][param: In]set; }

        /// <summary>
        /// CalculateParticipationFactorResult is a read-only enum.
        /// </summary>
        [DispId(368)]
        DSObjectTypes.DSCalculateParticipationFactorResult CalculateParticipationFactorResult { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(368)]get; }

        /// <summary>
        /// The nonlinear adaptivity properties use DispIds 3300 to 3319, declared out of numeric
        /// order in several groups.
        /// </summary>
        [DispId(3300)]
        bool NonlinearAdaptivityHasMeshCriteria { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3300)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3300)][param: In]set; }

        /// <summary>
        /// NonlinearAdaptivityEdgeSplitAngle is a double at DispId 3303.
        /// </summary>
        [DispId(3303)]
        double NonlinearAdaptivityEdgeSplitAngle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3303)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3303)][param: In]set; }

        /// <summary>
        /// NonlinearAdaptivityGlobalSizeRatio is a double at DispId 3304. A Val2 variant is at
        /// 3309.
        /// </summary>
        [DispId(3304)]
        double NonlinearAdaptivityGlobalSizeRatio { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3304)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3304)][param: In]set; }

        /// <summary>
        /// NonlinearAdaptivityNumSculptedLayers is a uint at DispId 3305, with a Val2 variant at
        /// 3308.
        /// </summary>
        [DispId(3305)]
        uint NonlinearAdaptivityNumSculptedLayers { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3305)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3305)][param: In]set; }

        /// <summary>
        /// NonlinearAdaptivityLocalSizeRatio is a double at DispId 3313.
        /// </summary>
        [DispId(3313)]
        double NonlinearAdaptivityLocalSizeRatio { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3313)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3313)][param: In]set; }

        /// <summary>
        /// NonlinearAdaptivityRemeshingGradient is an enum at DispId 3316.
        /// </summary>
        [DispId(3316)]
        DSObjectTypes.DSNonlinearAdaptivityControlsRemeshingGradientType NonlinearAdaptivityRemeshingGradient { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3316)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3316)][param: In]set; }

        /// <summary>
        /// NonlinearAdaptivityBoundaryAngle is at DispId 3315, declared after 3316.
        /// </summary>
        [DispId(3315)]
        double NonlinearAdaptivityBoundaryAngle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3315)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3315)][param: In]set; }

        /// <summary>
        /// This getter takes two indices, a control selector enum and then a step number.
        /// get_NonlinearAdaptivityControlsByStep(control, 2), for example, reads one double for
        /// step 2. It shares DispId 3317 with the setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3317)]
        double get_NonlinearAdaptivityControlsByStep([In] DSObjectTypes.DSNonlinearAdaptivityControl eNLADCtrl, [In] uint ulStepNumber);

        /// <summary>
        /// The setter has three arguments: the selector, the step, and the double value last.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3317)]
        void set_NonlinearAdaptivityControlsByStep([In] DSObjectTypes.DSNonlinearAdaptivityControl eNLADCtrl, [In] uint ulStepNumber, [In] double dVal);

        /// <summary>
        /// CombineDistResultFiles is a read-only enum.
        /// </summary>
        [DispId(1190)]
        DSObjectTypes.DSCombineResultFilesType CombineDistResultFiles { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1190)]get; }

        /// <summary>
        /// SpectrumType is read-only.
        /// </summary>
        [DispId(1122)]
        DSObjectTypes.SpectrumType SpectrumType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1122)]get; }

        /// <summary>
        /// ModesCombinationType is read-only.
        /// </summary>
        [DispId(1121)]
        DSObjectTypes.ModesCombinationType ModesCombinationType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1121)]get; }

        /// <summary>
        /// Stabilization at 380 is read-only, while the per-step stabilization type has a setter at
        /// 1070.
        /// </summary>
        [DispId(380)]
        DSObjectTypes.DSStabilizationType Stabilization { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(380)]get; }

        /// <summary>
        /// CalculateMaterialForce is a flag at DispId 1191.
        /// </summary>
        [DispId(1191)]
        bool CalculateMaterialForce { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1191)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1191)][param: In]set; }

        /// <summary>
        /// CalculateTStress is a flag at DispId 1192.
        /// </summary>
        [DispId(1192)]
        bool CalculateTStress { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1192)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1192)][param: In]set; }

        /// <summary>
        /// updateCrackSettingsAfterResume takes no arguments and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1193)]
        void updateCrackSettingsAfterResume();

        /// <summary>
        /// CalculateSIFS is a flag at DispId 1194.
        /// </summary>
        [DispId(1194)]
        bool CalculateSIFS { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1194)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1194)][param: In]set; }

        /// <summary>
        /// CalculateJIntegral is a flag at DispId 1195.
        /// </summary>
        [DispId(1195)]
        bool CalculateJIntegral { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1195)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1195)][param: In]set; }

        /// <summary>
        /// CalculateCStarIntegral is a flag at DispId 1196.
        /// </summary>
        [DispId(1196)]
        bool CalculateCStarIntegral { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1196)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1196)][param: In]set; }

        /// <summary>
        /// MaxNumIntermediateResFiles is an unsigned count at DispId 3400.
        /// </summary>
        [DispId(3400)]
        uint MaxNumIntermediateResFiles { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3400)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3400)][param: In]set; }

        /// <summary>
        /// MaxNumIterations is an unsigned limit at DispId 3401.
        /// </summary>
        [DispId(3401)]
        uint MaxNumIterations { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3401)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3401)][param: In]set; }

        /// <summary>
        /// MinNormalizedDensity is a double with no managed range check.
        /// </summary>
        [DispId(3402)]
        double MinNormalizedDensity { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3402)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3402)][param: In]set; }

        /// <summary>
        /// ConvergenceAccuracyPercent is a double with no clamp on the managed side.
        /// </summary>
        [DispId(3403)]
        double ConvergenceAccuracyPercent { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3403)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3403)][param: In]set; }

        /// <summary>
        /// LoadCaseIdentifier is a read/write BSTR.
        /// </summary>
        [DispId(264)]
        string LoadCaseIdentifier { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(264)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(264)][param: In][param: MarshalAs(UnmanagedType.BStr)]set; }

        /// <summary>
        /// GetLoadCaseIdentifierAtStep and SetLoadCaseIdentifierAtStep use separate DispIds, 290
        /// and 291, so IDispatch sees two methods instead of one indexed property, unlike the
        /// get_/set_ pairs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(290)]
        string GetLoadCaseIdentifierAtStep([In] uint ulStepNumber);

        /// <summary>
        /// The step number comes first, then the BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(291)]
        void SetLoadCaseIdentifierAtStep([In] uint ulStepNumber, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// NonLinearContact is an enum at DispId 3420.
        /// </summary>
        [DispId(3420)]
        DSObjectTypes.DSTopoNonLinearContact NonLinearContact { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3420)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3420)][param: In]set; }

        /// <summary>
        /// NonLinearContactSelection is a flag at DispId 3421.
        /// </summary>
        [DispId(3421)]
        bool NonLinearContactSelection { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3421)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3421)][param: In]set; }

        /// <summary>
        /// MaxOuterIterations is an unsigned limit.
        /// </summary>
        [DispId(3422)]
        uint MaxOuterIterations { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3422)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3422)][param: In]set; }

        /// <summary>
        /// OuterConvergenceTolerance is a double.
        /// </summary>
        [DispId(3423)]
        double OuterConvergenceTolerance { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3423)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3423)][param: In]set; }

        /// <summary>
        /// OptimizationOutputLog is an enum.
        /// </summary>
        [DispId(3424)]
        DSObjectTypes.DSTopoOptimizationOutputLog OptimizationOutputLog { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3424)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3424)][param: In]set; }

        /// <summary>
        /// TopoOptRestartType uses the same enum type as RestartType but is a separate property.
        /// </summary>
        [DispId(3431)]
        DSObjectTypes.DSRestartType TopoOptRestartType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3431)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3431)][param: In]set; }

        /// <summary>
        /// TopoOptGenerateRestartPoints is read/write here, unlike RestartControls.
        /// </summary>
        [DispId(3432)]
        DSObjectTypes.DSRestartControlsType TopoOptGenerateRestartPoints { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3432)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3432)][param: In]set; }

        /// <summary>
        /// TopoOptFrequencyRestartsPoints is a uint at DispId 3433.
        /// </summary>
        [DispId(3433)]
        uint TopoOptFrequencyRestartsPoints { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3433)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3433)][param: In]set; }

        /// <summary>
        /// TopoOptCurrentRestartPoint is a uint at DispId 3434.
        /// </summary>
        [DispId(3434)]
        uint TopoOptCurrentRestartPoint { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3434)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3434)][param: In]set; }

        /// <summary>
        /// ScatteredFieldFormulation is an enum at DispId 520.
        /// </summary>
        [DispId(520)]
        DSObjectTypes.DSScatteredFieldFormulation ScatteredFieldFormulation { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(520)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(520)][param: In]set; }

        /// <summary>
        /// ScatteringOutPutType is an enum at DispId 521.
        /// </summary>
        [DispId(521)]
        DSObjectTypes.DSScatteringOutPutType ScatteringOutPutType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(521)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(521)][param: In]set; }

        /// <summary>
        /// EquivalentSourceSurface is an enum at DispId 522.
        /// </summary>
        [DispId(522)]
        DSObjectTypes.DSEquivalentSourceSurface EquivalentSourceSurface { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(522)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(522)][param: In]set; }

        /// <summary>
        /// The Val2 variants at 3308, 3309 and 3312 sit beside the base values at 3305, 3304 and
        /// 3311.
        /// </summary>
        [DispId(3308)]
        uint NonlinearAdaptivityNumSculptedLayersVal2 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3308)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3308)][param: In]set; }

        /// <summary>
        /// NonlinearAdaptivityGlobalSizeRatioVal2 is at DispId 3309.
        /// </summary>
        [DispId(3309)]
        double NonlinearAdaptivityGlobalSizeRatioVal2 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3309)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3309)][param: In]set; }

        /// <summary>
        /// NonlinearAdaptivityRemeshingTolerance is at DispId 3311.
        /// </summary>
        [DispId(3311)]
        double NonlinearAdaptivityRemeshingTolerance { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3311)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3311)][param: In]set; }

        /// <summary>
        /// NonlinearAdaptivityRemeshingToleranceVal2 is at DispId 3312.
        /// </summary>
        [DispId(3312)]
        double NonlinearAdaptivityRemeshingToleranceVal2 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3312)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3312)][param: In]set; }

        /// <summary>
        /// NonlinearAdaptivityRefinementAlgorithm is an enum at DispId 3302.
        /// </summary>
        [DispId(3302)]
        DSObjectTypes.DSNonlinearAdaptivityControlsRefinementAlgorithmType NonlinearAdaptivityRefinementAlgorithm { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3302)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3302)][param: In]set; }

        /// <summary>
        /// PowerLawStiff is a double at DispId 3425.
        /// </summary>
        [DispId(3425)]
        double PowerLawStiff { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3425)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3425)][param: In]set; }

        /// <summary>
        /// ContactSummary is an enum at DispId 3426.
        /// </summary>
        [DispId(3426)]
        DSObjectTypes.DSAnalysisSettingsContactSummary ContactSummary { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3426)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3426)][param: In]set; }

        /// <summary>
        /// AMReferenceTemperatureType is an enum at 3427, paired with AMReferenceTemperatureValue
        /// at 3228. GetAMReferenceTemperatureValue at 3524 is a separate method.
        /// </summary>
        [DispId(3427)]
        DSObjectTypes.DSAnalysisSettingsAMReferenceTemperatureType AMReferenceTemperatureType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3427)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3427)][param: In]set; }

        /// <summary>
        /// AMReferenceTemperatureValue has DispId 3228, in the 32xx range although its type partner
        /// is at 3427.
        /// </summary>
        [DispId(3228)]
        double AMReferenceTemperatureValue { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3228)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3228)][param: In]set; }

        /// <summary>
        /// The relaxation temperature follows the same shape as the reference temperature: an enum
        /// at 3435, a value at 3436, and a separate Get method at 3437.
        /// </summary>
        [DispId(3435)]
        DSObjectTypes.DSAnalysisSettingsAMRelaxationTemperatureType AMRelaxationTemperatureType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3435)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3435)][param: In]set; }

        /// <summary>
        /// AMRelaxationTemperatureValue is a read/write double at DispId 3436.
        /// </summary>
        [DispId(3436)]
        double AMRelaxationTemperatureValue { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3436)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3436)][param: In]set; }

        /// <summary>
        /// GetAMRelaxationTemperatureValue is a method returning a double, separate from the
        /// AMRelaxationTemperatureValue property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3437)]
        double GetAMRelaxationTemperatureValue();

        /// <summary>
        /// AMCooldownTimeType is an enum at 3430, and the value follows at 3231.
        /// </summary>
        [DispId(3430)]
        DSObjectTypes.DSAnalysisSettingsAMCooldownTimeType AMCooldownTimeType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3430)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3430)][param: In]set; }

        /// <summary>
        /// AMCooldownTimeValue is a double at DispId 3231.
        /// </summary>
        [DispId(3231)]
        double AMCooldownTimeValue { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3231)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3231)][param: In]set; }

        /// <summary>
        /// AMLayersToBuild is a signed int at DispId 3429.
        /// </summary>
        [DispId(3429)]
        int AMLayersToBuild { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3429)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3429)][param: In]set; }

        /// <summary>
        /// AMStepType is an enum. Its per-step form uses separate Get and Set methods at 3236/3237.
        /// </summary>
        [DispId(3232)]
        DSObjectTypes.DSAMProcessStepType AMStepType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3232)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3232)][param: In]set; }

        /// <summary>
        /// AMCooldownNumberOfSteps is a signed int, so negative values are not blocked on the
        /// managed side.
        /// </summary>
        [DispId(3233)]
        int AMCooldownNumberOfSteps { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3233)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3233)][param: In]set; }

        /// <summary>
        /// AMBuildNumberOfStepsToApplyHeat is an int at DispId 3234.
        /// </summary>
        [DispId(3234)]
        int AMBuildNumberOfStepsToApplyHeat { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3234)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3234)][param: In]set; }

        /// <summary>
        /// AMBuildNumberOfStepsBetweenHeating is an int at DispId 3235.
        /// </summary>
        [DispId(3235)]
        int AMBuildNumberOfStepsBetweenHeating { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3235)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3235)][param: In]set; }

        /// <summary>
        /// GetAMStepTypeAtStep and SetAMStepTypeAtStep use distinct DispIds, so late binding sees
        /// two methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3236)]
        DSObjectTypes.DSAMProcessStepType GetAMStepTypeAtStep([In] uint ulStepNumber);

        /// <summary>
        /// The step number comes first, then the enum.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3237)]
        void SetAMStepTypeAtStep([In] uint ulStepNumber, [In] DSObjectTypes.DSAMProcessStepType newVal);

        /// <summary>
        /// The removal id per step is a signed int, with Get at 3238 and Set at 3239.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3238)]
        int GetAMRemovalIdAtStep([In] uint ulStepNumber);

        /// <summary>
        /// This is the setter for the removal id, step first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3239)]
        void SetAMRemovalIdAtStep([In] uint ulStepNumber, [In] int newVal);

        /// <summary>
        /// RegionOfManufacturingConstraint is an enum at DispId 3240.
        /// </summary>
        [DispId(3240)]
        DSObjectTypes.DSExclusionParticipantType RegionOfManufacturingConstraint { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3240)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3240)][param: In]set; }

        /// <summary>
        /// RegionOfMinMemberSize uses the same enum type as RegionOfManufacturingConstraint.
        /// </summary>
        [DispId(3241)]
        DSObjectTypes.DSExclusionParticipantType RegionOfMinMemberSize { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3241)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3241)][param: In]set; }

        /// <summary>
        /// EqvDampingFromModal is a flag at DispId 56.
        /// </summary>
        [DispId(56)]
        bool EqvDampingFromModal { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(56)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(56)][param: In]set; }

        /// <summary>
        /// MassFraction is a double with no managed range check.
        /// </summary>
        [DispId(3406)]
        double MassFraction { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3406)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3406)][param: In]set; }

        /// <summary>
        /// setHasMultipleRpms has no DispId. It takes the same bool as the HasMultipleRpms setter,
        /// but through its own vtable slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setHasMultipleRpms(bool newVal);

        /// <summary>
        /// setNumberOfRpms has no DispId, and the NumberOfRpms property already has a setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setNumberOfRpms(uint newVal);

        /// <summary>
        /// CurrentRpmNumber is read-only as a property. Writing goes through setCurrentRpmNumber or
        /// Put_CurrentRpmNumber.
        /// </summary>
        [DispId(217)]
        uint CurrentRpmNumber { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(217)]get; }

        /// <summary>
        /// setCurrentRpmNumber has no DispId and takes a uint.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setCurrentRpmNumber(uint newVal);

        /// <summary>
        /// Put_CurrentRpmNumber has no DispId, and its argument is marked In.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Put_CurrentRpmNumber([In] uint newVal);

        /// <summary>
        /// Rpm is read-only as a property, with setRpm and Put_Rpm below as separate methods.
        /// </summary>
        [DispId(218)]
        double Rpm { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(218)]get; }

        /// <summary>
        /// setRpm has no DispId and takes a double.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setRpm(double newVal);

        /// <summary>
        /// Put_Rpm has no DispId and takes a double marked In.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Put_Rpm([In] double newVal);

        /// <summary>
        /// RpmFrequencySpacingType is read/write, unlike its per-RPM getter at 225.
        /// </summary>
        [DispId(219)]
        DSObjectTypes.DSFrequencySpacingType RpmFrequencySpacingType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(219)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(219)][param: In]set; }

        /// <summary>
        /// RpmFrequencyMin is read/write at DispId 220.
        /// </summary>
        [DispId(220)]
        double RpmFrequencyMin { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(220)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(220)][param: In]set; }

        /// <summary>
        /// RpmFrequencyMax is read-only, with two separate writer methods below.
        /// </summary>
        [DispId(221)]
        double RpmFrequencyMax { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(221)]get; }

        /// <summary>
        /// setRpmFrequencyMax has no DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setRpmFrequencyMax(double newVal);

        /// <summary>
        /// Put_RpmFrequencyMax has no DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Put_RpmFrequencyMax([In] double newVal);

        /// <summary>
        /// RpmFrequencyIntervals is read-only and is written through setRpmFrequencyIntervals or
        /// Put_RpmFrequencyIntervals.
        /// </summary>
        [DispId(222)]
        int RpmFrequencyIntervals { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(222)]get; }

        /// <summary>
        /// setRpmFrequencyIntervals has no DispId and takes an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setRpmFrequencyIntervals(int newVal);

        /// <summary>
        /// Put_RpmFrequencyIntervals has no DispId and takes an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Put_RpmFrequencyIntervals([In] int newVal);

        /// <summary>
        /// RpmFrequencyClusterDensity is read/write at DispId 223.
        /// </summary>
        [DispId(223)]
        int RpmFrequencyClusterDensity { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(223)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(223)][param: In]set; }

        /// <summary>
        /// RpmMinimumFrequencyMin, RpmMaximumFrequencyMax and RpmTotalFrequencyIntervals are
        /// read-only values at 1500 to 1502.
        /// </summary>
        [DispId(1500)]
        double RpmMinimumFrequencyMin { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1500)]get; }

        /// <summary>
        /// RpmMaximumFrequencyMax is a read-only double.
        /// </summary>
        [DispId(1501)]
        double RpmMaximumFrequencyMax { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1501)]get; }

        /// <summary>
        /// RpmTotalFrequencyIntervals is a read-only int.
        /// </summary>
        [DispId(1502)]
        int RpmTotalFrequencyIntervals { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1502)]get; }

        /// <summary>
        /// AcousticsIgnoreDamping is a flag at DispId 3407.
        /// </summary>
        [DispId(3407)]
        bool AcousticsIgnoreDamping { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3407)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3407)][param: In]set; }

        /// <summary>
        /// MoveLimit is a double at DispId 3408.
        /// </summary>
        [DispId(3408)]
        double MoveLimit { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3408)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3408)][param: In]set; }

        /// <summary>
        /// MSUPSkipExpansion is a flag at DispId 3438.
        /// </summary>
        [DispId(3438)]
        bool MSUPSkipExpansion { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3438)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3438)][param: In]set; }

        /// <summary>
        /// Each per-step output getter here uses its property's DispId plus one. For example,
        /// CalculateBackStress is 3502 and get_CalculateBackStressByStep is 3503.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3501)]
        bool get_CalculateCurrentDensityByStep([In] uint ulStepNumber);

        /// <summary>
        /// get_CalculateBackStressByStep is at DispId 3503.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3503)]
        bool get_CalculateBackStressByStep([In] uint ulStepNumber);

        /// <summary>
        /// get_CalculateSurfaceStressByStep is at DispId 3505.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3505)]
        bool get_CalculateSurfaceStressByStep([In] uint ulStepNumber);

        /// <summary>
        /// get_CalculateHeatGenerationRateByStep is at DispId 3507.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3507)]
        bool get_CalculateHeatGenerationRateByStep([In] uint ulStepNumber);

        /// <summary>
        /// get_CalculateElectromagneticNodalForcesByStep is at DispId 3509.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3509)]
        bool get_CalculateElectromagneticNodalForcesByStep([In] uint ulStepNumber);

        /// <summary>
        /// get_CalculateElementContactDataByStep is at DispId 3511.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3511)]
        bool get_CalculateElementContactDataByStep([In] uint ulStepNumber);

        /// <summary>
        /// get_CalculateElementNonlinearDataByStep is at DispId 3513.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3513)]
        bool get_CalculateElementNonlinearDataByStep([In] uint ulStepNumber);

        /// <summary>
        /// The unindexed flags use the even DispIds 3500 to 3512.
        /// </summary>
        [DispId(3500)]
        bool CalculateCurrentDensity { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3500)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3500)][param: In]set; }

        /// <summary>
        /// CalculateBackStress is at DispId 3502.
        /// </summary>
        [DispId(3502)]
        bool CalculateBackStress { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3502)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3502)][param: In]set; }

        /// <summary>
        /// CalculateSurfaceStress is at DispId 3504.
        /// </summary>
        [DispId(3504)]
        bool CalculateSurfaceStress { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3504)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3504)][param: In]set; }

        /// <summary>
        /// CalculateHeatGenerationRate is at DispId 3506.
        /// </summary>
        [DispId(3506)]
        bool CalculateHeatGenerationRate { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3506)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3506)][param: In]set; }

        /// <summary>
        /// CalculateElectromagneticNodalForces is at DispId 3508.
        /// </summary>
        [DispId(3508)]
        bool CalculateElectromagneticNodalForces { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3508)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3508)][param: In]set; }

        /// <summary>
        /// CalculateElementContactData is at DispId 3510.
        /// </summary>
        [DispId(3510)]
        bool CalculateElementContactData { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3510)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3510)][param: In]set; }

        /// <summary>
        /// CalculateElementNonlinearData is at DispId 3512.
        /// </summary>
        [DispId(3512)]
        bool CalculateElementNonlinearData { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3512)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3512)][param: In]set; }

        /// <summary>
        /// RegionOfAMOverhangConstraint uses the same enum type as the other Region properties.
        /// </summary>
        [DispId(3439)]
        DSObjectTypes.DSExclusionParticipantType RegionOfAMOverhangConstraint { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3439)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3439)][param: In]set; }

        /// <summary>
        /// NonlinearAdaptivityAggressiveRemeshing is an enum at DispId 3319.
        /// </summary>
        [DispId(3319)]
        DSObjectTypes.DSNLADControlAggressiveRemeshing NonlinearAdaptivityAggressiveRemeshing { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3319)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3319)][param: In]set; }

        /// <summary>
        /// ResultFileCompression is read-only.
        /// </summary>
        [DispId(3499)]
        DSObjectTypes.DSResultFileCompressionType ResultFileCompression { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3499)]get; }

        /// <summary>
        /// InverseSolving is a flag, and InverseSolvingEndStep is a uint step number set
        /// separately.
        /// </summary>
        [DispId(3517)]
        bool InverseSolving { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3517)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3517)][param: In]set; }

        /// <summary>
        /// InverseSolvingEndStep is a read/write uint at DispId 3518.
        /// </summary>
        [DispId(3518)]
        uint InverseSolvingEndStep { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3518)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3518)][param: In]set; }

        /// <summary>
        /// The physics selector is the first argument, although it is named newVal, and the step
        /// number is second. get_UseTimeIntegrationByStep at 1011 takes only the step.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3519)]
        bool get_UseTimeIntegrationByPhysicsByStep([In] DSObjectTypes.DSPhysicsType newVal, [In] uint ulStepNumber);

        /// <summary>
        /// ContactSplit is an enum, and ContactSplitMaxNum is a uint limit.
        /// </summary>
        [DispId(3520)]
        DSObjectTypes.DSContactSplitType ContactSplit { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3520)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3520)][param: In]set; }

        /// <summary>
        /// ContactSplitMaxNum is a read/write uint at DispId 3521.
        /// </summary>
        [DispId(3521)]
        uint ContactSplitMaxNum { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3521)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3521)][param: In]set; }

        /// <summary>
        /// CalculateElementEulerAngles is a flag at DispId 3522.
        /// </summary>
        [DispId(3522)]
        bool CalculateElementEulerAngles { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3522)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3522)][param: In]set; }

        /// <summary>
        /// CalculateElementEnergies is a flag at DispId 3523.
        /// </summary>
        [DispId(3523)]
        bool CalculateElementEnergies { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3523)]get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3523)][param: In]set; }

        /// <summary>
        /// GetAMReferenceTemperatureValue is a method returning a double at 3524, separate from the
        /// AMReferenceTemperatureValue property at 3228. As the last member, it occupies the final
        /// vtable slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3524)]
        double GetAMReferenceTemperatureValue();
    }
}
