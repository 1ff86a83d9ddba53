/*
 * Declares a COM-imported class that lets .NET code create a native object and call into it, with
 * no managed logic of its own. Every member is a public virtual extern stub: the runtime supplies
 * each body and forwards the call to the wrapped COM object. No state is kept on the managed side,
 * so each property read or write and each method call is a separate round trip that reads or
 * changes the native object's state. The members implement IDSMeshControlAuto, so their names,
 * types and marshalling attributes have to line up with that interface for calls to reach the
 * matching native members. Strings cross as BSTRs, object-typed members cross as IDispatch
 * pointers and come back as runtime callable wrappers, and a few methods take a dispatch
 * identifier as an int argument.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.DSObjectTypes;
    
    
    /// <summary>
    /// Because of ComImport and the GUID, `new _DSMeshControlAutoClass()` makes the runtime create
    /// the COM class with that class identifier, and construction throws if no COM class is
    /// registered under it. ClassInterfaceType.None means the runtime builds no class interface for
    /// this type, so COM-facing access goes only through IDSMeshControlAuto. The FCanCreate
    /// type-library flag marks the class as one that clients may create directly. The managed
    /// instance holds no data of its own; it only wraps the native object.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("9E7AA96F-10B2-4102-8F80-FA5B1CB70212")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    public class _DSMeshControlAutoClass : IDSMeshControlAuto {
        
        /// <summary>
        /// DispId tags each member with the dispatch identifier a late-bound IDispatch caller uses
        /// to reach it by number; Name uses 1. Members are virtual, so a managed subclass of this
        /// COM class can override one, and the override then runs instead of the native call.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name {
            // The getter's result is marshalled from a BSTR. The runtime copies the native text
            // into a .NET string and frees the BSTR, so the caller owns no native memory, and a
            // null BSTR arrives as null.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            get;
            // `[param: In]` targets the setter's implicit value parameter and limits marshalling
            // to the inbound direction. The runtime allocates a BSTR copy for the call and frees
            // it afterward, and a null string crosses as a null BSTR.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// ID has only a getter, so assigning it is a compile error. Each read asks the native
        /// object again; nothing is cached here.
        /// </summary>
        [DispId(2)]
        public virtual extern int ID {
            // The int is returned by value straight from the native call, with no conversion or
            // range check on the managed side.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }
        
        /// <summary>
        /// Class is read-only and surfaces as a plain int, and no mapping to named values happens
        /// in this class. Callers that branch on it compare raw numbers.
        /// </summary>
        [DispId(3)]
        public virtual extern int Class {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }
        
        /// <summary>
        /// Parent is read-only. An untyped object is the only way this class exposes it, so callers
        /// cast the result to whatever interface they need.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent {
            // The IDispatch pointer becomes a runtime callable wrapper typed as object, and a null
            // pointer comes back as null. The wrapper holds a COM reference, which is released
            // when it is collected or passed to Marshal.ReleaseComObject.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(4)]
            get;
        }
        
        /// <summary>
        /// Children is returned untyped like Parent. Casting the result to an interface makes the
        /// runtime call QueryInterface, and if the native object lacks that interface the cast
        /// throws InvalidCastException.
        /// </summary>
        [DispId(5)]
        public virtual extern object Children {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(5)]
            get;
        }
        
        /// <summary>
        /// If the native side hands back an object that already has a wrapper, the runtime reuses
        /// that wrapper, so two reads of Parameters can be reference-equal. Nothing in this class
        /// guarantees it.
        /// </summary>
        [DispId(6)]
        public virtual extern object Parameters {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(6)]
            get;
        }
        
        /// <summary>
        /// State is read-only and typed as eObjectState. The value comes back as that type
        /// directly, with no conversion written here.
        /// </summary>
        [DispId(7)]
        public virtual extern eObjectState State {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }
        
        /// <summary>
        /// ParameterSet is a separate native member from Parameters, with its own DispId of 8,
        /// although both return untyped IDispatch objects.
        /// </summary>
        [DispId(8)]
        public virtual extern object ParameterSet {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(8)]
            get;
        }
        
        /// <summary>
        /// GeometryDefineBy is one of six DSGeometryDefineByType members; the others are at DispIds
        /// 94, 111, 138, 173 and 177. Nothing in this class links them, so whether writing one
        /// changes another is decided by the native object.
        /// </summary>
        [DispId(10)]
        public virtual extern DSGeometryDefineByType GeometryDefineBy {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            // The setter takes the value inbound only, and a later get is a fresh native call that
            // reports whatever the native object kept.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// ComponentSelection is an int. BoundaryComponentSelection, MergeFacesComponentSelection
        /// and SuppressEdgesComponentSelection are BSTR strings, so values can't move between them
        /// without conversion.
        /// </summary>
        [DispId(11)]
        public virtual extern int ComponentSelection {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// GeometrySelection has only a setter. Code can pass an object in, but reading this
        /// property back doesn't compile. GeometrySelectionString at DispId 225 is a separate
        /// read-only string member.
        /// </summary>
        [DispId(12)]
        public virtual extern object GeometrySelection {
            // The argument is marshalled as an IDispatch pointer for the duration of the call, and
            // passing null sends a null pointer to the native setter.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// SlaveGeometry is also write-only. A caller that needs the assigned object later must
        /// keep its own reference, because this class can't return it.
        /// </summary>
        [DispId(13)]
        public virtual extern object SlaveGeometry {
            // Assigning an existing runtime callable wrapper passes its underlying COM pointer.
            // The managed wrapper stays owned by the caller and is not released by the call.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// LowGeometrySelection is write-only as well. LowComponentSelection at DispId 121 is a
        /// separate int member with both accessors.
        /// </summary>
        [DispId(14)]
        public virtual extern object LowGeometrySelection {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// ContactRegion is a writable int. ContactRegionName at DispId 227 is a separate read-only
        /// string, and nothing here keeps the two consistent.
        /// </summary>
        [DispId(15)]
        public virtual extern int ContactRegion {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(15)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// A bool in COM interop defaults to VARIANT_BOOL, where true is -1 and false is 0. The
        /// marshaller maps any nonzero native value back to true.
        /// </summary>
        [DispId(16)]
        public virtual extern bool SubValue {
            // Reading SubValue returns the native flag at the moment of the call. A cached copy
            // held by the caller can go stale if native code changes it.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(16)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(16)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// Active is a read-only int, not a bool, so callers test it against numbers themselves,
        /// for example `Active != 0`; the class adds no interpretation.
        /// </summary>
        [DispId(17)]
        public virtual extern int Active {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(17)]
            get;
        }
        
        /// <summary>
        /// SubType is a writable int with no validation here. Any int value, including negative
        /// ones, is passed through to the native setter unchanged.
        /// </summary>
        [DispId(18)]
        public virtual extern int SubType {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(18)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(18)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// SphereCenter is a writable int, while SphereCenterX, SphereCenterY and SphereCenterZ are
        /// read-only doubles. The class offers no way to write the three doubles directly.
        /// </summary>
        [DispId(19)]
        public virtual extern int SphereCenter {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(19)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(19)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// Each coordinate read is its own native call, so reading X, Y and Z one after another can
        /// mix values if the native object changes between the calls.
        /// </summary>
        [DispId(20)]
        public virtual extern double SphereCenterX {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(20)]
            get;
        }
        
        /// <summary>
        /// SphereCenterY follows the same read-only double pattern as SphereCenterX, with DispId
        /// 21.
        /// </summary>
        [DispId(21)]
        public virtual extern double SphereCenterY {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(21)]
            get;
        }
        
        /// <summary>
        /// SphereCenterZ completes the trio at DispId 22. Callers wanting a point value assemble it
        /// from the three reads themselves.
        /// </summary>
        [DispId(22)]
        public virtual extern double SphereCenterZ {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(22)]
            get;
        }
        
        /// <summary>
        /// double values cross the boundary as IEEE 754 numbers, so NaN or infinity assigned to
        /// InnerRadius reaches the native setter unchanged. No range check happens here.
        /// </summary>
        [DispId(23)]
        public virtual extern double InnerRadius {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(23)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(23)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// Value is a writable int. Overflowing arithmetic on the caller's side, for example
        /// int.MaxValue + 1 in unchecked code, wraps to int.MinValue before the setter sees it.
        /// </summary>
        [DispId(24)]
        public virtual extern int Value {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(24)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(24)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// SubMethod, SubMultizoneMapped and SubMultizoneFree are independent writable ints at
        /// DispIds 25 to 27. Any relation between them lives in the native object.
        /// </summary>
        [DispId(25)]
        public virtual extern int SubMethod {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(25)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(25)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// SubMultizoneMapped has a getter and setter marshalled as a plain 32-bit int in both
        /// directions.
        /// </summary>
        [DispId(26)]
        public virtual extern int SubMultizoneMapped {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(26)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(26)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// SubMultizoneFree mirrors SubMultizoneMapped in shape, differing only in its DispId of
        /// 27.
        /// </summary>
        [DispId(27)]
        public virtual extern int SubMultizoneFree {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(27)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(27)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// ElementMidsideNodes is an int rather than a bool or enum, so any integer can be written.
        /// Which values are meaningful is decided natively.
        /// </summary>
        [DispId(28)]
        public virtual extern int ElementMidsideNodes {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(28)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(28)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// SourceTargetSelection is an int, while SourceGeometry and TargetGeometry are readable
        /// and writable IDispatch objects.
        /// </summary>
        [DispId(29)]
        public virtual extern int SourceTargetSelection {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(29)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(29)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// InfluenceGeometry is write-only, like GeometrySelection; reading it back doesn't
        /// compile, and InfluenceVolume at DispId 161 is a separate int.
        /// </summary>
        [DispId(30)]
        public virtual extern object InfluenceGeometry {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(30)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// Unlike the write-only geometry members, SourceGeometry has both accessors. The object
        /// read back is a wrapper around whatever the native side returns, which need not be the
        /// managed instance that was assigned.
        /// </summary>
        [DispId(31)]
        public virtual extern object SourceGeometry {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(31)]
            get;
            // Assigning a managed object that isn't a COM wrapper makes the runtime hand COM a
            // callable wrapper for it, so the native side receives a pointer back into managed
            // code.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(31)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// TargetGeometry matches SourceGeometry's shape at DispId 32. Assigning one doesn't touch
        /// the other on the managed side.
        /// </summary>
        [DispId(32)]
        public virtual extern object TargetGeometry {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(32)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(32)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// SweepShape and SweepESizeType are writable ints. SweepBiasType and SweepSizeBehavior
        /// later in the class are separate int members of the same kind.
        /// </summary>
        [DispId(33)]
        public virtual extern int SweepShape {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(33)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(33)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// SweepESizeType is carried as an int both ways, and no enum type constrains it here.
        /// </summary>
        [DispId(34)]
        public virtual extern int SweepESizeType {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(34)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(34)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// ESize is a writable double at DispId 35. That number is also a value that can be passed
        /// to the dispid-keyed query methods near the end of the class.
        /// </summary>
        [DispId(35)]
        public virtual extern double ESize {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(35)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(35)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// NDiv is a signed int, so zero and negative counts can be assigned here. Rejecting them,
        /// if that happens at all, is up to the native setter.
        /// </summary>
        [DispId(36)]
        public virtual extern int NDiv {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(36)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(36)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// SizingType is a writable int, and SizingCurvatureAngle and SizingTransition that follow
        /// are writable doubles.
        /// </summary>
        [DispId(37)]
        public virtual extern int SizingType {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(37)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(37)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// Angles such as SizingCurvatureAngle are plain doubles. This class doesn't convert units
        /// or clamp ranges, so the number is passed as given.
        /// </summary>
        [DispId(38)]
        public virtual extern double SizingCurvatureAngle {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(38)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(38)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// SizingTransition is a writable double with no managed-side checking.
        /// </summary>
        [DispId(39)]
        public virtual extern double SizingTransition {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(39)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(39)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// SweepBiasType (int) and SweepBiasValue (double) are separate native members. Setting the
        /// value doesn't change the type here.
        /// </summary>
        [DispId(40)]
        public virtual extern int SweepBiasType {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(40)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(40)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// SweepBiasValue crosses as a 64-bit double in both directions.
        /// </summary>
        [DispId(41)]
        public virtual extern double SweepBiasValue {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(41)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(41)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// MatchDefinedBy is a writable int and is independent of MatchMeshWherePossible at DispId
        /// 72.
        /// </summary>
        [DispId(42)]
        public virtual extern int MatchDefinedBy {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(42)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(42)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// SectorZAxis, SectorZAxis_1 and SectorZAxis_2 are three distinct writable ints at DispIds
        /// 43 to 45. The suffix is part of each member's name, not an index argument.
        /// </summary>
        [DispId(43)]
        public virtual extern int SectorZAxis {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(43)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(43)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// SectorZAxis_1 is a plain int property with its own DispId of 44; there is no shared
        /// storage with SectorZAxis.
        /// </summary>
        [DispId(44)]
        public virtual extern int SectorZAxis_1 {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(44)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(44)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// SectorZAxis_2 is the third of the trio. The read-only _2 doubles at DispIds 213 to 221
        /// are separate members.
        /// </summary>
        [DispId(45)]
        public virtual extern int SectorZAxis_2 {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(45)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(45)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// ExplicitDefineType is a writable int. The related sizes are doubles
        /// (ExplicitMaxElementSize, ExplicitMinElementSize), and DefineMinESize is an int.
        /// </summary>
        [DispId(46)]
        public virtual extern int ExplicitDefineType {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(46)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(46)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// ExplicitMaxElementSize and ExplicitMinElementSize are independent doubles. This class
        /// doesn't enforce any ordering between them.
        /// </summary>
        [DispId(47)]
        public virtual extern double ExplicitMaxElementSize {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(47)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(47)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// MaxNumElements is a uint, so it can't hold a negative count. A value like 3000000000
        /// fits here, but casting it to int in checked code throws OverflowException.
        /// </summary>
        [DispId(48)]
        public virtual extern uint MaxNumElements {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(48)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(48)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// DefineDefTol is an int, not a bool, so callers choose the numeric code themselves.
        /// </summary>
        [DispId(49)]
        public virtual extern int DefineDefTol {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(49)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(49)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// RelativeContactSize and AbsoluteContactSize are two separate doubles, and writing one
        /// doesn't clear the other on the managed side.
        /// </summary>
        [DispId(50)]
        public virtual extern double RelativeContactSize {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(50)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(50)]
            [param: In]
            set;
        }
        
        [DispId(51)]
        public virtual extern double AbsoluteContactSize {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(51)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(51)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// MinElementSize and MaxElementSize are independent writable doubles. Any
        /// min-not-above-max rule is left to the native object.
        /// </summary>
        [DispId(52)]
        public virtual extern double MinElementSize {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(52)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(52)]
            [param: In]
            set;
        }
        
        [DispId(53)]
        public virtual extern double MaxElementSize {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(53)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(53)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// FillSmallHoles is a writable int, and BackupMethod and DefineMinESize after it follow
        /// the same int pattern.
        /// </summary>
        [DispId(54)]
        public virtual extern int FillSmallHoles {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(54)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(54)]
            [param: In]
            set;
        }
        
        [DispId(55)]
        public virtual extern int BackupMethod {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(55)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(55)]
            [param: In]
            set;
        }
        
        [DispId(56)]
        public virtual extern int DefineMinESize {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(56)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(56)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// ExplicitMinElementSize has DispId 57, separate from MinElementSize at 52, so the two are
        /// different native members.
        /// </summary>
        [DispId(57)]
        public virtual extern double ExplicitMinElementSize {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(57)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(57)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// NumCellsAcrossGap is a signed int. LocalNumCellGap at DispId 124 is a different member
        /// of the same type.
        /// </summary>
        [DispId(58)]
        public virtual extern int NumCellsAcrossGap {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(58)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(58)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// CurvatureNormalAngle is a writable double passed through as given.
        /// </summary>
        [DispId(59)]
        public virtual extern double CurvatureNormalAngle {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(59)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(59)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// ControlMessages is a read-only bool. MeshControlMessage at DispId 230 returns text and
        /// DisplayMeshControlMessages at 222 is a separate void call, so reading this flag triggers
        /// neither of them.
        /// </summary>
        [DispId(60)]
        public virtual extern bool ControlMessages {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(60)]
            get;
        }
        
        /// <summary>
        /// InflationOption is a writable int. The inflation-related numbers that follow
        /// (FirstLayerHeight, TransitionRatio, NumLayers, ExpansionFactor, MaximumThickness) are
        /// each their own member.
        /// </summary>
        [DispId(61)]
        public virtual extern int InflationOption {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(61)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(61)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// FirstLayerHeight is a double. Any dependency between it and FirstAspectRatio at DispId
        /// 89 is maintained natively, if at all.
        /// </summary>
        [DispId(62)]
        public virtual extern double FirstLayerHeight {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(62)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(62)]
            [param: In]
            set;
        }
        
        [DispId(63)]
        public virtual extern double TransitionRatio {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(63)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(63)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// NumLayers is an int, while MaximumLayers at DispId 85 is a different int member.
        /// </summary>
        [DispId(64)]
        public virtual extern int NumLayers {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(64)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(64)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// ExpansionFactor is a writable double with no managed validation; zero or negative values
        /// pass through.
        /// </summary>
        [DispId(65)]
        public virtual extern double ExpansionFactor {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(65)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(65)]
            [param: In]
            set;
        }
        
        [DispId(66)]
        public virtual extern double MaximumThickness {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(66)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(66)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// MinEdgeSize is read-only, unlike the writable size doubles around it. It reflects a
        /// value the native side produces.
        /// </summary>
        [DispId(67)]
        public virtual extern double MinEdgeSize {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(67)]
            get;
        }
        
        /// <summary>
        /// InflationAlgorithm and MethodElementOption are writable ints at DispIds 68 and 69.
        /// </summary>
        [DispId(68)]
        public virtual extern int InflationAlgorithm {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(68)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(68)]
            [param: In]
            set;
        }
        
        [DispId(69)]
        public virtual extern int MethodElementOption {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(69)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(69)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// MergeTolerance is a writable double at DispId 70.
        /// </summary>
        [DispId(70)]
        public virtual extern double MergeTolerance {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(70)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(70)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// AutoManualMode and MatchMeshWherePossible are ints even though they read like switches,
        /// so values other than 0 and 1 can be written.
        /// </summary>
        [DispId(71)]
        public virtual extern int AutoManualMode {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(71)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(71)]
            [param: In]
            set;
        }
        
        [DispId(72)]
        public virtual extern int MatchMeshWherePossible {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(72)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(72)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// SpecifiedSides, SpecifiedCorners and SpecifiedEnds are readable and writable IDispatch
        /// objects. Each read returns a wrapper, so keep or release it as with Parent.
        /// </summary>
        [DispId(73)]
        public virtual extern object SpecifiedSides {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(73)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(73)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// SpecifiedCorners uses the same IDispatch marshalling in both directions as
        /// SpecifiedSides.
        /// </summary>
        [DispId(74)]
        public virtual extern object SpecifiedCorners {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(74)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(74)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// SpecifiedEnds is the third of these object-typed members, at DispId 75.
        /// </summary>
        [DispId(75)]
        public virtual extern object SpecifiedEnds {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(75)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(75)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// The BFCart members run from DispId 76 to 84 and again from 134 to 137. They are plain
        /// ints, doubles and IDispatch objects with no shared managed state.
        /// </summary>
        [DispId(76)]
        public virtual extern int BFCartSubType {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(76)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(76)]
            [param: In]
            set;
        }
        
        [DispId(77)]
        public virtual extern int BFCartSpacingOption {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(77)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(77)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// BFCartKeyPoints is an int, while the vertex lists BFCartVerticesX, Y and Z are IDispatch
        /// objects.
        /// </summary>
        [DispId(78)]
        public virtual extern int BFCartKeyPoints {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(78)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(78)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// BFCartTolerance is a writable double.
        /// </summary>
        [DispId(79)]
        public virtual extern double BFCartTolerance {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(79)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(79)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// BFCartVerticesX is carried as an IDispatch object rather than a managed array. The
        /// caller must know the native collection's interface to read or build it.
        /// </summary>
        [DispId(80)]
        public virtual extern object BFCartVerticesX {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(80)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(80)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// BFCartVerticesY has the same get and set IDispatch shape as BFCartVerticesX.
        /// </summary>
        [DispId(81)]
        public virtual extern object BFCartVerticesY {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(81)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(81)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// BFCartVerticesZ is set independently, so keeping the three vertex objects consistent is
        /// up to the caller or the native object.
        /// </summary>
        [DispId(82)]
        public virtual extern object BFCartVerticesZ {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(82)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(82)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// BFCartProjFactor is a writable double, and BFCartProjZPlane at DispId 134 is a separate
        /// int.
        /// </summary>
        [DispId(83)]
        public virtual extern double BFCartProjFactor {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(83)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(83)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// BFCartCoordSys is an int, and no coordinate-system object is involved at this level.
        /// </summary>
        [DispId(84)]
        public virtual extern int BFCartCoordSys {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(84)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(84)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// MaximumLayers is a writable int at DispId 85.
        /// </summary>
        [DispId(85)]
        public virtual extern int MaximumLayers {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(85)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(85)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// ConstrainBoundary and PinchSnapBoundary are writable ints. The PinchSnap settings
        /// continue at DispIds 101 to 103.
        /// </summary>
        [DispId(86)]
        public virtual extern int ConstrainBoundary {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(86)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(86)]
            [param: In]
            set;
        }
        
        [DispId(87)]
        public virtual extern int PinchSnapBoundary {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(87)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(87)]
            [param: In]
            set;
        }

        /// <summary>
        /// WriteICEMCFDFiles is a writable int rather than a bool, the same as
        /// WriteWeldDefinitionFile at DispId 168.
        /// </summary>
        [DispId(88)]
        public virtual extern int WriteICEMCFDFiles
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(88)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(88)]
            [param: In]
            set;
        }

        /// <summary>
        /// FirstAspectRatio at DispId 89 and LastAspectRatio at 97 are independent writable
        /// doubles.
        /// </summary>
        [DispId(89)]
        public virtual extern double FirstAspectRatio {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(89)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(89)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// SkipMeshing is an int at DispId 91.
        /// </summary>
        [DispId(91)]
        public virtual extern int SkipMeshing {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(91)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(91)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// PITetraTransition is an int, while PITetraGrowthRate and PITetraFeatureAngle are
        /// doubles.
        /// </summary>
        [DispId(92)]
        public virtual extern int PITetraTransition {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(92)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(92)]
            [param: In]
            set;
        }
        
        [DispId(93)]
        public virtual extern double PITetraGrowthRate {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(93)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(93)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// BoundaryDefineBy is DSGeometryDefineByType like GeometryDefineBy, and
        /// BoundaryComponentSelection beside it is a string.
        /// </summary>
        [DispId(94)]
        public virtual extern DSGeometryDefineByType BoundaryDefineBy {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(94)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(94)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// BoundaryComponentSelection is marshalled as BSTR both ways. The caller's string is
        /// copied for the call, so changing it afterward has no effect on the native value.
        /// </summary>
        [DispId(95)]
        public virtual extern string BoundaryComponentSelection {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(95)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(95)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// PITetraFeatureAngle is a writable double with no unit handling here.
        /// </summary>
        [DispId(96)]
        public virtual extern double PITetraFeatureAngle {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(96)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(96)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// LastAspectRatio is a double and independent of FirstAspectRatio on the managed side.
        /// </summary>
        [DispId(97)]
        public virtual extern double LastAspectRatio {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(97)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(97)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// MeshControlHoleTolerance is a writable double at DispId 98.
        /// </summary>
        [DispId(98)]
        public virtual extern double MeshControlHoleTolerance {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(98)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(98)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// PinchSnapDefinedBy is an int, and PinchSnapTolerance and PinchSnapESizeFactor are
        /// doubles. Which of the two numbers the native side uses isn't decided here.
        /// </summary>
        [DispId(101)]
        public virtual extern int PinchSnapDefinedBy {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(101)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(101)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// PinchSnapTolerance is a writable double at DispId 102.
        /// </summary>
        [DispId(102)]
        public virtual extern double PinchSnapTolerance {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(102)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(102)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// PinchSnapESizeFactor is a writable double at DispId 103.
        /// </summary>
        [DispId(103)]
        public virtual extern double PinchSnapESizeFactor {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(103)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(103)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// TagCount is a read-only uint, so it is never negative. It is the count to check before
        /// calling get_Tag or set_Tag by index.
        /// </summary>
        [DispId(10002)]
        public virtual extern uint TagCount {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }
        
        /// <summary>
        /// get_Tag and set_Tag share DispId 10006, so at the dispatch level they are the get and
        /// put of one indexed property, exposed here as two methods with the same uint index. Which
        /// index values are valid is decided by the native object.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);

        /// <summary>
        /// set_Tag writes text into the slot chosen by index. The new text is copied into a BSTR
        /// for the call, and a null string crosses as a null BSTR.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        public virtual extern void set_Tag([In] uint index, [In] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// AddTag takes only the text and returns nothing, so a caller that needs the new position
        /// reads TagCount afterward.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        public virtual extern void AddTag([In] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// RemoveTag identifies the entry by its text, not by index. How matching works and what
        /// happens when nothing matches are decided natively.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        public virtual extern void RemoveTag([In] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>
        /// get_IsTagInUse takes the tag text and returns a VARIANT_BOOL-marshalled bool. It answers
        /// a question about one string without the caller scanning get_Tag over TagCount entries.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        public virtual extern bool get_IsTagInUse([In] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// BiasOption is an int and BiasGrowthRate a double. They are separate from the sweep bias
        /// members at DispIds 40 and 41.
        /// </summary>
        [DispId(104)]
        public virtual extern int BiasOption {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(104)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(104)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// BiasGrowthRate is a writable double at DispId 105.
        /// </summary>
        [DispId(105)]
        public virtual extern double BiasGrowthRate {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(105)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(105)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// MZSurfaceMeshMethod is a writable int at DispId 106.
        /// </summary>
        [DispId(106)]
        public virtual extern int MZSurfaceMeshMethod {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(106)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(106)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// SizeBiasReverseGeometry is an IDispatch object with both accessors, like SourceGeometry,
        /// and the same wrapper-identity rules apply on read.
        /// </summary>
        [DispId(107)]
        public virtual extern object SizeBiasReverseGeometry {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(107)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(107)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// PreserveBoundaries is an int, and LocalMinSize after it is a double.
        /// </summary>
        [DispId(108)]
        public virtual extern int PreserveBoundaries {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(108)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(108)]
            [param: In]
            set;
        }
        
        [DispId(109)]
        public virtual extern double LocalMinSize {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(109)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(109)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// MappedMeshOption is a writable int at DispId 110.
        /// </summary>
        [DispId(110)]
        public virtual extern int MappedMeshOption {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(110)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(110)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// SourceScopingMethod is DSGeometryDefineByType, and SourceNamedSelection beside it is a
        /// string.
        /// </summary>
        [DispId(111)]
        public virtual extern DSGeometryDefineByType SourceScopingMethod {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(111)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(111)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// SourceNamedSelection is a BSTR string with both accessors, and reading it returns a
        /// fresh .NET string each time.
        /// </summary>
        [DispId(112)]
        public virtual extern string SourceNamedSelection {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(112)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(112)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// SweepSizeBehavior is an int, and SweepEdges after it is an IDispatch object with both
        /// accessors.
        /// </summary>
        [DispId(113)]
        public virtual extern int SweepSizeBehavior {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(113)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(113)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// SweepEdges returns a wrapper that must be cast to the native collection's interface
        /// before use.
        /// </summary>
        [DispId(114)]
        public virtual extern object SweepEdges {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(114)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(114)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// ReuseBlocking and UpdateSizes are writable ints. NamedSelectionTreatment at DispId 117
        /// follows the same pattern.
        /// </summary>
        [DispId(115)]
        public virtual extern int ReuseBlocking {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(115)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(115)]
            [param: In]
            set;
        }
        
        [DispId(116)]
        public virtual extern int UpdateSizes {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(116)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(116)]
            [param: In]
            set;
        }
        
        [DispId(117)]
        public virtual extern int NamedSelectionTreatment {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(117)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(117)]
            [param: In]
            set;
        }

        /// <summary>
        /// Suppressed is a bool with both accessors. Each read is a fresh native call that reports
        /// whatever the native object currently holds.
        /// </summary>
        public virtual extern bool Suppressed
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// TargetQuality, TargetSkewness and TargetNLQuality are independent writable doubles at
        /// DispIds 118 to 120.
        /// </summary>
        [DispId(118)]
        public virtual extern double TargetQuality {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(118)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(118)]
            [param: In]
            set;
        }
        
        [DispId(119)]
        public virtual extern double TargetSkewness {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(119)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(119)]
            [param: In]
            set;
        }
        
        [DispId(120)]
        public virtual extern double TargetNLQuality {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(120)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(120)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// LowComponentSelection is an int, while LowGeometrySelection at DispId 14 is a write-only
        /// object.
        /// </summary>
        [DispId(121)]
        public virtual extern int LowComponentSelection {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(121)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(121)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// LocalAdvancedSizeFunction and LocalProximitySources are writable ints at DispIds 122 and
        /// 123.
        /// </summary>
        [DispId(122)]
        public virtual extern int LocalAdvancedSizeFunction {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(122)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(122)]
            [param: In]
            set;
        }
        
        [DispId(123)]
        public virtual extern int LocalProximitySources {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(123)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(123)]
            [param: In]
            set;
        }

        /// <summary>
        /// LocalNumCellGap is a writable int and is distinct from NumCellsAcrossGap at DispId 58.
        /// </summary>
        [DispId(124)]
        public virtual extern int LocalNumCellGap
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(124)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(124)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// LocalDefeaturingTolerance and LocalProximityMinSize are writable doubles.
        /// </summary>
        [DispId(125)]
        public virtual extern double LocalDefeaturingTolerance {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(125)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(125)]
            [param: In]
            set;
        }
        
        [DispId(126)]
        public virtual extern double LocalProximityMinSize {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(126)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(126)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// TargetMinLength is a writable double at DispId 127.
        /// </summary>
        [DispId(127)]
        public virtual extern double TargetMinLength {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(127)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(127)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// ElementSizeScale, DefeatureSizeScale, MinSizeScale and ProximityMinSizeScale are four
        /// separate doubles at DispIds 128 to 131. Nothing here multiplies them into any other
        /// value.
        /// </summary>
        [DispId(128)]
        public virtual extern double ElementSizeScale {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(128)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(128)]
            [param: In]
            set;
        }
        
        [DispId(129)]
        public virtual extern double DefeatureSizeScale {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(129)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(129)]
            [param: In]
            set;
        }
        
        [DispId(130)]
        public virtual extern double MinSizeScale {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(130)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(130)]
            [param: In]
            set;
        }
        
        [DispId(131)]
        public virtual extern double ProximityMinSizeScale {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(131)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(131)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// UseCurvatureSize and UseProximitySize are bools marshalled as VARIANT_BOOL and set
        /// independently of each other.
        /// </summary>
        [DispId(132)]
        public virtual extern bool UseCurvatureSize {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(132)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(132)]
            [param: In]
            set;
        }
        
        [DispId(133)]
        public virtual extern bool UseProximitySize {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(133)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(133)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// BFCartProjZPlane is an int, and the BFCartSizeScaleFactor X, Y and Z doubles after it
        /// are three separate members.
        /// </summary>
        [DispId(134)]
        public virtual extern int BFCartProjZPlane {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(134)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(134)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// Each BFCartSizeScaleFactor axis is written separately, so setting X leaves Y and Z as
        /// the native object holds them.
        /// </summary>
        [DispId(135)]
        public virtual extern double BFCartSizeScaleFactorX {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(135)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(135)]
            [param: In]
            set;
        }
        
        [DispId(136)]
        public virtual extern double BFCartSizeScaleFactorY {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(136)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(136)]
            [param: In]
            set;
        }
        
        [DispId(137)]
        public virtual extern double BFCartSizeScaleFactorZ {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(137)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(137)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// CopyTargetDefineBy is DSGeometryDefineByType, CopyTargetGeometry is write-only and
        /// CopyTargetComponent is an int.
        /// </summary>
        [DispId(138)]
        public virtual extern DSGeometryDefineByType CopyTargetDefineBy {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(138)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(138)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// CopyTargetGeometry can only be assigned; reading it back doesn't compile.
        /// </summary>
        [DispId(139)]
        public virtual extern object CopyTargetGeometry {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(139)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// CopyTargetComponent is a writable int at DispId 140.
        /// </summary>
        [DispId(140)]
        public virtual extern int CopyTargetComponent {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(140)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(140)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// CopySourceGeometry is write-only like CopyTargetGeometry, and its int counterpart
        /// CopySourceComponent follows at DispId 142.
        /// </summary>
        [DispId(141)]
        public virtual extern object CopySourceGeometry {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(141)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        [DispId(142)]
        public virtual extern int CopySourceComponent {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(142)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(142)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// SlicerStart, SlicerGap and SlicerTolerance are independent writable doubles. The
        /// PostSlicer and PreSlicer members that follow are separate native members with their own
        /// DispIds.
        /// </summary>
        [DispId(143)]
        public virtual extern double SlicerStart {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(143)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(143)]
            [param: In]
            set;
        }
        
        [DispId(144)]
        public virtual extern double SlicerGap {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(144)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(144)]
            [param: In]
            set;
        }
        
        [DispId(145)]
        public virtual extern double SlicerTolerance {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(145)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(145)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// The PostSlicer doubles at DispIds 146 to 150 mirror the Slicer ones in type but don't
        /// share values with them on the managed side.
        /// </summary>
        [DispId(146)]
        public virtual extern double PostSlicerStart {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(146)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(146)]
            [param: In]
            set;
        }
        
        [DispId(147)]
        public virtual extern double PostSlicerGap {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(147)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(147)]
            [param: In]
            set;
        }
        
        [DispId(148)]
        public virtual extern double PostSlicerTolerance {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(148)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(148)]
            [param: In]
            set;
        }
        
        [DispId(149)]
        public virtual extern double PostSlicerOverlappingAngle {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(149)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(149)]
            [param: In]
            set;
        }
        
        [DispId(150)]
        public virtual extern double PostSlicerMinSliceVolume {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(150)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(150)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// PostSlicerAggressiveNodeMove is a bool, unlike the double PostSlicer settings around it.
        /// </summary>
        [DispId(151)]
        public virtual extern bool PostSlicerAggressiveNodeMove {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(151)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(151)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// PreSlicerFixAdjacentFaces is a bool. EnablePreSlicer at DispId 163 is a separate bool,
        /// and nothing here ties the two together.
        /// </summary>
        [DispId(152)]
        public virtual extern bool PreSlicerFixAdjacentFaces {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(152)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(152)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// PreSlicerSliverFaceHeight and PreSlicerSliverHeightBaseRatio are independent writable
        /// doubles.
        /// </summary>
        [DispId(153)]
        public virtual extern double PreSlicerSliverFaceHeight {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(153)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(153)]
            [param: In]
            set;
        }
        
        [DispId(154)]
        public virtual extern double PreSlicerSliverHeightBaseRatio {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(154)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(154)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// PreSlicerFeatureAngle and PreSlicerCornerAngle are writable doubles at DispIds 155 and
        /// 156.
        /// </summary>
        [DispId(155)]
        public virtual extern double PreSlicerFeatureAngle {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(155)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(155)]
            [param: In]
            set;
        }
        
        [DispId(156)]
        public virtual extern double PreSlicerCornerAngle {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(156)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(156)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// The ImproveSlicer doubles at DispIds 157 to 159 are separate from the PreSlicer ones of
        /// similar name.
        /// </summary>
        [DispId(157)]
        public virtual extern double ImproveSlicerSliverFaceHeight {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(157)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(157)]
            [param: In]
            set;
        }
        
        [DispId(158)]
        public virtual extern double ImproveSlicerFeatureAngle {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(158)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(158)]
            [param: In]
            set;
        }
        
        [DispId(159)]
        public virtual extern double ImproveSlicerCornerAngle {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(159)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(159)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// GenerateSlicerOnFacets is a bool at DispId 160.
        /// </summary>
        [DispId(160)]
        public virtual extern bool GenerateSlicerOnFacets {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(160)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(160)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// InfluenceVolume is a writable int, while InfluenceGeometry is a write-only object.
        /// AffectedDistance after it is a double.
        /// </summary>
        [DispId(161)]
        public virtual extern int InfluenceVolume {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(161)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(161)]
            [param: In]
            set;
        }
        
        [DispId(162)]
        public virtual extern double AffectedDistance {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(162)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(162)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// EnablePreSlicer is a writable bool, marshalled as VARIANT_BOOL in both directions.
        /// </summary>
        [DispId(163)]
        public virtual extern bool EnablePreSlicer {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(163)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(163)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// ExtensionSurface and TentSurface are writable ints, and EdgeMeshSize after them is a
        /// double.
        /// </summary>
        [DispId(164)]
        public virtual extern int ExtensionSurface {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(164)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(164)]
            [param: In]
            set;
        }
        
        [DispId(165)]
        public virtual extern int TentSurface {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(165)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(165)]
            [param: In]
            set;
        }
        
        [DispId(166)]
        public virtual extern double EdgeMeshSize {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(166)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(166)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// GenerateEndCaps is an int at DispId 167.
        /// </summary>
        [DispId(167)]
        public virtual extern int GenerateEndCaps {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(167)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(167)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// WriteWeldDefinitionFile is an int, and WeldDefFileDirectory beside it is a string.
        /// </summary>
        [DispId(168)]
        public virtual extern int WriteWeldDefinitionFile {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(168)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(168)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// WeldDefFileDirectory is passed as BSTR text exactly as given. The managed side does no
        /// path checking or normalisation.
        /// </summary>
        [DispId(169)]
        public virtual extern string WeldDefFileDirectory {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(169)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(169)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// MeshInCenter is an int, and AggressiveTetImproveNewOp after it is a bool.
        /// </summary>
        [DispId(170)]
        public virtual extern int MeshInCenter {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(170)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(170)]
            [param: In]
            set;
        }
        
        [DispId(171)]
        public virtual extern bool AggressiveTetImproveNewOp {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(171)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(171)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// MergeFaces is a bool with companion members at DispIds 173 to 175: a
        /// DSGeometryDefineByType, a string and an IDispatch object, each set on its own.
        /// </summary>
        [DispId(172)]
        public virtual extern bool MergeFaces {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(172)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(172)]
            [param: In]
            set;
        }
        
        [DispId(173)]
        public virtual extern DSGeometryDefineByType MergeFacesGeometryDefineBy {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(173)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(173)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// MergeFacesComponentSelection is a BSTR string, unlike the int ComponentSelection at
        /// DispId 11.
        /// </summary>
        [DispId(174)]
        public virtual extern string MergeFacesComponentSelection {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(174)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(174)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// MergeFacesGeometrySelection has both accessors, unlike the write-only GeometrySelection.
        /// </summary>
        [DispId(175)]
        public virtual extern object MergeFacesGeometrySelection {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(175)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(175)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// SuppressEdges repeats the MergeFaces layout at DispIds 176 to 179: a bool, a
        /// DSGeometryDefineByType, a string and an object.
        /// </summary>
        [DispId(176)]
        public virtual extern bool SuppressEdges {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(176)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(176)]
            [param: In]
            set;
        }
        
        [DispId(177)]
        public virtual extern DSGeometryDefineByType SuppressEdgesGeometryDefineBy {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(177)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(177)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// SuppressEdgesComponentSelection is a string marshalled as BSTR in both directions.
        /// </summary>
        [DispId(178)]
        public virtual extern string SuppressEdgesComponentSelection {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(178)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(178)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// SuppressEdgesGeometrySelection returns a wrapper on read and takes an IDispatch pointer
        /// on write.
        /// </summary>
        [DispId(179)]
        public virtual extern object SuppressEdgesGeometrySelection {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(179)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(179)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// RemoveThinFaces, RemoveSharpAngleFaces and PinchFaces are bools. Their numeric partners
        /// ThinFaceWidth, SharpAngle and PinchTolerance are doubles.
        /// </summary>
        [DispId(180)]
        public virtual extern bool RemoveThinFaces {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(180)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(180)]
            [param: In]
            set;
        }
        
        [DispId(181)]
        public virtual extern bool RemoveSharpAngleFaces {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(181)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(181)]
            [param: In]
            set;
        }
        
        [DispId(182)]
        public virtual extern bool PinchFaces {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(182)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(182)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// ThinFaceWidth, SharpAngle and PinchTolerance are independent writable doubles at DispIds
        /// 183 to 185.
        /// </summary>
        [DispId(183)]
        public virtual extern double ThinFaceWidth {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(183)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(183)]
            [param: In]
            set;
        }
        
        [DispId(184)]
        public virtual extern double SharpAngle {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(184)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(184)]
            [param: In]
            set;
        }
        
        [DispId(185)]
        public virtual extern double PinchTolerance {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(185)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(185)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// ProjectCornersToTop is a writable bool, and ParticleDiameter after it is a double.
        /// </summary>
        [DispId(186)]
        public virtual extern bool ProjectCornersToTop {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(186)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(186)]
            [param: In]
            set;
        }
        
        [DispId(187)]
        public virtual extern double ParticleDiameter {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(187)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(187)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// GeometryNum is a read-only int, so callers can't set it; it changes only through the
        /// native object.
        /// </summary>
        [DispId(189)]
        public virtual extern int GeometryNum {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(189)]
            get;
        }
        
        /// <summary>
        /// Prototypes is a read-only IDispatch object at DispId 195.
        /// </summary>
        [DispId(195)]
        public virtual extern object Prototypes {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(195)]
            get;
        }
        
        /// <summary>
        /// ControlType is typed as DSMeshControls with both accessors, and the value is passed to
        /// and from the native object with no conversion here.
        /// </summary>
        [DispId(196)]
        public virtual extern DSMeshControls ControlType {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(196)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(196)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// AddComment takes no arguments and returns an IDispatch wrapper. Comments at DispId 198
        /// is the separate read-only member for reading back.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(197)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        
        /// <summary>
        /// Comments is read-only, so items are added through AddComment rather than by assigning
        /// this property.
        /// </summary>
        [DispId(198)]
        public virtual extern object Comments {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(198)]
            get;
        }
        
        /// <summary>
        /// Figures is read-only, and AddFigure at DispId 200 is the member that takes the add path.
        /// </summary>
        [DispId(199)]
        public virtual extern object Figures {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(199)]
            get;
        }

        /// <summary>
        /// AddFigure returns its result as an untyped wrapper, which callers cast to the native
        /// interface they expect.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(200)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();
        
        /// <summary>
        /// isOnWire, isOnSheet and isOnSolid are read-only ints rather than bools, so callers
        /// compare them against numbers.
        /// </summary>
        [DispId(201)]
        public virtual extern int isOnWire {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(201)]
            get;
        }
        
        [DispId(202)]
        public virtual extern int isOnSheet {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(202)]
            get;
        }
        
        [DispId(203)]
        public virtual extern int isOnSolid {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(203)]
            get;
        }

        /// <summary>
        /// SectorZCenterX, SectorZCenterY and SectorZCenterZ and the SectorZV doubles at DispIds
        /// 207 to 212 are all read-only, so they change only through the native object.
        /// </summary>
        [DispId(204)]
        public virtual extern double SectorZCenterX {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(204)]
            get;
        }
        
        [DispId(205)]
        public virtual extern double SectorZCenterY {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(205)]
            get;
        }
        
        [DispId(206)]
        public virtual extern double SectorZCenterZ {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(206)]
            get;
        }
        
        /// <summary>
        /// SectorZVXX, SectorZVXY and SectorZVXZ are read one component at a time, and each read is
        /// its own native call.
        /// </summary>
        [DispId(207)]
        public virtual extern double SectorZVXX {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(207)]
            get;
        }
        
        [DispId(208)]
        public virtual extern double SectorZVXY {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(208)]
            get;
        }
        
        [DispId(209)]
        public virtual extern double SectorZVXZ {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(209)]
            get;
        }
        
        /// <summary>
        /// SectorZVZX, SectorZVZY and SectorZVZZ follow the same read-only double pattern at
        /// DispIds 210 to 212.
        /// </summary>
        [DispId(210)]
        public virtual extern double SectorZVZX {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(210)]
            get;
        }
        
        [DispId(211)]
        public virtual extern double SectorZVZY {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(211)]
            get;
        }
        
        [DispId(212)]
        public virtual extern double SectorZVZZ {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(212)]
            get;
        }
        
        /// <summary>
        /// The _2 members at DispIds 213 to 221 repeat the nine read-only doubles at 204 to 212 in
        /// shape, and they are separate native members.
        /// </summary>
        [DispId(213)]
        public virtual extern double SectorZCenterX_2 {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(213)]
            get;
        }
        
        [DispId(214)]
        public virtual extern double SectorZCenterY_2 {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(214)]
            get;
        }
        
        [DispId(215)]
        public virtual extern double SectorZCenterZ_2 {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(215)]
            get;
        }
        
        /// <summary>
        /// SectorZVXX_2 through SectorZVXZ_2 are read-only doubles at DispIds 216 to 218.
        /// </summary>
        [DispId(216)]
        public virtual extern double SectorZVXX_2 {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(216)]
            get;
        }
        
        [DispId(217)]
        public virtual extern double SectorZVXY_2 {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(217)]
            get;
        }
        
        [DispId(218)]
        public virtual extern double SectorZVXZ_2 {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(218)]
            get;
        }
        
        /// <summary>
        /// SectorZVZX_2 through SectorZVZZ_2 close the _2 set at DispIds 219 to 221.
        /// </summary>
        [DispId(219)]
        public virtual extern double SectorZVZX_2 {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(219)]
            get;
        }
        
        [DispId(220)]
        public virtual extern double SectorZVZY_2 {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(220)]
            get;
        }
        
        [DispId(221)]
        public virtual extern double SectorZVZZ_2 {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(221)]
            get;
        }

        /// <summary>
        /// DisplayMeshControlMessages takes no arguments and returns nothing, so any result has to
        /// be observed through other members such as MeshControlMessage.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(222)]
        public virtual extern void DisplayMeshControlMessages();
        
        /// <summary>
        /// AnsMeshControl is a read-only IDispatch object at DispId 223.
        /// </summary>
        [DispId(223)]
        public virtual extern object AnsMeshControl {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(223)]
            get;
        }
        
        /// <summary>
        /// TopologyType is a read-only int at DispId 224.
        /// </summary>
        [DispId(224)]
        public virtual extern int TopologyType {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(224)]
            get;
        }
        
        /// <summary>
        /// GeometrySelectionString is the readable string counterpart to the write-only
        /// GeometrySelection object. It is fetched fresh on each read.
        /// </summary>
        [DispId(225)]
        public virtual extern string GeometrySelectionString {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(225)]
            get;
        }
        
        /// <summary>
        /// AttatchedSourceName is a read-only BSTR string at DispId 226.
        /// </summary>
        [DispId(226)]
        public virtual extern string AttatchedSourceName {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(226)]
            get;
        }
        
        /// <summary>
        /// ContactRegionName is read-only text, separate from the writable int ContactRegion.
        /// </summary>
        [DispId(227)]
        public virtual extern string ContactRegionName {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(227)]
            get;
        }
        
        /// <summary>
        /// Images is read-only, and AddImage at DispId 229 is the member that takes the add path.
        /// </summary>
        [DispId(228)]
        public virtual extern object Images {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(228)]
            get;
        }

        /// <summary>
        /// AddImage takes no arguments and returns an IDispatch wrapper, like AddComment and
        /// AddFigure.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(229)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();
        
        /// <summary>
        /// MeshControlMessage is read-only text at DispId 230.
        /// </summary>
        [DispId(230)]
        public virtual extern string MeshControlMessage {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(230)]
            get;
        }
        
        /// <summary>
        /// SetDataAfterResume takes its int by value without an In attribute. A by-value int only
        /// travels inbound, so adding In would change nothing.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(231)]
        public virtual extern void SetDataAfterResume(int iDatabaseVersion);
        
        /// <summary>
        /// GetDisplayString takes a dispatch identifier as an int, for example 35, the DispId
        /// declared on ESize, and returns a BSTR converted to a string. It has no DispId attribute
        /// of its own here.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetDisplayString([In] int dispid);
        
        /// <summary>
        /// get_UnitTypeByDispid also takes a dispatch identifier and returns an int. The result is
        /// whatever the native side reports for that identifier.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(232)]
        public virtual extern int get_UnitTypeByDispid([In] int dispid);

        /// <summary>
        /// get_UnitStringByDispid is keyed the same way but returns text. The two unit queries are
        /// separate native calls at DispIds 232 and 233.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(233)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_UnitStringByDispid([In] int dispid);

        /// <summary>
        /// get_ParamNameByDispid returns text for a given dispatch identifier at DispId 234.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(234)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);

        /// <summary>
        /// get_IsDispidParameterizeable returns a VARIANT_BOOL-marshalled bool for a given dispatch
        /// identifier.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(236)]
        public virtual extern bool get_IsDispidParameterizeable([In] int dispid);
        
        /// <summary>
        /// isActivePostPinch is a method rather than a property, so it is called with parentheses
        /// and returns a bool.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(237)]
        public virtual extern bool isActivePostPinch();
        
        /// <summary>
        /// MeshControlStringIDForType takes no arguments and returns a BSTR converted to a .NET
        /// string.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string MeshControlStringIDForType();

        /// <summary>
        /// GetAnchorFaces takes an int subset selector and returns an IDispatch wrapper, which
        /// callers cast to the interface they expect.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetAnchorFaces([In] int iSubset);
    }
}
