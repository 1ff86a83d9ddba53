/*
 * Declares a managed wrapper class for a COM coclass that implements IDSAnswerSetAuto, identified
 * by the CLSID in its Guid attribute. No member has a managed body: every one is extern and marked
 * InternalCall with the Runtime code type, so the CLR forwards each call to the native object.
 * Strings cross as BSTRs, most object results cross as IDispatch pointers wrapped in runtime
 * callable wrappers, and a few values cross as VARIANTs boxed into object. Most members carry a
 * DispId that must match the native type library, because late-bound callers find members by that
 * number. The class has no fields, so all state, and any order in which calls must be made, lives
 * in the native object.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.DSObjectTypes;
    
    /// <summary>
    /// ComImport together with FCanCreate lets `new _DSAnswerSetAutoClass()` ask COM to create an
    /// instance of the Guid's CLSID. ClassInterfaceType.None means no class interface is generated,
    /// so the native methods are reached through the implemented interface. Because of ComImport,
    /// the compiler requires every member here to be extern and allows no user-written constructor,
    /// so a managed body or helper cannot be added to this class. None of the members uses
    /// PreserveSig, so a failing HRESULT from the native side surfaces as a thrown exception,
    /// usually COMException, and not as a return value.
    /// </summary>
    [ComImport()]
    [Guid("8e498679-0fe9-412f-9077-72152812801a")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _DSAnswerSetAutoClass : IDSAnswerSetAuto {
        
        /// <summary>
        /// A read-write string property. On get, the returned BSTR is copied into a managed string
        /// and the marshaler frees the native copy. On set, a BSTR is allocated for the duration of
        /// the call. The get and set accessors both carry DispId 1, and a late-bound caller tells
        /// them apart by the property-get or property-put invoke kind.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        
        /// <summary>
        /// A read-only int with no setter, so an assignment fails at compile time. Nothing is
        /// cached on the managed side, so each read is a separate native call; when the value is
        /// needed many times in a loop, read it once into a local.
        /// </summary>
        [DispId(2)]
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(2)] get; }
        
        /// <summary>
        /// A read-only int. `Class` is a legal identifier in C# because only the lowercase `class`
        /// is a keyword.
        /// </summary>
        [DispId(3)]
        public virtual extern int Class { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(3)] get; }
        
        /// <summary>
        /// Returns the native IDispatch pointer wrapped as a plain object. To call members on it,
        /// cast it to a known interface or use `dynamic`, which binds through IDispatch at run
        /// time. The wrapper releases its native reference when it is finalized or passed to
        /// Marshal.ReleaseComObject.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// A read-only property that returns an IDispatch-wrapped object typed as object, read
        /// through DispId 5.
        /// </summary>
        [DispId(5)]
        public virtual extern object Children { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// DispIds are not numbered in declaration order. This property is 10, while 6 and 9 are
        /// not used by any member of this class, so DispIds cannot be inferred from position.
        /// </summary>
        [DispId(10)]
        public virtual extern object Results { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(10)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// An IDispatch-returning getter at DispId 11. The next property jumps to 104 before 12
        /// resumes, which shows that only the number, not the position in this file, ties a member
        /// to its native entry.
        /// </summary>
        [DispId(11)]
        public virtual extern object FrequencyGroup { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(11)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// A read-only IDispatch result at DispId 104. AddBucklingGroup at DispId 103 returns the
        /// same marshaled kind, but the code shows no link between the two.
        /// </summary>
        [DispId(104)]
        public virtual extern object BucklingGroup { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(104)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// One of four read-only IDispatch getters with adjacent DispIds 12 to 15. Each returns an
        /// object that must be cast or bound dynamically before use.
        /// </summary>
        [DispId(12)]
        public virtual extern object StructuralResults { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(12)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// A read-only IDispatch result at DispId 13.
        /// </summary>
        [DispId(13)]
        public virtual extern object ThermalResults { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(13)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// A read-only IDispatch result at DispId 14.
        /// </summary>
        [DispId(14)]
        public virtual extern object ShapeResults { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(14)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// A read-only IDispatch result at DispId 15. AddStressSafetyTool at DispId 31 returns the
        /// same marshaled kind.
        /// </summary>
        [DispId(15)]
        public virtual extern object StressSafetyTools { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(15)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// A read-write bool. In COM interop a bool crosses as VARIANT_BOOL, where true is -1 and
        /// false is 0, and the marshaler converts in both directions.
        /// </summary>
        [DispId(250)]
        public virtual extern bool ResultsAvailability { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(250)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(250)] [param: In()] set; }
        
        /// <summary>
        /// A read-write int. No range check exists on the managed side, so negative values such as
        /// -1 are sent to the native object unchanged.
        /// </summary>
        [DispId(16)]
        public virtual extern int MaxRefinementLoops { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(16)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(16)] [param: In()] set; }
        
        /// <summary>
        /// The enum crosses as its underlying integer. Casts to an enum are not validated in C#, so
        /// `(DSConvergenceControlType)99` is sent as 99 even if no member has that value.
        /// </summary>
        [DispId(213)]
        public virtual extern DSConvergenceControlType RefinementType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(213)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(213)] [param: In()] set; }
        
        /// <summary>
        /// A read-write int at DispId 214. It sits next to RefinementType at 213 and
        /// RefinementErrorBased at 215, but each is a separate native entry, and setting one does
        /// nothing managed to the others.
        /// </summary>
        [DispId(214)]
        public virtual extern int RefinementEnergyBased { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(214)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(214)] [param: In()] set; }
        
        /// <summary>
        /// A read-write int at DispId 215, sent without any managed range check.
        /// </summary>
        [DispId(215)]
        public virtual extern int RefinementErrorBased { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(215)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(215)] [param: In()] set; }
        
        /// <summary>
        /// A read-write bool marshaled as VARIANT_BOOL. The string property SaveMelmedexDBFileName
        /// at DispId 36 is separate, and no managed code links the two.
        /// </summary>
        [DispId(17)]
        public virtual extern bool SaveMelmedexDB { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(17)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(17)] [param: In()] set; }
        
        /// <summary>
        /// `DSObjectTypes.eObjectState` and the unqualified enum names used elsewhere resolve to
        /// the same namespace, because `DSObjectTypes` is looked up relative to the enclosing
        /// `Melmedex.Common.Interop` namespace. SolvingState and SolutionState return the same enum
        /// type through their own DispIds 175 and 207.
        /// </summary>
        [DispId(7)]
        public virtual extern DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(7)] get; }
        
        /// <summary>
        /// MarshalAs Struct means a VARIANT. The result is boxed into whatever managed type matches
        /// the VARIANT's tag, such as an int, a string or a COM wrapper, so check the runtime type
        /// before casting.
        /// </summary>
        [DispId(18)]
        public virtual extern object Branch { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(18)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        
        /// <summary>
        /// Takes no arguments and returns a new IDispatch-wrapped object typed as object. A caller
        /// that only wants the side effect still receives a wrapper, which it can release.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(24)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFatigueTool();
        
        /// <summary>
        /// piSelectMgr is passed as an IDispatch pointer. A runtime callable wrapper passes its
        /// native pointer, and a plain managed object is wrapped in a COM-callable wrapper. resType
        /// is unsigned, so an int needs a cast, and an unchecked `(uint)-1` becomes 4294967295 with
        /// no managed error.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(25)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddResult([In()] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In()] uint resType);
        
        /// <summary>
        /// A no-argument factory returning IDispatch, at DispId 26. FrequencyGroup at DispId 11
        /// returns the same marshaled kind.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(26)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFrequencyGroup();
        
        /// <summary>
        /// A no-argument factory at DispId 27. The read-only ParameterSet property uses DispId 8,
        /// and the code ties the two together only by name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(27)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddParameterSet();
        
        /// <summary>
        /// A no-argument factory at DispId 28, returning IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(28)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        
        /// <summary>
        /// A no-argument factory at DispId 29, returning IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(29)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();
        
        /// <summary>
        /// Takes an unsigned tool type. Values are passed through as raw numbers, and any check on
        /// them happens only natively.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(31)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddStressSafetyTool([In()] uint toolType);
        
        /// <summary>
        /// A void call with no arguments. Failure can only be seen as a thrown exception.
        /// FindAnswersType at DispId 208 is a separate read-only property of enum type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(32)]
        public virtual extern void FindAnswers();
        
        /// <summary>
        /// A read-only IDispatch getter at DispId 19, separate from AddComment at DispId 28.
        /// </summary>
        [DispId(19)]
        public virtual extern object Comments { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(19)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// A read-only IDispatch getter at DispId 20.
        /// </summary>
        [DispId(20)]
        public virtual extern object Figures { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(20)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// A read-only IDispatch getter at DispId 21. AddFatigueTool at DispId 24 returns the same
        /// marshaled kind.
        /// </summary>
        [DispId(21)]
        public virtual extern object FatigueTools { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(21)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// A read-write int, not a bool. Any integer is accepted and sent, so callers should not
        /// assume that only 0 and 1 cross.
        /// </summary>
        [DispId(33)]
        public virtual extern int UserAborted { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(33)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(33)] [param: In()] set; }
        
        /// <summary>
        /// A read-write string marshaled as BSTR. Setting null sends a null BSTR, which the native
        /// side may treat differently from an empty string.
        /// </summary>
        [DispId(36)]
        public virtual extern string SaveMelmedexDBFileName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(36)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(36)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        
        /// <summary>
        /// A read-write enum at DispId 37. GetSolverType at DispId 328 returns the same enum type
        /// through a separate method, and the code gives no guarantee that the two report the same
        /// value.
        /// </summary>
        [DispId(37)]
        public virtual extern DSObjectTypes.DSSolverType SolverType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(37)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(37)] [param: In()] set; }
        
        /// <summary>
        /// The first of four weak-spring settings, DispIds 111 and 176 to 178: two enums followed
        /// by two doubles. Each is an independent native property, and nothing here orders their
        /// setting.
        /// </summary>
        [DispId(111)]
        public virtual extern DSObjectTypes.DSWeakSpringsType UseWeakSprings { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(111)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(111)] [param: In()] set; }
        
        /// <summary>
        /// A read-write enum sent as its underlying integer without validation.
        /// </summary>
        [DispId(176)]
        public virtual extern DSObjectTypes.DSSpringsStiffnessType UseWeakSpringsStiffness { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(176)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(176)] [param: In()] set; }
        
        /// <summary>
        /// A read-write double passed as an 8-byte IEEE value. NaN and infinities pass through
        /// unchanged.
        /// </summary>
        [DispId(177)]
        public virtual extern double UseWeakSpringsFactor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(177)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(177)] [param: In()] set; }
        
        /// <summary>
        /// A read-write double at DispId 178, which follows UseWeakSpringsFactor at 177.
        /// </summary>
        [DispId(178)]
        public virtual extern double UseWeakSpringsValue { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(178)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(178)] [param: In()] set; }
        
        /// <summary>
        /// The progress argument is marshaled as Interface, meaning the IAnsProgress vtable itself
        /// rather than IDispatch, so a managed implementation must be COM-visible through that
        /// interface. The license string is copied into a BSTR for the call. The active object id
        /// is unsigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(100)]
        public virtual extern void SolveBranch([In()] [MarshalAs(UnmanagedType.BStr)] string license, [In()] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsProgress piProgress, [In()] uint iActiveObjectID);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(38)]
        public virtual extern void WriteInputFile([In()] [MarshalAs(UnmanagedType.BStr)] string filename, [In()] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsProgress piProgress);
        
        /// <summary>
        /// A read-write bool marshaled as VARIANT_BOOL.
        /// </summary>
        [DispId(102)]
        public virtual extern bool UseLargeDeformation { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(102)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(102)] [param: In()] set; }
        
        /// <summary>
        /// A read-write double with no managed check against negative or zero values.
        /// </summary>
        [DispId(179)]
        public virtual extern double TransientEndTime { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(179)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(179)] [param: In()] set; }
        
        /// <summary>
        /// A read-write enum. The DispIds 179 to 186 for this group of time and formulation
        /// settings are interleaved with the step counts at 140 to 144.
        /// </summary>
        [DispId(180)]
        public virtual extern DSObjectTypes.DSNonlinearFormulationType NonLinearFormulation { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(180)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(180)] [param: In()] set; }
        
        /// <summary>
        /// A read-write int sent unchanged.
        /// </summary>
        [DispId(181)]
        public virtual extern int ReformulationTolerance { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(181)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(181)] [param: In()] set; }
        
        /// <summary>
        /// A read-write enum at DispId 140. The per-sequence variant
        /// get_/set_SequenceAutoTimeStepping at DispId 168 takes an index and uses the same enum
        /// type.
        /// </summary>
        [DispId(140)]
        public virtual extern DSObjectTypes.DSAutoTimeSteppingType UseAutoTimeStepping { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(140)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(140)] [param: In()] set; }
        
        /// <summary>
        /// A read-write enum. The member name is spelled `TimeStepDefineby` with a lowercase b, and
        /// that exact spelling is what callers must use.
        /// </summary>
        [DispId(182)]
        public virtual extern DSObjectTypes.DSTimeStepDefineByType TimeStepDefineby { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(182)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(182)] [param: In()] set; }
        
        /// <summary>
        /// The unsigned step counts, DispIds 141 to 144, accept only non-negative values at compile
        /// time. Assigning an int variable needs a cast, and an unchecked cast of -5 becomes
        /// 4294967291.
        /// </summary>
        [DispId(141)]
        public virtual extern uint InitialSteps { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(141)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(141)] [param: In()] set; }
        
        /// <summary>
        /// DispId 143 comes before MaximumSteps at 142 in this file. Order here has no effect, and
        /// no managed code checks that the minimum is less than or equal to the maximum.
        /// </summary>
        [DispId(143)]
        public virtual extern uint MinimumSteps { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(143)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(143)] [param: In()] set; }
        
        /// <summary>
        /// An unsigned read-write count at DispId 142.
        /// </summary>
        [DispId(142)]
        public virtual extern uint MaximumSteps { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(142)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(142)] [param: In()] set; }
        
        /// <summary>
        /// An unsigned read-write count at DispId 144, with no managed relation enforced to the
        /// minimum or maximum.
        /// </summary>
        [DispId(144)]
        public virtual extern uint NumberOfSteps { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(144)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(144)] [param: In()] set; }
        
        /// <summary>
        /// The first of four read-write doubles, DispIds 183 to 186. Values such as a minimum
        /// larger than a maximum are not rejected by this wrapper.
        /// </summary>
        [DispId(183)]
        public virtual extern double InitialTimeStep { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(183)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(183)] [param: In()] set; }
        
        /// <summary>
        /// A read-write double at DispId 184.
        /// </summary>
        [DispId(184)]
        public virtual extern double MinimumTimeStep { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(184)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(184)] [param: In()] set; }
        
        /// <summary>
        /// A read-write double at DispId 185.
        /// </summary>
        [DispId(185)]
        public virtual extern double MaximumTimeStep { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(185)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(185)] [param: In()] set; }
        
        /// <summary>
        /// A read-write double at DispId 186.
        /// </summary>
        [DispId(186)]
        public virtual extern double TimeStep { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(186)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(186)] [param: In()] set; }
        
        /// <summary>
        /// A no-argument factory at DispId 103, returning IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(103)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddBucklingGroup();
        
        /// <summary>
        /// A no-argument factory at DispId 105. HarmonicTools at DispId 106 returns the same
        /// marshaled kind.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(105)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddHarmonicTool();
        
        /// <summary>
        /// A read-only IDispatch getter at DispId 106.
        /// </summary>
        [DispId(106)]
        public virtual extern object HarmonicTools { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(106)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// A read-only enum with no setter in this wrapper. It is read fresh from the native object
        /// on each access.
        /// </summary>
        [DispId(107)]
        public virtual extern DSObjectTypes.DSSolutionType AnalysisType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(107)] get; }
        
        /// <summary>
        /// A read-only unsigned value, not a bool, so compare it with numbers rather than treat it
        /// as true or false.
        /// </summary>
        [DispId(109)]
        public virtual extern uint NonLinear { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(109)] get; }
        
        /// <summary>
        /// A read-only IDispatch getter at DispId 110.
        /// </summary>
        [DispId(110)]
        public virtual extern object SolutionSummary { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(110)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// A read-only BSTR copied into a new managed string on every read.
        /// </summary>
        [DispId(116)]
        public virtual extern string WorkingDir { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(116)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        
        /// <summary>
        /// A read-write bool. ThermalResultFileLocation at DispId 187 is read-only, so the location
        /// can only be observed, not set, through this class.
        /// </summary>
        [DispId(201)]
        public virtual extern bool ThermalResultFileNameControl { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(201)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(201)] [param: In()] set; }
        
        /// <summary>
        /// A read-only BSTR at DispId 187.
        /// </summary>
        [DispId(187)]
        public virtual extern string ThermalResultFileLocation { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(187)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        
        /// <summary>
        /// A read-only bool at DispId 117. SolverMessage at DispId 174 is a separate string
        /// property with a similar name and a different type.
        /// </summary>
        [DispId(117)]
        public virtual extern bool SolverMessages { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(117)] get; }
        
        /// <summary>
        /// A void call with no arguments or return value. Any result is visible only through side
        /// effects in the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(118)]
        public virtual extern void DisplaySolverMessages();
        
        /// <summary>
        /// Same trailing three parameters as SolveBranch, preceded by a wait-type enum. The enum
        /// crosses as an integer, so an out-of-range cast value is sent unchecked.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(119)]
        public virtual extern void SolveBranch2([In()] DSObjectTypes.SolveBranchWaitType eWaitType, [In()] [MarshalAs(UnmanagedType.BStr)] string license, [In()] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsProgress piProgress, [In()] uint iActiveObjectID);
        
        /// <summary>
        /// The file-name collection is passed as an IAnsBSTRColl interface pointer rather than a
        /// managed array. Callers must build the collection through that COM type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(120)]
        public virtual extern void LoadRemoteResults([In()] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsBSTRColl bsOutPutFilenameColl);
        
        /// <summary>
        /// A read-only BSTR. AddSolveJobInJM and RemoveSolveJobFromJM also take a descriptor
        /// string, but the code does not connect them.
        /// </summary>
        [DispId(121)]
        public virtual extern string RemoteJobDescriptor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(121)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(123)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddContactTool([In()] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        
        /// <summary>
        /// A no-argument factory at DispId 124. SolutionInfoTools at DispId 125 returns the same
        /// marshaled kind.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(124)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddSolutionInfoTool();
        
        /// <summary>
        /// A read-only IDispatch getter at DispId 125.
        /// </summary>
        [DispId(125)]
        public virtual extern object SolutionInfoTools { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(125)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// A read-only IDispatch getter at DispId 126.
        /// </summary>
        [DispId(126)]
        public virtual extern object ContactTools { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(126)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// Takes a signed int. CopyProcessSettingsTo has the same signature at DispId 145, so
        /// swapping the two names still compiles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(127)]
        public virtual extern void CopyProcessSettingsFrom([In()] int val);
        
        /// <summary>
        /// Same parameter shape as CopyProcessSettingsFrom but a separate native entry, DispId 145.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(145)]
        public virtual extern void CopyProcessSettingsTo([In()] int val);
        
        /// <summary>
        /// A read-write enum sent as its underlying integer.
        /// </summary>
        [DispId(128)]
        public virtual extern DSObjectTypes.DSSolveProcessSiteType SolveProcessSite { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(128)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(128)] [param: In()] set; }
        
        /// <summary>
        /// A read-write BSTR at DispId 131.
        /// </summary>
        [DispId(131)]
        public virtual extern string CEMachineName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(131)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(131)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        
        /// <summary>
        /// A read-write enum at DispId 200, declared between the string properties at 131 and 132.
        /// </summary>
        [DispId(200)]
        public virtual extern DSObjectTypes.DSSolveJobAssignmentType JobAssignment { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(200)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(200)] [param: In()] set; }
        
        /// <summary>
        /// A queue name exposed as a string. CEQueueNameIndex at DispId 148 exposes an int of the
        /// same kind separately, and this wrapper does not keep the two in step.
        /// </summary>
        [DispId(132)]
        public virtual extern string CEQueueName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(132)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(132)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        
        /// <summary>
        /// An int index kept apart from the LSFQueueName string at DispId 134. Setting one does
        /// nothing on the managed side to the other.
        /// </summary>
        [DispId(147)]
        public virtual extern int LSFQueueNameIndex { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(147)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(147)] [param: In()] set; }
        
        /// <summary>
        /// A read-write int at DispId 148.
        /// </summary>
        [DispId(148)]
        public virtual extern int CEQueueNameIndex { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(148)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(148)] [param: In()] set; }
        
        /// <summary>
        /// A read-write bool at DispId 133.
        /// </summary>
        [DispId(133)]
        public virtual extern bool GetResultsAutomatically { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(133)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(133)] [param: In()] set; }
        
        /// <summary>
        /// A read-write BSTR at DispId 134.
        /// </summary>
        [DispId(134)]
        public virtual extern string LSFQueueName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(134)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(134)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        
        /// <summary>
        /// The first of five read-write string settings, DispIds 135 to 139. Each crosses as a BSTR
        /// copied in both directions.
        /// </summary>
        [DispId(135)]
        public virtual extern string UNIXMachineName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(135)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(135)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        
        /// <summary>
        /// A read-write BSTR at DispId 136.
        /// </summary>
        [DispId(136)]
        public virtual extern string UNIXLoginName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(136)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(136)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        
        /// <summary>
        /// A read-write BSTR at DispId 137, copied like the other string settings.
        /// </summary>
        [DispId(137)]
        public virtual extern string UNIXLoginPassword { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(137)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(137)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        
        /// <summary>
        /// DispId 139 is declared before UNIXSolveCommand at 138. Order here has no effect on
        /// binding.
        /// </summary>
        [DispId(139)]
        public virtual extern string UNIXWorkingDirectory { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(139)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(139)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        
        /// <summary>
        /// A read-write BSTR at DispId 138.
        /// </summary>
        [DispId(138)]
        public virtual extern string UNIXSolveCommand { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(138)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(138)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        
        /// <summary>
        /// A read-write bool at DispId 209. IsDistributedSolution at DispId 288 is a separate
        /// method, and the code gives no guarantee that the two agree.
        /// </summary>
        [DispId(209)]
        public virtual extern bool DistributedSolve { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(209)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(209)] [param: In()] set; }
        
        /// <summary>
        /// A read-write bool at DispId 129.
        /// </summary>
        [DispId(129)]
        public virtual extern bool PassLicenseToQueue { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(129)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(129)] [param: In()] set; }
        
        /// <summary>
        /// A read-write BSTR. The license parameter of the SolveBranch methods is passed separately
        /// on each call, and this property is not shown feeding it.
        /// </summary>
        [DispId(130)]
        public virtual extern string LicenseToUse { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(130)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(130)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        
        /// <summary>
        /// A no-argument factory at DispId 146. CommandEditors at DispId 152 returns the same
        /// marshaled kind.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(146)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddCommandEditor();
        
        /// <summary>
        /// Takes an IDispatch selection argument and returns IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(149)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddBeamTool([In()] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        
        /// <summary>
        /// A read-only IDispatch getter at DispId 150.
        /// </summary>
        [DispId(150)]
        public virtual extern object BeamTools { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(150)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// A read-write enum at DispId 151.
        /// </summary>
        [DispId(151)]
        public virtual extern DSObjectTypes.DSIncompleteSolutionType ReturnIncompleteSolution { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(151)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(151)] [param: In()] set; }
        
        /// <summary>
        /// A read-only IDispatch getter at DispId 152.
        /// </summary>
        [DispId(152)]
        public virtual extern object CommandEditors { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(152)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// A void call with no arguments at DispId 153. Like every member here, it can throw on a
        /// failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(153)]
        public virtual extern void StopRemoteSolution();
        
        /// <summary>
        /// A read-write int at DispId 154.
        /// </summary>
        [DispId(154)]
        public virtual extern int RefinementDepth { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(154)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(154)] [param: In()] set; }
        
        /// <summary>
        /// Same parameter list as AddResult but DispId 155. Both take the selection object and an
        /// unsigned type, so only the method name decides which native entry runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(155)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddResultTable([In()] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In()] uint resType);
        
        /// <summary>
        /// A read-only IDispatch getter at DispId 156.
        /// </summary>
        [DispId(156)]
        public virtual extern object ResultTables { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(156)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// A void call with no arguments at DispId 157.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(157)]
        public virtual extern void InquireRemoteSolution();
        
        /// <summary>
        /// A read-write bool at DispId 158.
        /// </summary>
        [DispId(158)]
        public virtual extern bool SolveInductance { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(158)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(158)] [param: In()] set; }
        
        /// <summary>
        /// A signed int, so zero and negative counts can be sent. Any meaning given to such values
        /// is decided natively.
        /// </summary>
        [DispId(161)]
        public virtual extern int NumberOfProcessesToUse { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(161)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(161)] [param: In()] set; }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(159)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddProbeTool([In()] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In()] DSObjectTypes.DSProbeResultType type);
        
        /// <summary>
        /// A read-only IDispatch getter at DispId 160.
        /// </summary>
        [DispId(160)]
        public virtual extern object ProbeTools { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(160)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// The first of five read-write bool flags. CalculateThermalFlux uses DispId 196 while the
        /// others use 162 to 165.
        /// </summary>
        [DispId(162)]
        public virtual extern bool CalculateStress { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(162)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(162)] [param: In()] set; }
        
        /// <summary>
        /// A read-write bool at DispId 163.
        /// </summary>
        [DispId(163)]
        public virtual extern bool CalculateStrain { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(163)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(163)] [param: In()] set; }
        
        /// <summary>
        /// A read-write bool at DispId 164.
        /// </summary>
        [DispId(164)]
        public virtual extern bool CalculateContact { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(164)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(164)] [param: In()] set; }
        
        /// <summary>
        /// A read-write bool at DispId 165.
        /// </summary>
        [DispId(165)]
        public virtual extern bool CalculateError { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(165)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(165)] [param: In()] set; }
        
        /// <summary>
        /// A read-write bool at DispId 196, apart from the range used by the other four flags.
        /// </summary>
        [DispId(196)]
        public virtual extern bool CalculateThermalFlux { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(196)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(196)] [param: In()] set; }
        
        /// <summary>
        /// Same four parameters as SolveBranch2, with the progress argument named pProgress, but it
        /// returns a BSTR that is converted to a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(166)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string SolveBranch3([In()] DSObjectTypes.SolveBranchWaitType eWaitType, [In()] [MarshalAs(UnmanagedType.BStr)] string license, [In()] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsProgress pProgress, [In()] uint iActiveObjectID);
        
        /// <summary>
        /// The count is unsigned while the sequence accessors below take a signed int index. A loop
        /// bounded by this count needs a cast: a count of 3 becomes `(int)3`, and a count above
        /// int.MaxValue would not fit.
        /// </summary>
        [DispId(167)]
        public virtual extern uint NumSequenceEntries { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(167)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(167)] [param: In()] set; }
        
        /// <summary>
        /// C# has no named indexed properties, so a COM property that takes an index appears as a
        /// get_/set_ method pair. Both halves share DispId 168, and late binding selects one by
        /// invoke kind.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(168)]
        public virtual extern DSObjectTypes.DSAutoTimeSteppingType get_SequenceAutoTimeStepping([In()] int index);
        
        /// <summary>
        /// The setter half of DispId 168, taking the index first and the new value second.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(168)]
        public virtual extern void set_SequenceAutoTimeStepping([In()] int index, [In()] DSObjectTypes.DSAutoTimeSteppingType newVal);
        
        /// <summary>
        /// The getter half of DispId 169, returning an unsigned count for the given int index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(169)]
        public virtual extern uint get_SequenceInitialSteps([In()] int index);
        
        /// <summary>
        /// The setter for DispId 169. The new value is unsigned, so negative ints need a cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(169)]
        public virtual extern void set_SequenceInitialSteps([In()] int index, [In()] uint newVal);
        
        /// <summary>
        /// The getter half of DispId 170.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(170)]
        public virtual extern uint get_SequenceMinimumSteps([In()] int index);
        
        /// <summary>
        /// The setter half of DispId 170.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(170)]
        public virtual extern void set_SequenceMinimumSteps([In()] int index, [In()] uint newVal);
        
        /// <summary>
        /// The getter half of DispId 171.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(171)]
        public virtual extern uint get_SequenceMaximumSteps([In()] int index);
        
        /// <summary>
        /// The setter half of DispId 171. No managed code checks it against the minimum at the same
        /// index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(171)]
        public virtual extern void set_SequenceMaximumSteps([In()] int index, [In()] uint newVal);
        
        /// <summary>
        /// The getter half of DispId 172.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(172)]
        public virtual extern uint get_SequenceNumberOfSteps([In()] int index);
        
        /// <summary>
        /// The setter half of DispId 172.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(172)]
        public virtual extern void set_SequenceNumberOfSteps([In()] int index, [In()] uint newVal);
        
        /// <summary>
        /// A read-write enum at DispId 173.
        /// </summary>
        [DispId(173)]
        public virtual extern DSObjectTypes.DSTimeType TimeType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(173)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(173)] [param: In()] set; }
        
        /// <summary>
        /// A read-only string, distinct from the bool SolverMessages at DispId 117.
        /// </summary>
        [DispId(174)]
        public virtual extern string SolverMessage { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(174)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        
        /// <summary>
        /// A read-only object-state enum at DispId 175, one of three such reads alongside State at
        /// 7 and SolutionState at 207.
        /// </summary>
        [DispId(175)]
        public virtual extern DSObjectTypes.eObjectState SolvingState { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(175)] get; }
        
        /// <summary>
        /// An unsigned count. get_SolvedTimePoint takes a signed index, so loops need the same cast
        /// as the sequence accessors.
        /// </summary>
        [DispId(188)]
        public virtual extern uint NumSolvedTimePoints { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(188)] get; }
        
        /// <summary>
        /// Returns a VARIANT boxed into object, so the element type is known only at run time.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(189)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_SolvedTimePoint([In()] int index);
        
        /// <summary>
        /// A void call with no arguments at DispId 190.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(190)]
        public virtual extern void ResetDefaults();
        
        /// <summary>
        /// The location is sent as a BSTR. Any parsing of it is done natively.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(191)]
        public virtual extern void SaveXML([In()] [MarshalAs(UnmanagedType.BStr)] string url);
        
        /// <summary>
        /// The same signature as SaveXML, at DispId 192.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(192)]
        public virtual extern void LoadXML([In()] [MarshalAs(UnmanagedType.BStr)] string url);
        
        [DispId(194)]
        public virtual extern uint NumResultTimePoints { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(194)] get; }
        
        /// <summary>
        /// Returns a VARIANT as a boxed object, taking a signed int index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(195)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_ResultTimePoint([In()] int index);
        
        /// <summary>
        /// A read-write enum at DispId 197.
        /// </summary>
        [DispId(197)]
        public virtual extern DSObjectTypes.DSMemorySettingsType UseMemorySettings { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(197)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(197)] [param: In()] set; }
        
        /// <summary>
        /// A read-write int at DispId 198. The wrapper does not tie it to the UseMemorySettings
        /// enum.
        /// </summary>
        [DispId(198)]
        public virtual extern int UseMemorySettingsManualWSValue { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(198)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(198)] [param: In()] set; }
        
        /// <summary>
        /// A read-write int at DispId 199.
        /// </summary>
        [DispId(199)]
        public virtual extern int UseMemorySettingsManualDBValue { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(199)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(199)] [param: In()] set; }
        
        /// <summary>
        /// A read-only IDispatch getter at DispId 8.
        /// </summary>
        [DispId(8)]
        public virtual extern object ParameterSet { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(8)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// Takes only a progress interface and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(202)]
        public virtual extern void CalculateResults([In()] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsProgress piProgress);
        
        /// <summary>
        /// A parameterless method returning a bool marshaled as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(206)]
        public virtual extern bool HasDependentSolves();
        
        /// <summary>
        /// A read-only object-state enum at DispId 207.
        /// </summary>
        [DispId(207)]
        public virtual extern DSObjectTypes.eObjectState SolutionState { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(207)] get; }
        
        /// <summary>
        /// A read-only enum at DispId 208.
        /// </summary>
        [DispId(208)]
        public virtual extern DSObjectTypes.DSFindAnswersType FindAnswersType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(208)] get; }
        
        /// <summary>
        /// A read-only IDispatch getter at DispId 210. AddImage at DispId 211 returns the same
        /// marshaled kind.
        /// </summary>
        [DispId(210)]
        public virtual extern object Images { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(210)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// A no-argument factory at DispId 211.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(211)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();
        
        /// <summary>
        /// Mixes an unsigned result type with a signed responseType, so their ranges differ. A
        /// negative responseType is legal while a negative resType needs a cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(212)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddResultChart([In()] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In()] uint resType, [In()] int responseType);
        
        /// <summary>
        /// The same parameter types as AddProbeTool, but a different native entry, DispId 216.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(216)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddResultProbe([In()] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In()] DSObjectTypes.DSProbeResultType probeType);
        
        /// <summary>
        /// This method carries no DispId attribute, so late-bound callers cannot find it by a
        /// number declared here. Early-bound calls still go through the implemented interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SyncResultsInFolder([In()] [MarshalAs(UnmanagedType.BStr)] string bsFilename, [In()] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsProgress piProgress);
        
        /// <summary>
        /// A read-only signed int. Its values have no managed enum, so callers compare raw numbers.
        /// </summary>
        [DispId(217)]
        public virtual extern int SolverFeedbackCode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(217)] get; }
        
        /// <summary>
        /// Takes a single signed int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(219)]
        public virtual extern void UpdatePostResults([In()] int lDSId);
        
        /// <summary>
        /// A set-only string property: reading it fails at compile time, and only the BSTR put
        /// direction exists.
        /// </summary>
        [DispId(220)]
        public virtual extern string SyncResultFilePrefix { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(220)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        
        /// <summary>
        /// Takes an IDispatch selection argument at DispId 221.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(221)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddCustomResult([In()] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        
        /// <summary>
        /// DispId 223 here and 222 for ReadResultFile are declared in reverse order, which has no
        /// effect on binding.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(223)]
        public virtual extern bool DoesResultFileExist();
        
        /// <summary>
        /// Returns a BSTR that is copied into a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(222)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ReadResultFile();
        
        /// <summary>
        /// Five consecutive string parameters of the same type, so swapped arguments still compile.
        /// Named arguments such as `bsExpression:` guard against that.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(224)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddPreDefinedCustomResult([In()] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In()] [MarshalAs(UnmanagedType.BStr)] string bsType, [In()] [MarshalAs(UnmanagedType.BStr)] string bsComp, [In()] [MarshalAs(UnmanagedType.BStr)] string bsExpression, [In()] [MarshalAs(UnmanagedType.BStr)] string bsWBUnitTypeInt, [In()] [MarshalAs(UnmanagedType.BStr)] string bsIdentifier);
        
        /// <summary>
        /// DispIds from 10000 upward are used for CellId, DisplayName and the tag members. CellId
        /// is the only read-write one among them.
        /// </summary>
        [DispId(10000)]
        public virtual extern string CellId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(10000)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(10000)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        
        /// <summary>
        /// A read-only BSTR at DispId 10001.
        /// </summary>
        [DispId(10001)]
        public virtual extern string DisplayName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(10001)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        
        /// <summary>
        /// Takes only a progress interface at DispId 225.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(225)]
        public virtual extern void GenerateAdaptedMesh([In()] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsProgress piProgress);
        
        /// <summary>
        /// The first of four void, parameterless calls with adjacent DispIds 226 to 229. Their
        /// signatures are identical, so calling the wrong one is not caught at compile time.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(226)]
        public virtual extern void ResetSolution();
        
        /// <summary>
        /// A void, parameterless call at DispId 227.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(227)]
        public virtual extern void ClearSolution();
        
        /// <summary>
        /// A void, parameterless call at DispId 228.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(228)]
        public virtual extern void ResetResults();
        
        /// <summary>
        /// A void, parameterless call at DispId 229.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(229)]
        public virtual extern void ClearResults();
        
        /// <summary>
        /// Returns a BSTR and also passes back an IDispatch object through an out parameter. The
        /// caller must supply an out variable, which receives a wrapper or null. The bool crosses
        /// as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(230)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string UpdateSolution([In()] [MarshalAs(UnmanagedType.BStr)] string solveHandlerName, [In()] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsProgress piProgress, [In()] bool vbDesignPointUpdate, [MarshalAs(UnmanagedType.IDispatch)] out object ppDCSJobInfoDisp);
        
        /// <summary>
        /// Takes only a progress interface at DispId 231.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(231)]
        public virtual extern void UpdateResults([In()] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsProgress piProgress);
        
        /// <summary>
        /// Carries no DispId, unlike WriteInputFile at DispId 38, even though both have the same
        /// parameter list.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void WriteInputFile2([In()] [MarshalAs(UnmanagedType.BStr)] string filename, [In()] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsProgress piProgress);
        
        /// <summary>
        /// A read-only bool at DispId 235.
        /// </summary>
        [DispId(235)]
        public virtual extern bool IsConvergencePresent { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(235)] get; }
        
        /// <summary>
        /// A read-write bool at DispId 236.
        /// </summary>
        [DispId(236)]
        public virtual extern bool AsyncJobInSynchronousMode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(236)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(236)] [param: In()] set; }
        
        /// <summary>
        /// A parameterless method returning a bool. ExportResults at DispId 238 is a separate call,
        /// and the code shows no order between them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(237)]
        public virtual extern bool ShouldExportResults();
        
        /// <summary>
        /// Takes only a progress interface at DispId 238.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(238)]
        public virtual extern void ExportResults([In()] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsProgress piProgress);
        
        /// <summary>
        /// A void, parameterless call at DispId 239.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(239)]
        public virtual extern void ClearRemoteJobInformation();
        
        /// <summary>
        /// A read-only enum at DispId 240.
        /// </summary>
        [DispId(240)]
        public virtual extern DSObjectTypes.DSOutcomeType SolutionOutcomeType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(240)] get; }
        
        /// <summary>
        /// A read-only double, read fresh on each access.
        /// </summary>
        [DispId(241)]
        public virtual extern double SolutionTimeAchieved { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(241)] get; }
        
        /// <summary>
        /// Three strings and a signed int port. The port is not range-checked here, so -1 or 70000
        /// would be sent as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(242)]
        public virtual extern void SetCouplingServiceConnectionInformation([In()] [MarshalAs(UnmanagedType.BStr)] string couplingServiceIdentifier, [In()] [MarshalAs(UnmanagedType.BStr)] string couplingServiceHost, [In()] int couplingServicePort, [In()] [MarshalAs(UnmanagedType.BStr)] string couplingLicensingId);
        
        /// <summary>
        /// A void, parameterless call at DispId 243.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(243)]
        public virtual extern void InvalidateSolution();
        
        /// <summary>
        /// A void, parameterless call at DispId 244.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(244)]
        public virtual extern void InterruptRemoteSolution();
        
        /// <summary>
        /// Takes an IDispatch selection argument at DispId 245.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(245)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddDAResult([In()] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        
        /// <summary>
        /// A read-only enum at DispId 249.
        /// </summary>
        [DispId(249)]
        public virtual extern DSObjectTypes.DSModalResultsCase ModalResultsCase { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(249)] get; }
        
        /// <summary>
        /// A tag read by unsigned index, unlike the signed indexes of the sequence accessors. Both
        /// halves of this pair share DispId 10006.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In()] uint index);
        
        /// <summary>
        /// The setter half of DispId 10006, taking the index first and the BSTR value second.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(10006)]
        public virtual extern void set_Tag([In()] uint index, [In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// Takes a single BSTR at DispId 10003.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(10003)]
        public virtual extern void AddTag([In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// Takes a single BSTR at DispId 10004.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(10004)]
        public virtual extern void RemoveTag([In()] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>
        /// A read-only parameterized property exposed as a method. There is no set_IsTagInUse, and
        /// the bool result crosses as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(10005)]
        public virtual extern bool get_IsTagInUse([In()] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// An unsigned count, matching the unsigned index of get_Tag, so no cast is needed to loop
        /// over it.
        /// </summary>
        [DispId(10002)]
        public virtual extern uint TagCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(10002)] get; }
        
        /// <summary>
        /// A no-argument factory at DispId 251.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(251)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFractureTool();
        
        /// <summary>
        /// A read-write int at DispId 252. No managed check relates it to
        /// CyclicSectorDisplayRangeBegin.
        /// </summary>
        [DispId(252)]
        public virtual extern int CyclicSectorDisplayRangeSize { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(252)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(252)] [param: In()] set; }
        
        /// <summary>
        /// A read-write int at DispId 253.
        /// </summary>
        [DispId(253)]
        public virtual extern int CyclicSectorDisplayRangeBegin { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(253)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(253)] [param: In()] set; }
        
        /// <summary>
        /// A read-write int at DispId 254.
        /// </summary>
        [DispId(254)]
        public virtual extern int CyclicPostMethod { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(254)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(254)] [param: In()] set; }
        
        /// <summary>
        /// A lowercase method name that callers must use exactly as written. It takes no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(255)]
        public virtual extern void setNotDPUpdate();
        
        /// <summary>
        /// A single bool marshaled as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(256)]
        public virtual extern void setJobHPCInfo([In()] bool vbRunningAsPartOfRsmJobOnHpc);
        
        /// <summary>
        /// A void, parameterless call at DispId 257.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(257)]
        public virtual extern void DisconnectRSMJob();
        
        /// <summary>
        /// A read-only IDispatch getter at DispId 258.
        /// </summary>
        [DispId(258)]
        public virtual extern object CustomResults { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(258)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// A read-only IDispatch getter at DispId 259.
        /// </summary>
        [DispId(259)]
        public virtual extern object ResultProbe { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(259)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// Unlike most getters here, this one is typed as the IDSJobProgressMap interface and
        /// marshaled as Interface, so callers get that type directly without casting from object.
        /// </summary>
        [DispId(260)]
        public virtual extern IDSJobProgressMap JobProgressMap { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(260)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        
        /// <summary>
        /// A read-write int at DispId 261.
        /// </summary>
        [DispId(261)]
        public virtual extern int WsheetSolCMenu { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(261)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(261)] [param: In()] set; }
        
        /// <summary>
        /// Same signature as AddCustomResult but a separate native entry, DispId 262.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(262)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddCustomResultForACT([In()] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        
        /// <summary>
        /// Takes an IDispatch selection argument at DispId 263.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(263)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddBoltTool([In()] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        
        /// <summary>
        /// A read-only IDispatch getter at DispId 264.
        /// </summary>
        [DispId(264)]
        public virtual extern object BoltTools { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(264)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// A read-write enum at DispId 265.
        /// </summary>
        [DispId(265)]
        public virtual extern DSObjectTypes.DSPostProcessingMeshSourceType PostProcessingMeshSource { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(265)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(265)] [param: In()] set; }
        
        /// <summary>
        /// A read-write bool at DispId 266.
        /// </summary>
        [DispId(266)]
        public virtual extern bool PostProcessingBeamStress { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(266)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(266)] [param: In()] set; }
        
        /// <summary>
        /// DispId 352 is far from its neighbours, which again shows that declaration order does not
        /// follow dispatch numbers.
        /// </summary>
        [DispId(352)]
        public virtual extern DSObjectTypes.DSModalFrequencyDisplay ModalFrequencyDisplay { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(352)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(352)] [param: In()] set; }
        
        /// <summary>
        /// Takes three COM collections and a progress interface and returns a BSTR. The collections
        /// must be built as those COM types, not as managed arrays.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(267)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GenerateCDBFilesFromResultTime([In()] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsDoubleColl pdTimeColl, [In()] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsDoubleColl pdScaleFactorColl, [In()] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsBSTRColl pbsMeshFileColl, [In()] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsProgress piProgress);
        
        /// <summary>
        /// Mirrors the method above but takes its first collection as IAnsIntColl instead of
        /// IAnsDoubleColl.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(268)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GenerateCDBFilesFromResultMode([In()] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsIntColl piModeColl, [In()] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsDoubleColl pdScaleFactorColl, [In()] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsBSTRColl pbsMeshFileColl, [In()] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsProgress piProgress);
        
        /// <summary>
        /// Takes a single string collection interface at DispId 357.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(357)]
        public virtual extern void ExportProtoProperties([In()] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsBSTRColl pbsMeshFileColl);
        
        /// <summary>
        /// The collection is passed as a bare IDispatch object rather than a typed interface, so
        /// the compiler accepts any object. BulkCreateProbeResultsForContactRegions instead takes a
        /// typed IAnsUINTColl. Returns a signed int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(269)]
        public virtual extern int AddGroupedScopedACPResults([In()] uint iResultType, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pIAnsUINTColl);
        
        /// <summary>
        /// A void, parameterless call at DispId 270. RefreshSelectedCNDTrackerData at 273 has the
        /// same shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(270)]
        public virtual extern void RefreshCNDTrackerData();
        
        /// <summary>
        /// Like AddGroupedScopedACPResults, it takes the collection as IDispatch, but without a
        /// result type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(271)]
        public virtual extern int AddGroupedScopedCustomResult([In()] [MarshalAs(UnmanagedType.IDispatch)] object pIAnsUINTColl);
        
        /// <summary>
        /// A void, parameterless call at DispId 273.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(273)]
        public virtual extern void RefreshSelectedCNDTrackerData();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(272)]
        public virtual extern void CreateProbeResultsForContactRegions([In()] uint contactRegionObjId, [In()] DSObjectTypes.DSProbeResultType eProbeType);
        
        /// <summary>
        /// Takes no selection argument, unlike AddContactTool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(274)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddContactToolWithWorksheetScoping();
        
        /// <summary>
        /// Takes an unsigned tool type, the same way AddStressSafetyTool does.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(275)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddCompositeFailureTool([In()] uint toolType);
        
        /// <summary>
        /// A read-only IDispatch getter at DispId 282.
        /// </summary>
        [DispId(282)]
        public virtual extern object CompositeFailureTools { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(282)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// The first of three read-only doubles at DispIds 276 to 278. Each read is a separate
        /// native call.
        /// </summary>
        [DispId(276)]
        public virtual extern double ElapsedRunTime { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(276)] get; }
        
        /// <summary>
        /// A read-only double at DispId 277.
        /// </summary>
        [DispId(277)]
        public virtual extern double MemoryUsed { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(277)] get; }
        
        /// <summary>
        /// A read-only double at DispId 278.
        /// </summary>
        [DispId(278)]
        public virtual extern double ResultFileSize { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(278)] get; }
        
        /// <summary>
        /// A no-argument factory at DispId 279.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(279)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddExpansionSettings();
        
        /// <summary>
        /// A read-write enum at DispId 280.
        /// </summary>
        [DispId(280)]
        public virtual extern DSObjectTypes.DSDistributedPostBehavior DistributedPostProcessing { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(280)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(280)] [param: In()] set; }
        
        /// <summary>
        /// Returns a signed int status from the native call. TransformIfNeeded at DispId 345 has
        /// the same signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(281)]
        public virtual extern int MeshIfNeeded([In()] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsProgress piProgress);
        
        /// <summary>
        /// The first of many parameterless getters, DispIds 283 to 301, that return numbers, bools
        /// or enums computed natively on each call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(283)]
        public virtual extern double GetMemoryAvailable();
        
        /// <summary>
        /// Returns an unsigned count at DispId 284.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(284)]
        public virtual extern uint GetNumCoresAvailable();
        
        /// <summary>
        /// Returns an unsigned count at DispId 285.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(285)]
        public virtual extern uint GetNumProcRequested();
        
        /// <summary>
        /// Returns an unsigned count at DispId 286.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(286)]
        public virtual extern uint GetNumGPURequested();
        
        /// <summary>
        /// Returns an unsigned number rather than an enum, so callers compare raw values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(287)]
        public virtual extern uint GetSolverOSType();
        
        /// <summary>
        /// Returns a bool at DispId 288.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(288)]
        public virtual extern bool IsDistributedSolution();
        
        /// <summary>
        /// Returns a bool at DispId 289.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(289)]
        public virtual extern bool IsGPUAccelerationRequested();
        
        /// <summary>
        /// Returns a bool at DispId 290.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(290)]
        public virtual extern bool IsDataExtractionComplete();
        
        /// <summary>
        /// Returns an enum at DispId 291. Any integer the native side returns is accepted, even one
        /// without a named member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(291)]
        public virtual extern DSObjectTypes.DSGPUType GetGPUType();
        
        /// <summary>
        /// Returns an enum at DispId 292.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(292)]
        public virtual extern DSObjectTypes.DSMPIType GetMPIType();
        
        /// <summary>
        /// Returns an unsigned count at DispId 293.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(293)]
        public virtual extern uint GetNumMachinesRequested();
        
        /// <summary>
        /// Returns a double at DispId 294.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(294)]
        public virtual extern double GetMainThreadCPUTime();
        
        /// <summary>
        /// Returns a double at DispId 295.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(295)]
        public virtual extern double GetAllThreadsCPUTime();
        
        /// <summary>
        /// Returns a bool at DispId 298.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(298)]
        public virtual extern bool IsEigenSolver();
        
        /// <summary>
        /// Returns an enum at DispId 299.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(299)]
        public virtual extern DSObjectTypes.DSEquationSolverType GetEquationSolverType();
        
        /// <summary>
        /// Returns an enum at DispId 300.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(300)]
        public virtual extern DSObjectTypes.DSEigenSolverType GetEigenSolverType();
        
        /// <summary>
        /// Returns a bool at DispId 301.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(301)]
        public virtual extern bool IsUnsymmetricMatrixSolve();
        
        /// <summary>
        /// A no-argument factory at DispId 296, numbered below the getters just above it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(296)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddResponsePSDTool();
        
        /// <summary>
        /// A read-write bool at DispId 297.
        /// </summary>
        [DispId(297)]
        public virtual extern bool PostProcessingLiveStress { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(297)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(297)] [param: In()] set; }
        
        /// <summary>
        /// A read-write enum at DispId 302.
        /// </summary>
        [DispId(302)]
        public virtual extern DSObjectTypes.DSExportShapeFileOptions ExportShapeFile { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(302)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(302)] [param: In()] set; }
        
        /// <summary>
        /// A read-write unsigned value at DispId 303.
        /// </summary>
        [DispId(303)]
        public virtual extern uint OptimizedShapeForResult { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(303)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(303)] [param: In()] set; }
        
        /// <summary>
        /// Has no DispId and reports two separate statuses through out bools. The caller must
        /// declare both, and each reports on its own file name argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void WriteTopologyOptimizationSolvedModelFiles([In()] [MarshalAs(UnmanagedType.BStr)] string bstrSTLname, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrPMDBname, out bool pSTLStatus, out bool pPMDBStatus);
        
        /// <summary>
        /// Has no DispId and returns its status through a single out bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void WriteTopologyOptimizationOutputFiles([In()] [MarshalAs(UnmanagedType.BStr)] string bstrFileNameWithoutExtension, [In()] DSObjectTypes.DSTopologyOptimizationOutputs export_type, out bool export_status);
        
        /// <summary>
        /// Takes one descriptor string. RemoveSolveJobFromJM has the same signature at DispId 305.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(304)]
        public virtual extern void AddSolveJobInJM([In()] [MarshalAs(UnmanagedType.BStr)] string bsDescriptor);
        
        /// <summary>
        /// Takes one descriptor string at DispId 305.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(305)]
        public virtual extern void RemoveSolveJobFromJM([In()] [MarshalAs(UnmanagedType.BStr)] string bsDescriptor);
        
        /// <summary>
        /// Takes an enum and a bool marshaled as VARIANT_BOOL, and returns a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(306)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ReadElementInfoFromResultFile([In()] DSObjectTypes.DSSolverComponentTypeEnum type, [In()] bool vbCompressData);
        
        /// <summary>
        /// A read-only IDispatch getter at DispId 308.
        /// </summary>
        [DispId(308)]
        public virtual extern object FeederEnvironmentList { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(308)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// A read-only unsigned value at DispId 309.
        /// </summary>
        [DispId(309)]
        public virtual extern uint CustomFeedersType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(309)] get; }
        
        /// <summary>
        /// A parameterless method returning a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(310)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ReadFEAComponentInfoFromResultFile();
        
        /// <summary>
        /// Hidden from IntelliSense by EditorBrowsable Never. The IntPtr is passed by value, so the
        /// address itself is not copied back: any data returns only through memory it points at,
        /// which the caller allocates and frees.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(311)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern uint get_ResultTimePoints([Out()] IntPtr pTimePoints);
        
        /// <summary>
        /// Has no DispId and returns a typed IAnsIntColl interface rather than an IDispatch object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AnsCoreObjects.IAnsIntColl CreateResultsAtAllSets([In()] uint resId);
        
        /// <summary>
        /// A read-write bool at DispId 312.
        /// </summary>
        [DispId(312)]
        public virtual extern bool DoMeshRefinement { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(312)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(312)] [param: In()] set; }
        
        /// <summary>
        /// A read-write enum at DispId 313.
        /// </summary>
        [DispId(313)]
        public virtual extern DSObjectTypes.DSMeshRefinementType MeshRefinementType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(313)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(313)] [param: In()] set; }
        
        /// <summary>
        /// A read-write double. No managed check enforces that it stays below TopoRefinementUpper,
        /// so the two can be set in either order.
        /// </summary>
        [DispId(314)]
        public virtual extern double TopoRefinementLower { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(314)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(314)] [param: In()] set; }
        
        /// <summary>
        /// A read-write double at DispId 315.
        /// </summary>
        [DispId(315)]
        public virtual extern double TopoRefinementUpper { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(315)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(315)] [param: In()] set; }
        
        /// <summary>
        /// Returns a VARIANT boxed into object, so its concrete type must be checked at run time.
        /// </summary>
        [DispId(316)]
        public virtual extern object NodeElemDataSet { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(316)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        
        /// <summary>
        /// A void, parameterless call at DispId 317.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(317)]
        public virtual extern void AddResultPlotsToRepository();
        
        /// <summary>
        /// A void, parameterless call at DispId 318.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(318)]
        public virtual extern void PauseResultPlotsInRepository();
        
        /// <summary>
        /// Both results come back through out parameters. The string is copied from a BSTR that the
        /// marshaler frees, and the bool is converted from VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(319)]
        public virtual extern void GetResultFileName([MarshalAs(UnmanagedType.BStr)] out string pResultFileName, out bool pIsDistributedPostForced);
        
        /// <summary>
        /// Despite the name, its only parameter is an out string, so the caller always receives a
        /// value and passes nothing in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(320)]
        public virtual extern void SetUpReaderOptions([MarshalAs(UnmanagedType.BStr)] out string pResultFileName);
        
        /// <summary>
        /// Returns an unsigned count at DispId 321.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(321)]
        public virtual extern uint GetNumVirtualCoresAvailable();
        
        /// <summary>
        /// Returns a double at DispId 322.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(322)]
        public virtual extern double GetElapsedTime();
        
        /// <summary>
        /// Returns a double at DispId 323. MemoryUsed at DispId 277 is a separate read-only
        /// property of the same type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(323)]
        public virtual extern double GetTotalMemoryUsed();
        
        /// <summary>
        /// Returns a double at DispId 325. DispId 324 is not used by any member here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(325)]
        public virtual extern double GetElementLoadBalRatio();
        
        /// <summary>
        /// Returns a BSTR at DispId 326.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(326)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetProcessorModel();
        
        /// <summary>
        /// Returns a BSTR at DispId 327.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(327)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetOperatingSystem();
        
        /// <summary>
        /// The method form of the SolverType property's enum type, with its own DispId 328.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(328)]
        public virtual extern DSObjectTypes.DSSolverType GetSolverType();
        
        /// <summary>
        /// Returns a BSTR at DispId 329.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(329)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLicense();
        
        /// <summary>
        /// Returns an unsigned count at DispId 330.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(330)]
        public virtual extern uint GetNodes();
        
        /// <summary>
        /// Returns an unsigned count at DispId 331.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(331)]
        public virtual extern uint GetElements();
        
        /// <summary>
        /// Returns a string rather than the bool that IsGPUAccelerationRequested gives.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(332)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetGpuAcceleration();
        
        /// <summary>
        /// Returns an unsigned count at DispId 333.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(333)]
        public virtual extern uint GetLicenseCoresAvailable();
        
        /// <summary>
        /// Void and parameterless, unlike the surrounding Get methods, so it returns no statistics
        /// to the caller directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(334)]
        public virtual extern void GetSolutionStatistics();
        
        /// <summary>
        /// Returns an unsigned value, not the WBUnitSystemType enum used by ResultFileUnitSystem.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(335)]
        public virtual extern uint GetSolutionUnitSystem();
        
        /// <summary>
        /// Returns a bool at DispId 336.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(336)]
        public virtual extern bool GetIOBound();
        
        /// <summary>
        /// Returns a bool at DispId 337.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(337)]
        public virtual extern bool GetIsLatticeOptimization();
        
        /// <summary>
        /// Returns a double at DispId 338.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(338)]
        public virtual extern double GetIOWrite();
        
        /// <summary>
        /// Returns a double at DispId 339.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(339)]
        public virtual extern double GetIORead();
        
        /// <summary>
        /// Takes only a progress interface, like CalculateResults, but it is a separate native
        /// entry at DispId 340.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(340)]
        public virtual extern void CalculateRemoteResults([In()] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsProgress piProgress);
        
        /// <summary>
        /// Takes a single bool marshaled as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(341)]
        public virtual extern void EnableRemoteResults([In()] bool val);
        
        /// <summary>
        /// A void, parameterless call at DispId 342.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(342)]
        public virtual extern void DownloadRemotePostInformation();
        
        /// <summary>
        /// Returns a bool at DispId 343.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(343)]
        public virtual extern bool IsExpansionAvailable();
        
        /// <summary>
        /// Returns a bool at DispId 344.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(344)]
        public virtual extern bool GetIsLevelSet();
        
        /// <summary>
        /// Same signature as MeshIfNeeded, returning a signed int status.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(345)]
        public virtual extern int TransformIfNeeded([In()] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsProgress piProgress);
        
        /// <summary>
        /// The argument is a dispatch id given as an int. For example, 179 is the DispId this class
        /// gives to TransientEndTime. The returned int comes from the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(346)]
        public virtual extern int get_UnitTypeByDispid([In()] int dispid);
        
        /// <summary>
        /// Takes a dispatch id as an int and returns a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(347)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_UnitStringByDispid([In()] int dispid);
        
        /// <summary>
        /// Takes a dispatch id as an int and returns a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(348)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In()] int dispid);
        
        /// <summary>
        /// Returns its only result through an out bool instead of a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(350)]
        public virtual extern void GetAllowRemotePost(out bool pAllowRemotePost);
        
        /// <summary>
        /// Three string collections of the same interface type come one after another, so passing
        /// them in the wrong order still compiles. The final bool crosses as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(351)]
        public virtual extern void GenerateCDBFile([In()] [MarshalAs(UnmanagedType.BStr)] string filename, [In()] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsProgress piProgress, [In()] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsBSTRColl beforeCommands, [In()] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsBSTRColl afterCommands, [In()] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsBSTRColl auxiliaryFiles, [In()] bool vbBlockedFormat);
        
        /// <summary>
        /// Takes a signed int load step and returns a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(353)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_AMStepIdentifierAtLoadStep([In()] int iLoadStep);
        
        /// <summary>
        /// Returns a bool at DispId 354.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(354)]
        public virtual extern bool GetMSUPHarmonicAnalysis();
        
        /// <summary>
        /// Returns a double at DispId 355.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(355)]
        public virtual extern double GetTimeToCombineDistributedFiles();
        
        /// <summary>
        /// The criterion type enum crosses as an integer, and the result is an IDispatch-wrapped
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(356)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddTopoCriterion([In()] DSObjectTypes.DSTopoCriterionType type);
        
        /// <summary>
        /// Returns a single string through an out parameter at DispId 358.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(358)]
        public virtual extern void GetAnalysisDataSpecFile([MarshalAs(UnmanagedType.BStr)] out string pResultFileName);
        
        /// <summary>
        /// Returns a bool at DispId 359.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(359)]
        public virtual extern bool GetHasShapeOptimization();
        
        /// <summary>
        /// Returns a bool at DispId 360.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(360)]
        public virtual extern bool GetIsX17TopologyOptimization();
        
        /// <summary>
        /// A read-write BSTR at DispId 361.
        /// </summary>
        [DispId(361)]
        public virtual extern string RemotePostHost { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(361)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(361)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        
        /// <summary>
        /// A read-write bool at DispId 363.
        /// </summary>
        [DispId(363)]
        public virtual extern bool IsDownloadingRemotePostInformation { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(363)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(363)] [param: In()] set; }
        
        /// <summary>
        /// A read-only IDispatch getter at DispId 364.
        /// </summary>
        [DispId(364)]
        public virtual extern object CriterionList { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(364)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// The date comes back as a string, and no format is defined here, so parse it with care.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(365)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetDateOfRun();
        
        /// <summary>
        /// The time also comes back as a string with no format defined here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(366)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetTimeOfRun();
        
        /// <summary>
        /// Takes an unsigned index and a string key. The paired length method returns a signed int,
        /// so a loop needs a cast between the two.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(367)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetValueForSolutionTracking([In()] uint index, [In()] [MarshalAs(UnmanagedType.BStr)] string bsKey);
        
        /// <summary>
        /// Returns a signed int length at DispId 368.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(368)]
        public virtual extern int GetSolutionTrackingVectorLength();
        
        /// <summary>
        /// Takes an unsigned row index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(369)]
        public virtual extern void DeleteRow([In()] uint index);
        
        /// <summary>
        /// The ref bool is sent in and read back, so C# requires the variable to be assigned before
        /// the call. This method has no DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void getCanPostProcess(ref bool pVal);
        
        /// <summary>
        /// A void, parameterless call with no DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void updateCanPostProcess();
        
        /// <summary>
        /// Same shape as GetValueForSolutionTracking, at DispId 370.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(370)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetValueForResultTracking([In()] uint index, [In()] [MarshalAs(UnmanagedType.BStr)] string bsKey);
        
        /// <summary>
        /// Returns a signed int length at DispId 371.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(371)]
        public virtual extern int GetResultTrackingVectorLength();
        
        /// <summary>
        /// Returns a signed int and has no DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int getResultFileRevision();
        
        /// <summary>
        /// The collection is passed as a bare IDispatch object, so the compiler does not check its
        /// type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(372)]
        public virtual extern void ExecutePostCommands([In()] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsProgress pProgress, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pIAnsUINTCollDisp);
        
        /// <summary>
        /// Takes a double value and a signed unit type, and returns a formatted BSTR. The parameter
        /// name starts with an underscore.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(373)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetFormattedValue([In()] double _value, [In()] int unitType);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(374)]
        public virtual extern void BulkCreateProbeResultsForContactRegions([In()] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl piObjIdsColl, [In()] DSObjectTypes.DSProbeResultType eProbeType);
        
        /// <summary>
        /// Has five inputs and two out IUnknown results. Both outs are wrappers typed as object,
        /// which need a cast to a known interface before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(375)]
        public virtual extern void CreateDeformedModel([In()] double dResultTime, [In()] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl pBodyIds, [In()] double dScaleFactor, [In()] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsProgress pProgress, [In()] bool vbGeometryOnly, [MarshalAs(UnmanagedType.IUnknown)] out object ppPmPartMgrUnk, [MarshalAs(UnmanagedType.IUnknown)] out object ppAssemblyMeshUnk);
        
        /// <summary>
        /// Three bool flags follow one another, so argument order is easy to confuse. Named
        /// arguments make each flag explicit.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(376)]
        public virtual extern bool WriteDeformationResultObj([In()] [MarshalAs(UnmanagedType.BStr)] string bsFilename, [In()] bool vbExportPerResult, [In()] bool vbWriteDeformedNodeLocations, [In()] bool vbWriteDeformationsInNormal);
        
        /// <summary>
        /// A no-argument factory at DispId 377.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(377)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddExtraMesh();
        
        /// <summary>
        /// A no-argument factory at DispId 378.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(378)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddPythonCodeEventBased();
        
        /// <summary>
        /// Returns an enum status, so the caller must inspect the returned value as well as catch
        /// exceptions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(379)]
        public virtual extern DSObjectTypes.DSResourcePredictError ResourcePredict([In()] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsIntColl ppColl);
        
        /// <summary>
        /// Returns a bool and two strings through out parameters, each copied from native memory
        /// that the marshaler frees.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(380)]
        public virtual extern void PopUpDCSCredentialsDlg([In()] [MarshalAs(UnmanagedType.BStr)] string bsDCSUserName, [In()] [MarshalAs(UnmanagedType.BStr)] string bsDCSUrl, out bool bDialogCanceled, [MarshalAs(UnmanagedType.BStr)] out string pass, [MarshalAs(UnmanagedType.BStr)] out string username);
        
        /// <summary>
        /// A read-only BSTR at DispId 381.
        /// </summary>
        [DispId(381)]
        public virtual extern string ResultFileDirectory { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(381)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        
        /// <summary>
        /// A read-only BSTR at DispId 382.
        /// </summary>
        [DispId(382)]
        public virtual extern string ResultFileName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(382)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        
        /// <summary>
        /// A read-only enum of unit-system type, separate from the unsigned GetSolutionUnitSystem
        /// at DispId 335.
        /// </summary>
        [DispId(383)]
        public virtual extern WBUnitTypes.WBUnitSystemType ResultFileUnitSystem { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(383)] get; }
        
        /// <summary>
        /// Takes an IDispatch selection argument at DispId 384.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(384)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddScriptDefinedResult([In()] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        
        /// <summary>
        /// Returns an unsigned count at DispId 385.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(385)]
        public virtual extern uint GetNumberOfDOF();
        
        /// <summary>
        /// Returns an unsigned value at DispId 386.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(386)]
        public virtual extern uint GetSparseMode();
        
        /// <summary>
        /// A read-write bool at DispId 387.
        /// </summary>
        [DispId(387)]
        public virtual extern bool ResourcePredictedInSession { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(387)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(387)] [param: In()] set; }
        
        /// <summary>
        /// Returns a bool at DispId 388.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(388)]
        public virtual extern bool GetIsDensityBasedOptimization();
        
        /// <summary>
        /// A read-only string with no format defined here.
        /// </summary>
        [DispId(389)]
        public virtual extern string ResultFileTimestamp { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(389)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        
        /// <summary>
        /// Takes a file name as a BSTR at DispId 390. DispId 391 is not used by any member here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(390)]
        public virtual extern void RelinkResultFile([In()] [MarshalAs(UnmanagedType.BStr)] string bsFilename);
        
        /// <summary>
        /// A void, parameterless call at DispId 392.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(392)]
        public virtual extern void ReloadResultFile();
        
        /// <summary>
        /// Takes a file name and returns a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(393)]
        public virtual extern bool IsResultFileSameAsLoaded([In()] [MarshalAs(UnmanagedType.BStr)] string bsFilename);
        
        /// <summary>
        /// A parameterless bool method at DispId 394.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(394)]
        public virtual extern bool IsResultFileChanged();
        
        /// <summary>
        /// A void, parameterless call at DispId 395.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(395)]
        public virtual extern void CheckDCSJobStatus();
        
        /// <summary>
        /// A read-write bool at DispId 396.
        /// </summary>
        [DispId(396)]
        public virtual extern bool IsRSMJobSubmitted { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(396)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(396)] [param: In()] set; }
        
        /// <summary>
        /// A read-write bool at DispId 397.
        /// </summary>
        [DispId(397)]
        public virtual extern bool IsRemoteFilesDownloading { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(397)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(397)] [param: In()] set; }
        
        /// <summary>
        /// A read-only signed int at DispId 398.
        /// </summary>
        [DispId(398)]
        public virtual extern int DCSPendingSubmissions { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(398)] get; }
    }
}
