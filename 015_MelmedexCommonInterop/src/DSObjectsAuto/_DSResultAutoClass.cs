/*
 * Declares a managed wrapper for a COM coclass, identified by the GUID in its Guid attribute, that
 * implements IDSResultAuto. Every member is extern with MethodImplOptions.InternalCall, so no body
 * runs in managed code. The runtime forwards each call through COM interop to the unmanaged object
 * and converts arguments and results as the MarshalAs and In attributes direct. The class holds no
 * managed state, so each read goes to the COM object again and reflects the object's state at that
 * moment. Creating an instance with new activates the coclass by its GUID and throws a
 * COMException if the class is not registered, and a failing HRESULT from any member also surfaces
 * as an exception.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    ///The coclass _DSResultAutoClass.
    ///</summary>
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("78323F25-3E82-4D3C-B6B4-97BE2D4FB214")]
    public class _DSResultAutoClass : IDSResultAuto {
        /// <summary>
        /// Both accessors convert between a managed string and a BSTR. The getter's BSTR becomes a
        /// new managed string and the marshaler frees the original. The setter builds a temporary
        /// BSTR from the value for the length of the call only, and a null managed string is passed
        /// as a null BSTR.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name {
            // Each accessor repeats the DispId given on its property, and in this class the two
            // numbers agree wherever both carry one. Any edit should keep them in step.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Only a getter is declared, so assigning ID is a compile-time error. The value arrives as
        /// a signed 32-bit integer with no range check on this side.
        /// </summary>
        [DispId(2)]
        public virtual extern int ID {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            get;
        }
        /// <summary>
        /// A raw read-only int that no enum maps here, so whatever its values mean is not defined
        /// by this class.
        /// </summary>
        [DispId(3)]
        public virtual extern int Class {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            get;
        }
        /// <summary>
        /// Because the return is marshaled as IDispatch, the caller receives a plain object that
        /// wraps the COM pointer. To use it, cast it to an interface the object implements or call
        /// it through dynamic. A null interface pointer comes back as null.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Each read makes a fresh COM call and returns an object-typed wrapper, as Parent does. A
        /// loop that reads Children on every pass pays that cost every time, so keep the result in
        /// a local.
        /// </summary>
        [DispId(5)]
        public virtual extern object Children {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// A bool in a COM interface is marshaled by default as VARIANT_BOOL, where true is -1 and
        /// false is 0. This holds for every bool member and argument in this class, since none of
        /// them carries a MarshalAs override.
        /// </summary>
        [DispId(59)]
        public virtual extern bool UseParentScoping {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(59)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(59)]
            [param: In]
            set;
        }
        /// <summary>
        /// An enum-typed member travels as the enum's underlying integer. Nothing here checks that
        /// a value set through it is a defined member, so a cast such as
        /// (DSObjectTypes.DSGeometryDefineByType)99 reaches the COM object unchanged.
        /// </summary>
        [DispId(104)]
        public virtual extern DSObjectTypes.DSGeometryDefineByType GeometryDefineBy {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(104)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(104)]
            [param: In]
            set;
        }
        /// <summary>
        /// This property has only a setter, so reading GeometrySelection does not compile. The
        /// value is marshaled as an IDispatch pointer. A COM wrapper passes the pointer it already
        /// holds, while a plain managed object is exposed to COM through a COM-callable wrapper.
        /// </summary>
        [DispId(10)]
        public virtual extern object GeometrySelection {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
            [param: In, MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        /// <summary>
        /// A read-only BSTR with its own DispId; it is not a getter paired with the set-only
        /// GeometrySelection. Each read allocates a new managed string.
        /// </summary>
        [DispId(68)]
        public virtual extern string GeometrySelectionString {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(68)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// A uint maps to an unsigned 32-bit COM value. C# rejects a negative constant here, and an
        /// unchecked cast wraps: unchecked((uint)-1) arrives as 4294967295. Convert signed values
        /// deliberately.
        /// </summary>
        [DispId(105)]
        public virtual extern uint PathSelection {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(105)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(105)]
            [param: In]
            set;
        }
        /// <summary>
        /// This setting is a signed int, so negative values pass without a managed-side check, and
        /// the COM object decides whether to accept them.
        /// </summary>
        [DispId(13)]
        public virtual extern int TargetReduction {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
            [param: In]
            set;
        }
        /// <summary>
        /// This read-only double, like the two that follow, is copied by value from the COM
        /// out-retval. With no setter it can only be observed.
        /// </summary>
        [DispId(14)]
        public virtual extern double OriginalMass {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
            get;
        }
        [DispId(15)]
        public virtual extern double OptimizedMass {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
            get;
        }
        [DispId(16)]
        public virtual extern double MarginalMass {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
            get;
        }
        /// <summary>
        /// Each read yields a new managed string from the returned BSTR, so two reads compare equal
        /// by value with == but are not necessarily the same reference.
        /// </summary>
        [DispId(17)]
        public virtual extern string UnitString {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(17)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// The parameter has no In attribute, but a by-value string is marshaled in only by
        /// default, so the caller's string cannot be changed. The path is passed as given, with no
        /// validation on this side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(27)]
        public virtual extern void GenerateVRMLFile([MarshalAs(UnmanagedType.BStr)] string bsFileName);
        /// <summary>
        /// The returned item comes back IDispatch-marshaled as object, and the caller casts it to
        /// reach its members. Nothing on this side limits repeated calls; what each call does is
        /// decided by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(28)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddConvergence();
        /// <summary>
        /// The enum argument is passed by value as its underlying integer. The result is an
        /// object-typed IDispatch wrapper, as with the other Add methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(29)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddAlert([In] DSObjectTypes.DSMinMax trackingType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        /// <summary>
        /// This collection, like Comments, Alerts and Figures below, comes back as object through
        /// IDispatch marshaling. Enumerating it requires a cast to a collection interface the
        /// object implements, or late binding.
        /// </summary>
        [DispId(18)]
        public virtual extern object Convergences {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(18)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(19)]
        public virtual extern object Comments {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(19)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(20)]
        public virtual extern object Alerts {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(21)]
        public virtual extern object Figures {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(21)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Parameters and ParameterSet have separate DispIds, 6 and 8, and each returns its own
        /// IDispatch object. This class does not derive one from the other.
        /// </summary>
        [DispId(6)]
        public virtual extern object Parameters {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Read-only and enum-typed. A value outside the enum's defined members still arrives and
        /// compares unequal to every named member, so a switch over it needs a default branch.
        /// </summary>
        [DispId(7)]
        public virtual extern DSObjectTypes.eObjectState State {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
            get;
        }
        [DispId(8)]
        public virtual extern object ParameterSet {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(31)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();
        /// <summary>
        /// Doubles cross COM unchanged as 64-bit floats. NaN or infinity set here reaches the COM
        /// object, which decides whether to accept it.
        /// </summary>
        [DispId(22)]
        public virtual extern double TargetLife {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(22)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(22)]
            [param: In]
            set;
        }
        [DispId(23)]
        public virtual extern double CriticalValue {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(23)]
            get;
        }
        /// <summary>
        /// Read through VARIANT_BOOL: 0 becomes false and any nonzero value from the COM side reads
        /// as true.
        /// </summary>
        [DispId(26)]
        public virtual extern bool IsSolved {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(26)]
            get;
        }
        [DispId(34)]
        public virtual extern DSObjectTypes.DSDeformationHeatFluxType DeformationHeatFluxType {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(34)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(34)]
            [param: In]
            set;
        }
        [DispId(36)]
        public virtual extern DSObjectTypes.DSStressStrainType StressStrainType {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(36)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(36)]
            [param: In]
            set;
        }
        /// <summary>
        /// ContactResultType, BeamToolStressResultType, CintResultType, DamageResultType,
        /// BoltResultType, CompositeFailureResultType and TopologyOptimizationResultType share the
        /// DSResultType enum but each has its own DispId. Setting one does not set another within
        /// this class; any coupling lies in the COM object.
        /// </summary>
        [DispId(51)]
        public virtual extern DSObjectTypes.DSResultType ContactResultType {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(51)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(51)]
            [param: In]
            set;
        }
        [DispId(90)]
        public virtual extern DSObjectTypes.DSShellFaceEnum ShellFaceEnum {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(90)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(90)]
            [param: In]
            set;
        }
        [DispId(91)]
        public virtual extern int Layer {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(91)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(91)]
            [param: In]
            set;
        }
        [DispId(67)]
        public virtual extern DSObjectTypes.DSResultType BeamToolStressResultType {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(67)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(67)]
            [param: In]
            set;
        }
        [DispId(32)]
        public virtual extern DSObjectTypes.NormalOrientationType NormalOrientation {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(32)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(32)]
            [param: In]
            set;
        }
        [DispId(33)]
        public virtual extern DSObjectTypes.ShearOrientationType ShearOrientation {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(33)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(33)]
            [param: In]
            set;
        }
        [DispId(129)]
        public virtual extern DSObjectTypes.DSResultType CintResultType {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(129)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(129)]
            [param: In]
            set;
        }
        [DispId(83)]
        public virtual extern DSObjectTypes.ResultRelativityType ResultRelativity {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(83)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(83)]
            [param: In]
            set;
        }
        [DispId(84)]
        public virtual extern DSObjectTypes.ResultScopeByType ResultScopeBy {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(84)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(84)]
            [param: In]
            set;
        }
        [DispId(85)]
        public virtual extern double ResultScaleFactor {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(85)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(85)]
            [param: In]
            set;
        }
        [DispId(86)]
        public virtual extern double ResultPSDProbability {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(86)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(86)]
            [param: In]
            set;
        }
        /// <summary>
        /// Unlike the DSResultType members, ResultType is a raw uint. It takes no enum, and no
        /// value is checked against one before it is sent.
        /// </summary>
        [DispId(35)]
        public virtual extern uint ResultType {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(35)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(35)]
            [param: In]
            set;
        }
        [DispId(99)]
        public virtual extern DSObjectTypes.DSSetDriverStyle SetDriver {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(99)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(99)]
            [param: In]
            set;
        }
        [DispId(100)]
        public virtual extern uint SetNumber {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
            [param: In]
            set;
        }
        /// <summary>
        /// Frequency, RequestedFrequency and the read-only ActualFrequency are three DispIds: 25,
        /// 101 and 96. This class keeps no link between them, so each must be read or set on its
        /// own.
        /// </summary>
        [DispId(25)]
        public virtual extern double Frequency {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(25)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(25)]
            [param: In]
            set;
        }
        /// <summary>
        /// Read-only double; assigning it does not compile, and each read is a separate COM call.
        /// </summary>
        [DispId(42)]
        public virtual extern double LoadMultiplier {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(42)]
            get;
        }
        /// <summary>
        /// Minimum and Maximum are fetched in two separate calls. If the COM object changes between
        /// them, the pair can come from different states, so read both with no intervening call
        /// that alters the object.
        /// </summary>
        [DispId(11)]
        public virtual extern double Minimum {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
            get;
        }
        [DispId(12)]
        public virtual extern double Maximum {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
            get;
        }
        [DispId(73)]
        public virtual extern string MinimumBodyName {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(73)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(74)]
        public virtual extern string MaximumBodyName {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(74)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// Marshaled as UnmanagedType.Struct, which means a VARIANT. The managed type of the result
        /// depends on the variant's type tag: VT_BSTR becomes string, VT_I4 a boxed int, and a
        /// SAFEARRAY an array. Test the type before casting.
        /// </summary>
        [DispId(37)]
        public virtual extern object Prototypes {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(37)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        /// <summary>
        /// Read-only unsigned value. Comparing it with a signed int promotes both to long, so a
        /// negative int never equals it.
        /// </summary>
        [DispId(38)]
        public virtual extern uint ScopedType {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(38)]
            get;
        }
        /// <summary>
        /// Takes four inputs: two BSTR file names, an unsigned column number and a flag sent as
        /// VARIANT_BOOL. All are passed in by value, so the call cannot hand anything back except
        /// by throwing on a failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(39)]
        public virtual extern void LoadFrom([In, MarshalAs(UnmanagedType.BStr)] string bsFileName, [In] uint ulColumn, [In] bool bInterpolateMidSides, [In, MarshalAs(UnmanagedType.BStr)] string bsBotFileName);
        /// <summary>
        /// Has no arguments and no result. On this side the only observable outcomes are a normal
        /// return or an exception from a failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(40)]
        public virtual extern void UpdatePlot();
        [DispId(41)]
        public virtual extern int UnitType {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(41)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(41)]
            [param: In]
            set;
        }
        /// <summary>
        /// A uint setting, so the same wrap rule as PathSelection applies: unchecked((uint)-1)
        /// becomes 4294967295.
        /// </summary>
        [DispId(24)]
        public virtual extern uint Mode {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(24)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(24)]
            [param: In]
            set;
        }
        [DispId(101)]
        public virtual extern double RequestedFrequency {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(101)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(101)]
            [param: In]
            set;
        }
        /// <summary>
        /// A bool property under this name, marshaled as VARIANT_BOOL like the other flags.
        /// </summary>
        [DispId(134)]
        public virtual extern bool Amplitude {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(134)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(134)]
            [param: In]
            set;
        }
        [DispId(44)]
        public virtual extern double PhaseAngle {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(44)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(44)]
            [param: In]
            set;
        }
        [DispId(307)]
        public virtual extern double PhaseIncrement {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(307)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(307)]
            [param: In]
            set;
        }
        /// <summary>
        /// Returns an IDispatch-marshaled object typed as object, so the caller must cast it before
        /// use.
        /// </summary>
        [DispId(45)]
        public virtual extern object Arrays {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(45)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Written as a method named like a property getter, with its own DispId, so C# callers
        /// call it with parentheses. The VARIANT result is boxed into object, and unboxing must
        /// match the boxed type: if it holds an int, (long)result throws InvalidCastException while
        /// (long)(int)result works.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(46)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_NodeCountForPart(int partIndex);
        /// <summary>
        /// Both indices are forwarded with no managed bounds check. An out-of-range partIndex or
        /// index is reported, if at all, by the COM object through an HRESULT that becomes an
        /// exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(47)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_NodeForPart(int partIndex, int index);
        /// <summary>
        /// Same shape as get_NodeCountForPart, a VARIANT result keyed by one int, so the same
        /// unboxing rule applies.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(48)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_ElementCountForPart(int partIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(49)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_ElementForPart(int partIndex, int index);
        /// <summary>
        /// Takes a path and returns a BSTR. The returned string is a separate value from filePath,
        /// and its text is whatever the COM object produces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(50)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string CreateTabbedFile([In, MarshalAs(UnmanagedType.BStr)] string filePath);
        [DispId(52)]
        public virtual extern int CoordinateSystemSelection {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(52)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(52)]
            [param: In]
            set;
        }
        [DispId(53)]
        public virtual extern int BiaxialityType {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(53)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(53)]
            [param: In]
            set;
        }
        [DispId(64)]
        public virtual extern double ConvergenceCriterion {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(64)]
            get;
        }
        [DispId(65)]
        public virtual extern double ConvergenceValue {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(65)]
            get;
        }
        [DispId(60)]
        public virtual extern double Time {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(60)]
            get;
        }
        [DispId(63)]
        public virtual extern int LoadStep {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(63)]
            get;
        }
        [DispId(61)]
        public virtual extern int Substep {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(61)]
            get;
        }
        /// <summary>
        /// A double, unlike LoadStep and Substep. An equality test against an integer counter works
        /// only when the value is exactly that number, for example 3.0 for 3.
        /// </summary>
        [DispId(54)]
        public virtual extern double IterationNumber {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(54)]
            get;
        }
        /// <summary>
        /// A read-only count. get_EdgeXVal and get_EdgeYVal take an int index that no managed code
        /// ties to this count, so a loop bounded by EdgeNumVals relies on the COM object for
        /// consistency.
        /// </summary>
        [DispId(55)]
        public virtual extern int EdgeNumVals {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(55)]
            get;
        }
        /// <summary>
        /// Returns one double per index, so reading n points through this method and get_EdgeYVal
        /// takes 2n COM calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(56)]
        public virtual extern double get_EdgeXVal([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(57)]
        public virtual extern double get_EdgeYVal([In] int index);
        /// <summary>
        /// Takes and returns nothing. Whatever it does is visible only through later calls to the
        /// COM object, and this class does not record whether it has been called.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(58)]
        public virtual extern void EdgeCollectVals();
        /// <summary>
        /// A void call with no arguments; an exception from a failing HRESULT is its only feedback
        /// here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(62)]
        public virtual extern void RefreshScoping();
        [DispId(80)]
        public virtual extern string AttatchedSourceName {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(80)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(69)]
        public virtual extern string ResultTypeString {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(69)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(70)]
        public virtual extern string OrientationString {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(70)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(72)]
        public virtual extern string FrequencyString {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(72)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(75)]
        public virtual extern uint SequenceNumber {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(75)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(75)]
            [param: In]
            set;
        }
        [DispId(76)]
        public virtual extern double SummedFMAG {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(76)]
            get;
        }
        [DispId(77)]
        public virtual extern double Torque {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(77)]
            get;
        }
        [DispId(78)]
        public virtual extern double SymmetryMultiplier {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(78)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(78)]
            [param: In]
            set;
        }
        [DispId(81)]
        public virtual extern bool IsThermalResult {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(81)]
            get;
        }
        [DispId(82)]
        public virtual extern bool IsConvergencePresent {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(82)]
            get;
        }
        [DispId(87)]
        public virtual extern object Images {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(87)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(88)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();
        [DispId(89)]
        public virtual extern bool IsHarmonicResult {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(89)]
            get;
        }
        [DispId(92)]
        public virtual extern int MultipleResultPoints {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(92)]
            get;
        }
        /// <summary>
        /// Takes an int named dispid and returns an int. Nothing on this side checks the argument
        /// against the DispId values declared in this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(93)]
        public virtual extern int get_UnitTypeByDispid([In] int dispid);
        /// <summary>
        /// The same int-keyed lookup as get_UnitTypeByDispid, but it returns a BSTR converted to a
        /// managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(94)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_UnitStringByDispid([In] int dispid);
        /// <summary>
        /// Also keyed by an int dispid and returning a BSTR. An unknown key is handled only by the
        /// COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(95)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);
        [DispId(96)]
        public virtual extern double ActualFrequency {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(96)]
            get;
        }
        [DispId(125)]
        public virtual extern double ActualStability {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(125)]
            get;
        }
        [DispId(126)]
        public virtual extern double ActualModalDampingRatio {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(126)]
            get;
        }
        [DispId(127)]
        public virtual extern double ActualLogarithmicDecrement {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(127)]
            get;
        }
        /// <summary>
        /// A settable flag sent as VARIANT_BOOL, so true crosses as -1.
        /// </summary>
        [DispId(98)]
        public virtual extern bool CalculateTimeHistory {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(98)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(98)]
            [param: In]
            set;
        }
        [DispId(79)]
        public virtual extern double TransientDisplayTime {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(79)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(79)]
            [param: In]
            set;
        }
        /// <summary>
        /// A read-write BSTR. The value set and the value later read back are separate conversions,
        /// so the string read back is a new instance even when its text is unchanged.
        /// </summary>
        [DispId(97)]
        public virtual extern string Identifier {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(97)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(97)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(102)]
        public virtual extern bool IsElectricResult {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(102)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(103)]
        public virtual extern void RenameBasedOnDefinition();
        [DispId(106)]
        public virtual extern DSObjectTypes.DSResultGraphType GraphControlsXAxis {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(106)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(106)]
            [param: In]
            set;
        }
        /// <summary>
        /// Same shape as CreateTabbedFile, a BSTR path in and a BSTR out, under its own DispId 107.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(107)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string CreateTabbedFileForPathSelection([In, MarshalAs(UnmanagedType.BStr)] string filePath);
        [DispId(108)]
        public virtual extern int ResultAveraging {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(108)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(108)]
            [param: In]
            set;
        }
        /// <summary>
        /// Together with MinimumOfMaximumOverTime and MaximumOfMaximumOverTime, which are declared
        /// further down with DispIds 111 and 112, this forms a set of four read-only values, each
        /// fetched by its own call.
        /// </summary>
        [DispId(109)]
        public virtual extern double MinimumOfMinimumOverTime {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(109)]
            get;
        }
        [DispId(110)]
        public virtual extern double MaximumOfMinimumOverTime {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(110)]
            get;
        }
        [DispId(116)]
        public virtual extern double CyclicMinimumOverPhase {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(116)]
            get;
        }
        [DispId(117)]
        public virtual extern double CyclicMaximumOverPhase {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(117)]
            get;
        }
        [DispId(118)]
        public virtual extern double CyclicPhaseForMinimum {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(118)]
            get;
        }
        [DispId(119)]
        public virtual extern double CyclicPhaseForMaximum {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(119)]
            get;
        }
        /// <summary>
        /// An unsigned index setting. A decrement from 0 written as CyclicHarmonicIndex - 1 wraps
        /// to 4294967295 instead of going negative.
        /// </summary>
        [DispId(120)]
        public virtual extern uint CyclicHarmonicIndex {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(120)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(120)]
            [param: In]
            set;
        }
        [DispId(121)]
        public virtual extern double CyclicPhaseAngle {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(121)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(121)]
            [param: In]
            set;
        }
        [DispId(122)]
        public virtual extern uint CyclicMode {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(122)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(122)]
            [param: In]
            set;
        }
        [DispId(124)]
        public virtual extern uint CyclicPhaseHistory {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(124)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(124)]
            [param: In]
            set;
        }
        /// <summary>
        /// The flag and the two linearized enums that follow are separate COM members. Setting
        /// LinearizedSubtype does not change LinearizedResultFlag within this class.
        /// </summary>
        [DispId(201)]
        public virtual extern bool LinearizedResultFlag {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(201)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(201)]
            [param: In]
            set;
        }
        [DispId(200)]
        public virtual extern DSObjectTypes.DSLinearizedSubtype LinearizedSubtype {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(200)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(200)]
            [param: In]
            set;
        }
        [DispId(202)]
        public virtual extern DSObjectTypes.DSLinearized2DBehavior Linearized2DBehavior {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(202)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(202)]
            [param: In]
            set;
        }
        [DispId(203)]
        public virtual extern double AverageRadiusCurvature {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(203)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(203)]
            [param: In]
            set;
        }
        [DispId(204)]
        public virtual extern DSObjectTypes.DSThroughThicknessBendingStress ThroughThicknessBendingStress {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(204)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(204)]
            [param: In]
            set;
        }
        /// <summary>
        /// MembraneStress through TotalStressOutside are twelve read-only doubles with DispIds 210
        /// to 221, each fetched by its own COM call. Reading them all costs twelve round trips, and
        /// the values can come from different states if the object changes in between.
        /// </summary>
        [DispId(210)]
        public virtual extern double MembraneStress {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(210)]
            get;
        }
        [DispId(211)]
        public virtual extern double BendingStressInside {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(211)]
            get;
        }
        [DispId(212)]
        public virtual extern double BendingStressOutside {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(212)]
            get;
        }
        [DispId(213)]
        public virtual extern double MembraneBendingStressInside {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(213)]
            get;
        }
        [DispId(214)]
        public virtual extern double MembraneBendingStressCenter {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(214)]
            get;
        }
        [DispId(215)]
        public virtual extern double MembraneBendingStressOutside {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(215)]
            get;
        }
        [DispId(216)]
        public virtual extern double PeakStressInside {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(216)]
            get;
        }
        [DispId(217)]
        public virtual extern double PeakStressCenter {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(217)]
            get;
        }
        [DispId(218)]
        public virtual extern double PeakStressOutside {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(218)]
            get;
        }
        [DispId(219)]
        public virtual extern double TotalStressInside {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(219)]
            get;
        }
        [DispId(220)]
        public virtual extern double TotalStressCenter {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(220)]
            get;
        }
        [DispId(221)]
        public virtual extern double TotalStressOutside {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(221)]
            get;
        }
        [DispId(111)]
        public virtual extern double MinimumOfMaximumOverTime {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(111)]
            get;
        }
        [DispId(112)]
        public virtual extern double MaximumOfMaximumOverTime {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(112)]
            get;
        }
        /// <summary>
        /// Returns one double per (iRow, iColumn) pair, so reading r rows and c columns takes r
        /// times c COM calls; 3 rows by 4 columns is 12. Neither index is checked here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(113)]
        public virtual extern double GetLinearizedStressParameterArray([In] int iRow, [In] int iColumn);
        [DispId(114)]
        public virtual extern double Average {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(114)]
            get;
        }
        [DispId(115)]
        public virtual extern double Flow {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(115)]
            get;
        }
        [DispId(222)]
        public virtual extern bool AccelerationG {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(222)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(222)]
            [param: In]
            set;
        }
        [DispId(123)]
        public virtual extern uint ComponentSelection {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(123)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(123)]
            [param: In]
            set;
        }
        [DispId(225)]
        public virtual extern DSObjectTypes.DSShearMomentType ShearMomentType {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(225)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(225)]
            [param: In]
            set;
        }
        /// <summary>
        /// Maps an int index to an _eMomentDiagramType value, which matches the dType parameter of
        /// the X and Y value methods below. The enum crosses COM as its underlying integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(226)]
        public virtual extern _eMomentDiagramType get_ResultMomentDiagramComponents([In] int indexOfType);
        [DispId(227)]
        public virtual extern int ResultMomentDiagramNumVals {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(227)]
            get;
        }
        /// <summary>
        /// X and Y values are fetched one index at a time for each diagram type, so n points cost
        /// 2n calls. ResultMomentDiagramNumVals is read separately, and indexVal is not bounded by
        /// it here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(228)]
        public virtual extern double get_ResultMomentDiagramXVals([In] _eMomentDiagramType dType, [In] int indexVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(229)]
        public virtual extern double get_ResultMomentDiagramYVals([In] _eMomentDiagramType dType, [In] int indexVal);
        [DispId(230)]
        public virtual extern int ResultUnitSystemFromRepository {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(230)]
            get;
        }
        /// <summary>
        /// Takes nothing and returns nothing; later reads of the diagram members show its effect,
        /// if any.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(231)]
        public virtual extern void ResultClearDiagramData();
        [DispId(300)]
        public virtual extern double ResultDisplayS {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(300)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(300)]
            [param: In]
            set;
        }
        [DispId(301)]
        public virtual extern DSObjectTypes.DSGasketResultType GasketResultType {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(301)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(301)]
            [param: In]
            set;
        }
        [DispId(302)]
        public virtual extern DSObjectTypes.ShearMomentDiagramOrientationType ShearMomentDiagramOrientation {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(302)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(302)]
            [param: In]
            set;
        }
        /// <summary>
        /// A settable flag sent as VARIANT_BOOL. Reading it back is another COM call, not a stored
        /// copy.
        /// </summary>
        [DispId(303)]
        public virtual extern bool Suppressed {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(303)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(303)]
            [param: In]
            set;
        }
        [DispId(232)]
        public virtual extern DSObjectTypes.DSShellMBPType ShellMBPType {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(232)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(232)]
            [param: In]
            set;
        }
        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 because together they are the getter and setter
        /// of one indexed COM property. C# allows no named indexed properties, so they appear as
        /// two methods called with an explicit uint index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);
        /// <summary>
        /// The index comes first and the new BSTR value last, matching COM's indexed property put,
        /// where the value is the final argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10006)]
        public virtual extern void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        /// <summary>
        /// AddTag, RemoveTag, get_IsTagInUse and TagCount use DispIds from 10002 upward, apart from
        /// the rest of the class. Tags are read by uint position through get_Tag, while AddTag and
        /// RemoveTag take only the text.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10003)]
        public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        /// <summary>
        /// Sends a phase and a frequency as doubles and a coordinate system as an int id in a
        /// single call, and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(305)]
        public virtual extern void ContourResultInput([In] double dPhase, [In] double dFrequency, [In] int coordSysID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10004)]
        public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        /// <summary>
        /// Returns VARIANT_BOOL converted to bool. How the tag text is matched, including case, is
        /// decided by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10005)]
        public virtual extern bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        /// <summary>
        /// Unsigned, matching get_Tag's uint index, so for (uint i = 0; i &lt; TagCount; i++) needs
        /// no casts. When TagCount is 0, an expression such as TagCount - 1 wraps to 4294967295.
        /// </summary>
        [DispId(10002)]
        public virtual extern uint TagCount {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(10002)]
            get;
        }
        /// <summary>
        /// Passes an IDispatch-marshaled object with an int id. ExportNodalResults below takes an
        /// object under the same parameter name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(306)]
        public virtual extern void alignCoordinateSystem([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] int coordSysID);
        /// <summary>
        /// ContourStart, ContourEnd and ActiveContour are set through separate calls with DispIds
        /// 130 to 132. No relation among them is checked in this class.
        /// </summary>
        [DispId(130)]
        public virtual extern uint ContourStart {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(130)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(130)]
            [param: In]
            set;
        }
        [DispId(131)]
        public virtual extern uint ContourEnd {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(131)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(131)]
            [param: In]
            set;
        }
        [DispId(132)]
        public virtual extern uint ActiveContour {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(132)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(132)]
            [param: In]
            set;
        }
        [DispId(141)]
        public virtual extern uint ResultCrackSelection {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(141)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(141)]
            [param: In]
            set;
        }
        [DispId(308)]
        public virtual extern DSObjectTypes.DSResultType DamageResultType {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(308)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(308)]
            [param: In]
            set;
        }
        [DispId(309)]
        public virtual extern int ResultAveragingAcross {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(309)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(309)]
            [param: In]
            set;
        }
        /// <summary>
        /// Passes the object in only and returns a BSTR produced by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(310)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ExportNodalResults([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        [DispId(311)]
        public virtual extern DSObjectTypes.DSResultType BoltResultType {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(311)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(311)]
            [param: In]
            set;
        }
        [DispId(312)]
        public virtual extern double ActualFrequencyDamped {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(312)]
            get;
        }
        [DispId(314)]
        public virtual extern DSObjectTypes.DSSubScopingDefineByType SubScopeDefineBy {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(314)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(314)]
            [param: In]
            set;
        }
        /// <summary>
        /// Unlike GeometrySelection, this IDispatch property has both accessors. The read returns a
        /// wrapper obtained from COM, which need not be the same managed reference that was set.
        /// </summary>
        [DispId(313)]
        public virtual extern object PlySelection {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(313)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(313)]
            [param: In, MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        /// <summary>
        /// Carries no DispId attribute, unlike most members. It takes an int id and returns its
        /// answer as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_CanAddId([In] int lDSId);
        /// <summary>
        /// Neither this property nor its getter carries a DispId; the value is an unsigned 32-bit
        /// integer.
        /// </summary>
        public virtual extern uint StressOrStrainTypeIfStressStrainResult {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(315)]
        public virtual extern string ResultLegendStyle {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(315)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(315)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(320)]
        public virtual extern DSObjectTypes.DSResultType CompositeFailureResultType {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(320)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(320)]
            [param: In]
            set;
        }
        [DispId(321)]
        public virtual extern DSObjectTypes.DSResultType TopologyOptimizationResultType {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(321)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(321)]
            [param: In]
            set;
        }
        [DispId(322)]
        public virtual extern uint IterationStep {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(322)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(322)]
            [param: In]
            set;
        }
        [DispId(323)]
        public virtual extern double OriginalVolume {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(323)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(323)]
            [param: In]
            set;
        }
        [DispId(324)]
        public virtual extern double FinalVolume {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(324)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(324)]
            [param: In]
            set;
        }
        /// <summary>
        /// Only a getter, while OriginalVolume and FinalVolume are settable. This class computes
        /// nothing from them, so any percentage comes from the COM object; PercentMass below
        /// follows the same pattern.
        /// </summary>
        [DispId(325)]
        public virtual extern double PercentVolume {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(325)]
            get;
        }
        [DispId(326)]
        public virtual extern double DensityIsoContour {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(326)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(326)]
            [param: In]
            set;
        }
        [DispId(327)]
        public virtual extern bool ExclusionsParticipation {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(327)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(327)]
            [param: In]
            set;
        }
        [DispId(328)]
        public virtual extern uint OptimizationRegion {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(328)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(328)]
            [param: In]
            set;
        }
        [DispId(329)]
        public virtual extern double OriginalMassExtraction {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(329)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(329)]
            [param: In]
            set;
        }
        [DispId(330)]
        public virtual extern double FinalMassExtraction {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(330)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(330)]
            [param: In]
            set;
        }
        [DispId(331)]
        public virtual extern double PercentMass {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(331)]
            get;
        }
        [DispId(332)]
        public virtual extern uint ShowOptimizedRegion {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(332)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(332)]
            [param: In]
            set;
        }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(333)]
        public virtual extern void UpdatePlotGraphicsTracker();
        [DispId(334)]
        public virtual extern string SolverComponentSelection {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(334)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(334)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(338)]
        public virtual extern DSObjectTypes.DSSolverComponentTypeEnum SolverComponentTypeSelectionEnum {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(338)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(338)]
            [param: In]
            set;
        }
        /// <summary>
        /// Returns the interface type itself through UnmanagedType.Interface, so the caller gets an
        /// IDSListWrapper without a cast, unlike the object-typed IDispatch members.
        /// </summary>
        [DispId(335)]
        public virtual extern idlDSLibrary.IDSListWrapper SolverComponentSelectionList {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(335)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// A method rather than a property, so it is called with parentheses. Its bool comes back
        /// through VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(336)]
        public virtual extern bool IsPlotTrackerResult();
        /// <summary>
        /// A different COM member from the settable DensityIsoContour, although both take a double.
        /// This class does not relate the two.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(337)]
        public virtual extern void UpdateDensityIsoContour([In] double newVal);
        /// <summary>
        /// The seven SphericalCS settings are independent calls with DispIds 400 to 406. The
        /// division counts are uint and the angles and radius double, and none is range-checked
        /// here, so a start angle greater than the end angle is sent as given.
        /// </summary>
        [DispId(400)]
        public virtual extern double SphericalCSStartingAnglePhi {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(400)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(400)]
            [param: In]
            set;
        }
        [DispId(401)]
        public virtual extern double SphericalCSEndingAnglePhi {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(401)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(401)]
            [param: In]
            set;
        }
        [DispId(402)]
        public virtual extern uint SphericalCSNumDivisionsPhi {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(402)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(402)]
            [param: In]
            set;
        }
        [DispId(403)]
        public virtual extern double SphericalCSStartingAngleTheta {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(403)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(403)]
            [param: In]
            set;
        }
        [DispId(404)]
        public virtual extern double SphericalCSEndingAngleTheta {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(404)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(404)]
            [param: In]
            set;
        }
        [DispId(405)]
        public virtual extern uint SphericalCSNumDivisionsTheta {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(405)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(405)]
            [param: In]
            set;
        }
        [DispId(406)]
        public virtual extern double SphericalCSSphereRadius {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(406)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(406)]
            [param: In]
            set;
        }
        [DispId(407)]
        public virtual extern double ReferenceRMSSoundPressure {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(407)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(407)]
            [param: In]
            set;
        }
        [DispId(408)]
        public virtual extern double ReferenceSoundPower {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(408)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(408)]
            [param: In]
            set;
        }
        /// <summary>
        /// An enum setting whose value travels as its underlying integer, with no managed check
        /// that it names a defined member.
        /// </summary>
        [DispId(409)]
        public virtual extern DSObjectTypes.DSAcousticModelType ModelType {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(409)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(409)]
            [param: In]
            set;
        }
        [DispId(410)]
        public virtual extern double SoundSpeed {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(410)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(410)]
            [param: In]
            set;
        }
        [DispId(411)]
        public virtual extern double Density {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(411)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(411)]
            [param: In]
            set;
        }
        [DispId(412)]
        public virtual extern double ModelThicknessInZDirection {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(412)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(412)]
            [param: In]
            set;
        }
        [DispId(413)]
        public virtual extern double YAxisExtrusionAngle {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(413)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(413)]
            [param: In]
            set;
        }
        [DispId(414)]
        public virtual extern DSObjectTypes.DSSpatialRadiationType SpatialRadiationType {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(414)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(414)]
            [param: In]
            set;
        }
        /// <summary>
        /// The four SpatialRadiation angles, DispIds 415 to 418, are independent doubles. Nothing
        /// here orders start against end.
        /// </summary>
        [DispId(415)]
        public virtual extern double SpatialRadiationStartingAnglePhi {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(415)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(415)]
            [param: In]
            set;
        }
        [DispId(416)]
        public virtual extern double SpatialRadiationEndingAnglePhi {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(416)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(416)]
            [param: In]
            set;
        }
        [DispId(417)]
        public virtual extern double SpatialRadiationStartingAngleTheta {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(417)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(417)]
            [param: In]
            set;
        }
        [DispId(418)]
        public virtual extern double SpatialRadiationEndingAngleTheta {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(418)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(418)]
            [param: In]
            set;
        }
        /// <summary>
        /// All three collections are passed by ref with UnmanagedType.Interface, so the COM side
        /// receives a pointer to each reference and may replace it. Read the variables after the
        /// call rather than keeping the objects passed in. A null reference goes in as a null
        /// interface pointer in its slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(136)]
        public virtual extern void GetMinMaxHistories([MarshalAs(UnmanagedType.Interface)] ref AnsCoreObjects.IAnsDoubleColl pTimesColl, [MarshalAs(UnmanagedType.Interface)] ref AnsCoreObjects.IAnsDoubleColl pMinHistColl, [MarshalAs(UnmanagedType.Interface)] ref AnsCoreObjects.IAnsDoubleColl pMaxHistColl);
        [DispId(419)]
        public virtual extern bool IsAcousticResult {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(419)]
            get;
        }
        /// <summary>
        /// Returns the text as a BSTR converted to a managed string. This class does not parse or
        /// validate it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(420)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetJSON();
        /// <summary>
        /// InputPort and OutputPort are unsigned settings with DispIds 421 and 422, each set by its
        /// own call.
        /// </summary>
        [DispId(421)]
        public virtual extern uint InputPort {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(421)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(421)]
            [param: In]
            set;
        }
        [DispId(422)]
        public virtual extern uint OutputPort {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(422)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(422)]
            [param: In]
            set;
        }
        [DispId(423)]
        public virtual extern bool UseParentRange {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(423)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(423)]
            [param: In]
            set;
        }
        /// <summary>
        /// MinFrequency and MaxFrequency are set independently. Nothing here checks one against the
        /// other, so a minimum above the maximum is sent as given.
        /// </summary>
        [DispId(424)]
        public virtual extern double MinFrequency {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(424)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(424)]
            [param: In]
            set;
        }
        [DispId(425)]
        public virtual extern double MaxFrequency {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(425)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(425)]
            [param: In]
            set;
        }
        /// <summary>
        /// Returns a typed IDSFarFieldTableData through UnmanagedType.Interface. Each call asks COM
        /// for the object again rather than reusing an earlier one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(233)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDSFarFieldTableData GetFarFieldResultTableData();
        [DispId(137)]
        public virtual extern DSObjectTypes.DSRadialAxisBoundsType RadialAxisBoundsType {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(137)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(137)]
            [param: In]
            set;
        }
        [DispId(138)]
        public virtual extern double RadialAxisMin {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(138)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(138)]
            [param: In]
            set;
        }
        [DispId(139)]
        public virtual extern double RadialAxisMax {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(139)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(139)]
            [param: In]
            set;
        }
        /// <summary>
        /// A separate COM member from the RadialAxisMin and RadialAxisMax setters. Those two
        /// doubles report whatever the object holds after this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(140)]
        public virtual extern void SetProgControlledRadialMinMax();
        [DispId(427)]
        public virtual extern DSObjectTypes.DSMicDefinitionMethodType MicDefinitionMethodType {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(427)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(427)]
            [param: In]
            set;
        }
        [DispId(428)]
        public virtual extern double MicXCoordinate {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(428)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(428)]
            [param: In]
            set;
        }
        [DispId(429)]
        public virtual extern double MicYCoordinate {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(429)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(429)]
            [param: In]
            set;
        }
        [DispId(430)]
        public virtual extern double MicZCoordinate {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(430)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(430)]
            [param: In]
            set;
        }
        [DispId(431)]
        public virtual extern DSObjectTypes.DSOctaveBandType OctaveBandType {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(431)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(431)]
            [param: In]
            set;
        }
        /// <summary>
        /// These get_ and set_ pairs, which share DispIds 432 to 435, are indexed COM properties
        /// shown as methods, like get_Tag. The index here is an int, not Tag's uint, and this
        /// coordinate selection value is a uint while the non-indexed CoordinateSystemSelection is
        /// an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(432)]
        public virtual extern uint get_CoordinateSystemSelectionWS([In] int index);
        /// <summary>
        /// As with set_Tag, the index comes first and the new value last.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(432)]
        public virtual extern void set_CoordinateSystemSelectionWS([In] int index, [In] uint newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(433)]
        public virtual extern double get_MicXCoordinateWS([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(433)]
        public virtual extern void set_MicXCoordinateWS([In] int index, [In] double newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(434)]
        public virtual extern double get_MicYCoordinateWS([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(434)]
        public virtual extern void set_MicYCoordinateWS([In] int index, [In] double newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(435)]
        public virtual extern double get_MicZCoordinateWS([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(435)]
        public virtual extern void set_MicZCoordinateWS([In] int index, [In] double newVal);
        /// <summary>
        /// A read-only int count. This class caches nothing, so read it again after any of the
        /// criteria calls below instead of keeping an earlier value.
        /// </summary>
        [DispId(436)]
        public virtual extern int NumCriteriaEntries {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(436)]
            get;
        }
        /// <summary>
        /// Takes no index, while DeleteCriteriaData, InsertCriteriaData and DuplicateCriteriaData
        /// take int indices that are forwarded unchecked.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(437)]
        public virtual extern void AddCriteriaData();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(438)]
        public virtual extern void DeleteCriteriaData(int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(439)]
        public virtual extern void InsertCriteriaData(int index);
        /// <summary>
        /// fromIndex is the first argument and toIndex the second. Swapping them in a call still
        /// compiles, since both are int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(440)]
        public virtual extern void DuplicateCriteriaData(int fromIndex, int toIndex);
        [DispId(441)]
        public virtual extern bool Paused {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(441)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(442)]
        public virtual extern void UpdateResultPlotWhileSolving();
        /// <summary>
        /// An int, not the enum used by ThroughThicknessBendingStress or a bool, so any 32-bit
        /// value is accepted without a managed check.
        /// </summary>
        [DispId(443)]
        public virtual extern int ZeroThroughThicknessBendingStress {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(443)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(443)]
            [param: In]
            set;
        }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(444)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddSTLSmoothing();
        [DispId(445)]
        public virtual extern uint RpmSetNumber {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(445)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(445)]
            [param: In]
            set;
        }
        /// <summary>
        /// Typed like GetFarFieldResultTableData, an interface returned through
        /// UnmanagedType.Interface, so no cast is needed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(446)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDSErpWaterfallTableData GetErpWaterfallTableData();
        /// <summary>
        /// Takes no path, unlike CreateTabbedFile, and its only output here is the returned BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(447)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string CreateXMLFile();
        [DispId(448)]
        public virtual extern DSObjectTypes.DSResulDataProcessingEvaluationType ResultDataProcessingEvaluation {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(448)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(448)]
            [param: In]
            set;
        }
        /// <summary>
        /// Duration and sampling frequency go as doubles and the synthesis method as its enum's
        /// underlying integer. No value is validated here, so a zero sampling frequency is sent as
        /// given.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(449)]
        public virtual extern void CreateWavFileForHarmonic([In, MarshalAs(UnmanagedType.BStr)] string filePath, [In] double dDuration, [In] double dSamplingFrequency, [In] DSObjectTypes.SD_SynthesisMethod eSynthesisMethod);
        [DispId(450)]
        public virtual extern int CyclicSectorDisplayRangeBegin {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(450)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(450)]
            [param: In]
            set;
        }
        [DispId(451)]
        public virtual extern DSObjectTypes.DSSolutionCombinationDriverStyle SolutionCombinationDriver {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(451)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(451)]
            [param: In]
            set;
        }
        [DispId(452)]
        public virtual extern string PlotDataUnitString {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(452)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// Takes an int type and returns a BSTR, separate from the argument-free PlotDataUnitString
        /// getter above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(453)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string PlotDataUnitStringFromType([In] int uType);
        [DispId(454)]
        public virtual extern DSObjectTypes.DSResultSetNumberPropertyName SetNumberPropertyName {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(454)]
            get;
        }
        [DispId(455)]
        public virtual extern string GlobalIDSelection {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(455)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(455)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(456)]
        public virtual extern DSObjectTypes.DSLinePresssureResultBasedOn LinePressureBasedOn {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(456)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(456)]
            [param: In]
            set;
        }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(457)]
        public virtual extern bool GetShowGeomDefineBySolverComponent();
        [DispId(458)]
        public virtual extern uint ExtraMeshId {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(458)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(458)]
            [param: In]
            set;
        }
        /// <summary>
        /// PliesSelection and PliesId have DispIds 339 and 340, and PlySelection has 313. Setting
        /// one does not update the others within this class.
        /// </summary>
        [DispId(339)]
        public virtual extern object PliesSelection {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(339)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(339)]
            [param: In, MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        [DispId(340)]
        public virtual extern int PliesId {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(340)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(340)]
            [param: In]
            set;
        }
        /// <summary>
        /// Takes only a path, unlike the harmonic variant, which also takes a duration, a sampling
        /// frequency and a synthesis method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(459)]
        public virtual extern void CreateWavFileForTransient([In, MarshalAs(UnmanagedType.BStr)] string filePath);
        [DispId(460)]
        public virtual extern bool IsGeneralResult {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(460)]
            get;
        }
        /// <summary>
        /// A signed int setting sent unchecked; negative values reach the COM object as they are.
        /// </summary>
        [DispId(461)]
        public virtual extern int EnvironmentSelection {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(461)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(461)]
            [param: In]
            set;
        }
        /// <summary>
        /// Read-only and fetched on every access, so a value read before the object changes is not
        /// updated afterwards.
        /// </summary>
        [DispId(462)]
        public virtual extern bool IsResultEvalStage {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(462)]
            get;
        }
    }
}
