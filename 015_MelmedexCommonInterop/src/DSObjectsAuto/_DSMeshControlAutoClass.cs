/*
 * Wraps a COM class so .NET code can create and drive a mesh-control object whose behaviour lives
 * entirely in native code. Every member is extern and marked MethodImplOptions.InternalCall, so
 * the runtime forwards each property access and method call to the COM object behind the wrapper.
 * The class has no fields, so nothing is stored, cached or checked on the managed side. All
 * members share one piece of state, the native object, and a value written through one member may
 * show up later in what another member returns. The worksheet members work by index, with separate
 * count, add, delete and clear calls on that same object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.AnsSharedArrays;

namespace Melmedex.Common.Interop.DSObjectsAuto{

	/// <summary>
	/// Because of ComImport and the Guid below, new _DSMeshControlAutoClass() creates the native
	/// object through COM activation, with that Guid as the class ID. If no class is registered
	/// under it, construction throws instead of returning a usable instance. With
	/// ClassInterfaceType.None no class interface is generated, so callers reach the object through
	/// IDSMeshControlAuto or through the members declared here. FCanCreate marks the type-library
	/// class as creatable.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("9e7aa96f-10b2-4102-8f80-fa5b1cb70212")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class _DSMeshControlAutoClass : IDSMeshControlAuto
	{
		/// <summary>
		/// Read-write string marshaled as a BSTR both ways. The getter's returned BSTR is copied
		/// into a new managed string. The setter copies the managed string into a fresh BSTR for
		/// the call, so the native side never holds the managed instance. A null string crosses as
		/// a null BSTR.
		/// </summary>
		[DispId(1)]
		public virtual extern string Name {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] [DispId(1)]get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
		[DispId(2)]
		public virtual extern int        ID {[MethodImpl(MethodImplOptions.InternalCall)][DispId(2)] get; }
		/// <summary>
		/// Get-only, so assigning Class is a compile error, not a failed COM call. The int comes
		/// back exactly as the native object reports it. Nothing here maps it to an enum or checks
		/// its range.
		/// </summary>
		[DispId(3)]
		public virtual extern int        Class {[MethodImpl(MethodImplOptions.InternalCall)][DispId(3)] get; }
		/// <summary>
		/// The IDispatch return arrives typed as object. A null pointer becomes null, and any other
		/// pointer is wrapped in a runtime callable wrapper. Callers must cast to a known COM
		/// interface or use late binding (dynamic or InvokeMember) to reach the result's members.
		/// </summary>
		[DispId(4)]
		public virtual extern object     Parent {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)][DispId(4)] get; }
		/// <summary>
		/// Same object-typed IDispatch return as Parent. Each read is a separate call into native
		/// code, so keeping the result between reads is up to the caller.
		/// </summary>
		[DispId(5)]
		public virtual extern object     Children {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)][DispId(5)] get; }
		/// <summary>
		/// DispId 346 sits far from its neighbours' low numbers. A dispatch ID names a member for
		/// IDispatch callers regardless of where it is declared, so each DispId must stay attached
		/// to its own member even if declarations are moved.
		/// </summary>
		[DispId(346)]
		public virtual extern int        GeometryNum {[MethodImpl(MethodImplOptions.InternalCall)][DispId(346)] get; }
		/// <summary>
		/// Enum-typed property that crosses the boundary as its underlying integer value. A C# enum
		/// does not limit values to its named members, so (DSGeometryDefineByType)99 compiles and
		/// reaches the native setter unchanged. Any rejection of such a value can only come back
		/// from the native side as an exception.
		/// </summary>
		[DispId(10)]
		public virtual extern DSGeometryDefineByType GeometryDefineBy {[MethodImpl(MethodImplOptions.InternalCall)][DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] [param: In] set; }
		/// <summary>
		/// The getter and setter here are the propget and propput halves of one COM property. That
		/// is why both carry DispId 11, and an IDispatch caller uses that one number for both
		/// reading and writing.
		/// </summary>
		[DispId(11)]
		public virtual extern int        ComponentSelection {[MethodImpl(MethodImplOptions.InternalCall)][DispId(11)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(11)] [param: In] set; }
		/// <summary>
		/// Write-only: only a setter exists, so the selection cannot be read back through this
		/// member. The object argument is marshaled as an IDispatch pointer, and null is passed on
		/// as a null pointer.
		/// </summary>
		[DispId(12)]
		public virtual extern object     GeometrySelection {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(12)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
		/// <summary>
		/// Write-only IDispatch setter with the same shape as GeometrySelection.
		/// LowGeometrySelection below follows the same pattern, and neither can be read back.
		/// </summary>
		[DispId(13)]
		public virtual extern object     SlaveGeometry {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(13)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
		[DispId(14)]
		public virtual extern object     LowGeometrySelection {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(14)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
		/// <summary>
		/// Get-only IDispatch collection typed as object. Enumerating or indexing it needs late
		/// binding or a cast, because this declaration gives no element type.
		/// </summary>
		[DispId(352)]
		public virtual extern object     Prototypes {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)][DispId(352)] get; }
		/// <summary>
		/// Enum-typed read-write property. The getter converts whatever integer the native object
		/// returns into DSMeshControls without any check, so a value with no named member reads
		/// back as a bare number cast to the enum.
		/// </summary>
		[DispId(353)]
		public virtual extern DSMeshControls ControlType {[MethodImpl(MethodImplOptions.InternalCall)][DispId(353)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(353)] [param: In] set; }
		[DispId(15)]
		public virtual extern int        ContactRegion {[MethodImpl(MethodImplOptions.InternalCall)][DispId(15)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(15)] [param: In] set; }
		/// <summary>
		/// Under COM interop a bool marshals by default as VARIANT_BOOL: true crosses as -1 and
		/// false as 0. On the way back, any nonzero value reads as true. The other bool members
		/// below share this marshaling.
		/// </summary>
		[DispId(16)]
		public virtual extern bool       SubValue {[MethodImpl(MethodImplOptions.InternalCall)][DispId(16)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(16)] [param: In] set; }
		/// <summary>
		/// Get-only int. The value comes from the native object's own state and cannot be set
		/// through this wrapper.
		/// </summary>
		[DispId(17)]
		public virtual extern int        Active {[MethodImpl(MethodImplOptions.InternalCall)][DispId(17)] get; }
		[DispId(18)]
		public virtual extern int        SubType {[MethodImpl(MethodImplOptions.InternalCall)][DispId(18)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(18)] [param: In] set; }
		/// <summary>
		/// SphereCenter is an int, while SphereCenterX, Y and Z below are separate get-only
		/// doubles. Nothing in this class links the int to the three coordinates; any relation
		/// between them is kept inside the native object.
		/// </summary>
		[DispId(19)]
		public virtual extern int        SphereCenter {[MethodImpl(MethodImplOptions.InternalCall)][DispId(19)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(19)] [param: In] set; }
		/// <summary>
		/// Each coordinate getter is its own native call. Reading X, Y and Z takes three round
		/// trips, and the three values are not fetched together in one step.
		/// </summary>
		[DispId(20)]
		public virtual extern double     SphereCenterX {[MethodImpl(MethodImplOptions.InternalCall)][DispId(20)] get; }
		[DispId(21)]
		public virtual extern double     SphereCenterY {[MethodImpl(MethodImplOptions.InternalCall)][DispId(21)] get; }
		[DispId(22)]
		public virtual extern double     SphereCenterZ {[MethodImpl(MethodImplOptions.InternalCall)][DispId(22)] get; }
		/// <summary>
		/// Doubles cross as 8-byte IEEE values with no conversion. NaN, infinity or a negative
		/// radius reach the native setter untouched, since no managed check runs before the call.
		/// </summary>
		[DispId(23)]
		public virtual extern double     InnerRadius {[MethodImpl(MethodImplOptions.InternalCall)][DispId(23)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(23)] [param: In] set; }
		/// <summary>
		/// Plain int read-write pair under DispId 24. The name says nothing about which other
		/// member this value relates to, and the code gives no link either.
		/// </summary>
		[DispId(24)]
		public virtual extern int        Value {[MethodImpl(MethodImplOptions.InternalCall)][DispId(24)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(24)] [param: In] set; }
		[DispId(25)]
		public virtual extern int        SubMethod {[MethodImpl(MethodImplOptions.InternalCall)][DispId(25)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(25)] [param: In] set; }
		[DispId(26)]
		public virtual extern int        SubMultizoneMapped {[MethodImpl(MethodImplOptions.InternalCall)][DispId(26)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(26)] [param: In] set; }
		[DispId(27)]
		public virtual extern int        SubMultizoneFree {[MethodImpl(MethodImplOptions.InternalCall)][DispId(27)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(27)] [param: In] set; }
		[DispId(341)]
		public virtual extern int        DecompositionType {[MethodImpl(MethodImplOptions.InternalCall)][DispId(341)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(341)] [param: In] set; }
		/// <summary>
		/// Declared before SweepThickness even though its DispId, 343, is higher than that member's
		/// 342. A member is matched to its dispatch ID by the attribute, not by its position in the
		/// class.
		/// </summary>
		[DispId(343)]
		public virtual extern int        SweepNumberOfDivisions {[MethodImpl(MethodImplOptions.InternalCall)][DispId(343)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(343)] [param: In] set; }
		[DispId(342)]
		public virtual extern double     SweepThickness {[MethodImpl(MethodImplOptions.InternalCall)][DispId(342)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(342)] [param: In] set; }
		[DispId(344)]
		public virtual extern double     CartesianSize {[MethodImpl(MethodImplOptions.InternalCall)][DispId(344)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(344)] [param: In] set; }
		/// <summary>
		/// Int read-write pair. No enum is involved, so the integers the native side accepts are
		/// not visible in this declaration.
		/// </summary>
		[DispId(28)]
		public virtual extern int        ElementMidsideNodes {[MethodImpl(MethodImplOptions.InternalCall)][DispId(28)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(28)] [param: In] set; }
		[DispId(29)]
		public virtual extern int        SourceTargetSelection {[MethodImpl(MethodImplOptions.InternalCall)][DispId(29)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(29)] [param: In] set; }
		/// <summary>
		/// Another write-only IDispatch setter. Nothing is returned, so a caller that needs the
		/// current value must track it separately.
		/// </summary>
		[DispId(30)]
		public virtual extern object     InfluenceGeometry {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(30)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
		/// <summary>
		/// Unlike GeometrySelection, this IDispatch property has both getter and setter. A read
		/// returns a wrapper around whatever pointer the native side gives back. This declaration
		/// makes no promise that it is the same managed reference that was assigned.
		/// </summary>
		[DispId(31)]
		public virtual extern object     SourceGeometry {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)] [DispId(31)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(31)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
		/// <summary>
		/// Read-write IDispatch, mirroring SourceGeometry. The two are independent properties, so
		/// assigning one never changes the other through this wrapper.
		/// </summary>
		[DispId(32)]
		public virtual extern object     TargetGeometry {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)] [DispId(32)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(32)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
		/// <summary>
		/// SweepESizeType, ESize and NDiv below are three separate properties. Writing one is a
		/// single native call, so setting all three takes three calls made one after another.
		/// </summary>
		[DispId(34)]
		public virtual extern int        SweepESizeType {[MethodImpl(MethodImplOptions.InternalCall)][DispId(34)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(34)] [param: In] set; }
		[DispId(35)]
		public virtual extern double     ESize {[MethodImpl(MethodImplOptions.InternalCall)][DispId(35)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(35)] [param: In] set; }
		[DispId(36)]
		public virtual extern int        NDiv {[MethodImpl(MethodImplOptions.InternalCall)][DispId(36)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(36)] [param: In] set; }
		/// <summary>
		/// Int read-write pair. As with the other plain-int options, no enum constrains the value
		/// in managed code.
		/// </summary>
		[DispId(37)]
		public virtual extern int        SizingType {[MethodImpl(MethodImplOptions.InternalCall)][DispId(37)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(37)] [param: In] set; }
		[DispId(38)]
		public virtual extern double     SizingCurvatureAngle {[MethodImpl(MethodImplOptions.InternalCall)][DispId(38)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(38)] [param: In] set; }
		/// <summary>
		/// SweepBiasType (int) and SweepBiasValue (double) sit under consecutive DispIds 40 and 41.
		/// Each is set on its own; this wrapper does not group the two calls.
		/// </summary>
		[DispId(40)]
		public virtual extern int        SweepBiasType {[MethodImpl(MethodImplOptions.InternalCall)][DispId(40)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(40)] [param: In] set; }
		[DispId(41)]
		public virtual extern double     SweepBiasValue {[MethodImpl(MethodImplOptions.InternalCall)][DispId(41)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(41)] [param: In] set; }
		/// <summary>
		/// Method returning an IDispatch object. Because no PreserveSig is applied, a failing
		/// HRESULT from the native call is raised as a .NET exception (COMException or a mapped
		/// type) rather than coming back as null. The same holds for every extern member in this
		/// class.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(354)][return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern Object AddComment();
		/// <summary>
		/// Get-only IDispatch collection. AddComment above is a separate call, and any growth of
		/// this collection after it happens inside the native object.
		/// </summary>
		[DispId(242)]
		public virtual extern object     Comments {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)][DispId(242)] get; }
		[DispId(243)]
		public virtual extern object     Figures {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)][DispId(243)] get; }
		/// <summary>
		/// Get-only IDispatch object typed as object. It is distinct from ParameterSet further
		/// down, which has its own DispId 8.
		/// </summary>
		[DispId(6)]
		public virtual extern object     Parameters {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)][DispId(6)] get; }
		/// <summary>
		/// Enum-typed and get-only. The integer returned by native code is cast to eObjectState
		/// with no check that it names a defined member.
		/// </summary>
		[DispId(7)]
		public virtual extern eObjectState State {[MethodImpl(MethodImplOptions.InternalCall)][DispId(7)] get; }
		/// <summary>
		/// Second factory-style method after AddComment. It takes no arguments and hands back the
		/// new item as an IDispatch object, or throws on a failing HRESULT.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(355)][return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern Object AddFigure();
		/// <summary>
		/// ConstrainBoundary and PinchSnapBoundary are ints, not bools. Whatever integer is
		/// assigned crosses unchanged, so values other than 0 and 1 are not blocked here.
		/// </summary>
		[DispId(86)]
		public virtual extern int        ConstrainBoundary {[MethodImpl(MethodImplOptions.InternalCall)][DispId(86)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(86)] [param: In] set; }
		[DispId(87)]
		public virtual extern int        PinchSnapBoundary {[MethodImpl(MethodImplOptions.InternalCall)][DispId(87)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(87)] [param: In] set; }
		[DispId(101)]
		public virtual extern int        PinchSnapDefinedBy {[MethodImpl(MethodImplOptions.InternalCall)][DispId(101)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(101)] [param: In] set; }
		/// <summary>
		/// PinchSnapTolerance and PinchSnapESizeFactor are plain doubles. A zero or negative value
		/// is passed straight to the native setter.
		/// </summary>
		[DispId(102)]
		public virtual extern double     PinchSnapTolerance {[MethodImpl(MethodImplOptions.InternalCall)][DispId(102)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(102)] [param: In] set; }
		[DispId(103)]
		public virtual extern double     PinchSnapESizeFactor {[MethodImpl(MethodImplOptions.InternalCall)][DispId(103)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(103)] [param: In] set; }
		/// <summary>
		/// isOnWire, isOnSheet and isOnSolid return int, not bool. Callers compare against integers
		/// the native side produces, and nothing here narrows the result to 0 or 1.
		/// </summary>
		[DispId(356)]
		public virtual extern int        isOnWire {[MethodImpl(MethodImplOptions.InternalCall)][DispId(356)] get; }
		[DispId(357)]
		public virtual extern int        isOnSheet {[MethodImpl(MethodImplOptions.InternalCall)][DispId(357)] get; }
		[DispId(358)]
		public virtual extern int        isOnSolid {[MethodImpl(MethodImplOptions.InternalCall)][DispId(358)] get; }
		/// <summary>
		/// Int read-write pair. The DefinedBy suffix does not make it the DSGeometryDefineByType
		/// enum; it stays a plain int.
		/// </summary>
		[DispId(42)]
		public virtual extern int        MatchDefinedBy {[MethodImpl(MethodImplOptions.InternalCall)][DispId(42)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(42)] [param: In] set; }
		/// <summary>
		/// SectorZAxis, SectorZAxis_1 and SectorZAxis_2 are three independent int properties under
		/// DispIds 43, 44 and 45. Setting one leaves the other two as they were.
		/// </summary>
		[DispId(43)]
		public virtual extern int        SectorZAxis {[MethodImpl(MethodImplOptions.InternalCall)][DispId(43)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(43)] [param: In] set; }
		[DispId(44)]
		public virtual extern int        SectorZAxis_1 {[MethodImpl(MethodImplOptions.InternalCall)][DispId(44)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(44)] [param: In] set; }
		[DispId(45)]
		public virtual extern int        SectorZAxis_2 {[MethodImpl(MethodImplOptions.InternalCall)][DispId(45)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(45)] [param: In] set; }
		/// <summary>
		/// The SectorZ doubles come in two get-only sets of nine: DispIds 359 to 367, then 368 to
		/// 376 with the _2 suffix. Each read is its own native call, so collecting one full set
		/// takes nine round trips, and the values are not captured in one step.
		/// </summary>
		[DispId(359)]
		public virtual extern double     SectorZCenterX {[MethodImpl(MethodImplOptions.InternalCall)][DispId(359)] get; }
		[DispId(360)]
		public virtual extern double     SectorZCenterY {[MethodImpl(MethodImplOptions.InternalCall)][DispId(360)] get; }
		[DispId(361)]
		public virtual extern double     SectorZCenterZ {[MethodImpl(MethodImplOptions.InternalCall)][DispId(361)] get; }
		[DispId(362)]
		public virtual extern double     SectorZVXX {[MethodImpl(MethodImplOptions.InternalCall)][DispId(362)] get; }
		[DispId(363)]
		public virtual extern double     SectorZVXY {[MethodImpl(MethodImplOptions.InternalCall)][DispId(363)] get; }
		[DispId(364)]
		public virtual extern double     SectorZVXZ {[MethodImpl(MethodImplOptions.InternalCall)][DispId(364)] get; }
		[DispId(365)]
		public virtual extern double     SectorZVZX {[MethodImpl(MethodImplOptions.InternalCall)][DispId(365)] get; }
		[DispId(366)]
		public virtual extern double     SectorZVZY {[MethodImpl(MethodImplOptions.InternalCall)][DispId(366)] get; }
		[DispId(367)]
		public virtual extern double     SectorZVZZ {[MethodImpl(MethodImplOptions.InternalCall)][DispId(367)] get; }
		/// <summary>
		/// Start of the _2 set, same shape as the unsuffixed set above. Nothing in this class ties
		/// a _2 value to the matching unsuffixed one.
		/// </summary>
		[DispId(368)]
		public virtual extern double     SectorZCenterX_2 {[MethodImpl(MethodImplOptions.InternalCall)][DispId(368)] get; }
		[DispId(369)]
		public virtual extern double     SectorZCenterY_2 {[MethodImpl(MethodImplOptions.InternalCall)][DispId(369)] get; }
		[DispId(370)]
		public virtual extern double     SectorZCenterZ_2 {[MethodImpl(MethodImplOptions.InternalCall)][DispId(370)] get; }
		[DispId(371)]
		public virtual extern double     SectorZVXX_2 {[MethodImpl(MethodImplOptions.InternalCall)][DispId(371)] get; }
		[DispId(372)]
		public virtual extern double     SectorZVXY_2 {[MethodImpl(MethodImplOptions.InternalCall)][DispId(372)] get; }
		[DispId(373)]
		public virtual extern double     SectorZVXZ_2 {[MethodImpl(MethodImplOptions.InternalCall)][DispId(373)] get; }
		[DispId(374)]
		public virtual extern double     SectorZVZX_2 {[MethodImpl(MethodImplOptions.InternalCall)][DispId(374)] get; }
		[DispId(375)]
		public virtual extern double     SectorZVZY_2 {[MethodImpl(MethodImplOptions.InternalCall)][DispId(375)] get; }
		[DispId(376)]
		public virtual extern double     SectorZVZZ_2 {[MethodImpl(MethodImplOptions.InternalCall)][DispId(376)] get; }
		/// <summary>
		/// Int read-write pair. ExplicitMaxElementSize below is a separate double, and this wrapper
		/// writes them independently.
		/// </summary>
		[DispId(46)]
		public virtual extern int        ExplicitDefineType {[MethodImpl(MethodImplOptions.InternalCall)][DispId(46)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(46)] [param: In] set; }
		[DispId(47)]
		public virtual extern double     ExplicitMaxElementSize {[MethodImpl(MethodImplOptions.InternalCall)][DispId(47)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(47)] [param: In] set; }
		/// <summary>
		/// Typed uint, so it accepts 0 through 4,294,967,295, and a negative literal does not
		/// compile without a cast. A value such as 3,000,000,000 fits here but would overflow an
		/// int. Callers holding an int must cast it, and unchecked (uint)(-1) becomes
		/// 4,294,967,295.
		/// </summary>
		[DispId(48)]
		public virtual extern uint       MaxNumElements {[MethodImpl(MethodImplOptions.InternalCall)][DispId(48)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(48)] [param: In] set; }
		/// <summary>
		/// DefineDefTol, RelativeContactSize and DefineMinESize are ints placed among doubles of
		/// similar names. Each is set on its own call, and no managed logic ties a flag to its
		/// companion value.
		/// </summary>
		[DispId(49)]
		public virtual extern int        DefineDefTol {[MethodImpl(MethodImplOptions.InternalCall)][DispId(49)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(49)] [param: In] set; }
		[DispId(50)]
		public virtual extern int        RelativeContactSize {[MethodImpl(MethodImplOptions.InternalCall)][DispId(50)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(50)] [param: In] set; }
		[DispId(51)]
		public virtual extern double     AbsoluteContactSize {[MethodImpl(MethodImplOptions.InternalCall)][DispId(51)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(51)] [param: In] set; }
		/// <summary>
		/// MinElementSize and MaxElementSize are set independently. This wrapper does no ordering
		/// check, so assigning a minimum larger than the maximum reaches native code as written.
		/// </summary>
		[DispId(52)]
		public virtual extern double     MinElementSize {[MethodImpl(MethodImplOptions.InternalCall)][DispId(52)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(52)] [param: In] set; }
		[DispId(53)]
		public virtual extern double     MaxElementSize {[MethodImpl(MethodImplOptions.InternalCall)][DispId(53)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(53)] [param: In] set; }
		[DispId(54)]
		public virtual extern int        FillSmallHoles {[MethodImpl(MethodImplOptions.InternalCall)][DispId(54)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(54)] [param: In] set; }
		[DispId(55)]
		public virtual extern int        BackupMethod {[MethodImpl(MethodImplOptions.InternalCall)][DispId(55)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(55)] [param: In] set; }
		[DispId(56)]
		public virtual extern int        DefineMinESize {[MethodImpl(MethodImplOptions.InternalCall)][DispId(56)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(56)] [param: In] set; }
		[DispId(57)]
		public virtual extern double     ExplicitMinElementSize {[MethodImpl(MethodImplOptions.InternalCall)][DispId(57)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(57)] [param: In] set; }
		[DispId(58)]
		public virtual extern int        NumCellsAcrossGap {[MethodImpl(MethodImplOptions.InternalCall)][DispId(58)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(58)] [param: In] set; }
		/// <summary>
		/// Get-only bool that can be read before or after DisplayMeshControlMessages below. This
		/// declaration shows no required order between the two.
		/// </summary>
		[DispId(60)]
		public virtual extern bool       ControlMessages {[MethodImpl(MethodImplOptions.InternalCall)][DispId(60)] get; }
		/// <summary>
		/// Returns nothing. Its only result visible to managed code is either a normal return or an
		/// exception from a failing HRESULT.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(377)]
		public virtual extern void DisplayMeshControlMessages();
		/// <summary>
		/// Get-only IDispatch object typed as object. Like the other object returns, reaching its
		/// members needs a cast or late binding.
		/// </summary>
		[DispId(378)]
		public virtual extern object     AnsMeshControl {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)][DispId(378)] get; }
		[DispId(379)]
		public virtual extern int        TopologyType {[MethodImpl(MethodImplOptions.InternalCall)][DispId(379)] get; }
		/// <summary>
		/// A get-only string even though GeometrySelection is write-only. They are separate members
		/// with separate DispIds, so this class does not compute one from the other.
		/// </summary>
		[DispId(380)]
		public virtual extern string     GeometrySelectionString {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)][DispId(380)] get; }
		[DispId(381)]
		public virtual extern string     AttatchedSourceName {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)][DispId(381)] get; }
		[DispId(382)]
		public virtual extern string     ContactRegionName {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)][DispId(382)] get; }
		/// <summary>
		/// Get-only IDispatch under DispId 8, distinct from Parameters at DispId 6. Both come back
		/// as plain object.
		/// </summary>
		[DispId(8)]
		public virtual extern object     ParameterSet {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)][DispId(8)] get; }
		/// <summary>
		/// Int read-write pair. FirstLayerHeight, NumLayers, ExpansionFactor and MaximumThickness
		/// below are each set on separate calls with no managed cross-check.
		/// </summary>
		[DispId(61)]
		public virtual extern int        InflationOption {[MethodImpl(MethodImplOptions.InternalCall)][DispId(61)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(61)] [param: In] set; }
		[DispId(62)]
		public virtual extern double     FirstLayerHeight {[MethodImpl(MethodImplOptions.InternalCall)][DispId(62)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(62)] [param: In] set; }
		[DispId(64)]
		public virtual extern int        NumLayers {[MethodImpl(MethodImplOptions.InternalCall)][DispId(64)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(64)] [param: In] set; }
		[DispId(65)]
		public virtual extern double     ExpansionFactor {[MethodImpl(MethodImplOptions.InternalCall)][DispId(65)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(65)] [param: In] set; }
		[DispId(66)]
		public virtual extern double     MaximumThickness {[MethodImpl(MethodImplOptions.InternalCall)][DispId(66)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(66)] [param: In] set; }
		/// <summary>
		/// Get-only double placed among read-write ones. It cannot be assigned, so any value it
		/// reports is set by the native side.
		/// </summary>
		[DispId(67)]
		public virtual extern double     MinEdgeSize {[MethodImpl(MethodImplOptions.InternalCall)][DispId(67)] get; }
		[DispId(68)]
		public virtual extern int        InflationAlgorithm {[MethodImpl(MethodImplOptions.InternalCall)][DispId(68)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(68)] [param: In] set; }
		[DispId(244)]
		public virtual extern object     Images {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)][DispId(244)] get; }
		/// <summary>
		/// Third factory method, after AddComment and AddFigure. It returns the new item as an
		/// IDispatch object, while Images above gives the whole collection.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(383)][return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern Object AddImage();
		[DispId(69)]
		public virtual extern int        MethodElementOption {[MethodImpl(MethodImplOptions.InternalCall)][DispId(69)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(69)] [param: In] set; }
		/// <summary>
		/// MergeTolerance is a double passed as-is. Zero and negative values are not filtered
		/// before the native call.
		/// </summary>
		[DispId(70)]
		public virtual extern double     MergeTolerance {[MethodImpl(MethodImplOptions.InternalCall)][DispId(70)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(70)] [param: In] set; }
		[DispId(71)]
		public virtual extern int        AutoManualMode {[MethodImpl(MethodImplOptions.InternalCall)][DispId(71)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(71)] [param: In] set; }
		/// <summary>
		/// Has no DispId attribute, unlike most members here. It takes an int named dispid and
		/// returns a BSTR copied into a managed string. This declaration does not tie the argument
		/// to the DispId values on this class.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetDisplayString([In] int dispid);
		[DispId(384)]
		public virtual extern string     MeshControlMessage {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)][DispId(384)] get; }
		/// <summary>
		/// The int is passed by value, so it only flows into the callee even without the [In]
		/// attribute other parameters carry.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(385)]
		public virtual extern void SetDataAfterResume(int iDatabaseVersion);
		[DispId(72)]
		public virtual extern int        MatchMeshWherePossible {[MethodImpl(MethodImplOptions.InternalCall)][DispId(72)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(72)] [param: In] set; }
		/// <summary>
		/// SpecifiedSides, SpecifiedCorners and SpecifiedEnds are three read-write IDispatch
		/// properties with consecutive DispIds 73 to 75. Each is assigned and read on its own call.
		/// </summary>
		[DispId(73)]
		public virtual extern object     SpecifiedSides {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)] [DispId(73)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(73)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
		[DispId(74)]
		public virtual extern object     SpecifiedCorners {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)] [DispId(74)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(74)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
		[DispId(75)]
		public virtual extern object     SpecifiedEnds {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)] [DispId(75)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(75)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
		/// <summary>
		/// SweepShape (DispId 33) and SizingTransition (39) are declared far from their numeric
		/// neighbours. The DispId attribute, not source order, decides which number each carries.
		/// </summary>
		[DispId(33)]
		public virtual extern int        SweepShape {[MethodImpl(MethodImplOptions.InternalCall)][DispId(33)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(33)] [param: In] set; }
		[DispId(39)]
		public virtual extern double     SizingTransition {[MethodImpl(MethodImplOptions.InternalCall)][DispId(39)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(39)] [param: In] set; }
		[DispId(63)]
		public virtual extern double     TransitionRatio {[MethodImpl(MethodImplOptions.InternalCall)][DispId(63)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(63)] [param: In] set; }
		[DispId(59)]
		public virtual extern double     CurvatureNormalAngle {[MethodImpl(MethodImplOptions.InternalCall)][DispId(59)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(59)] [param: In] set; }
		/// <summary>
		/// BFCartSpacingOption (DispId 77) is declared before BFCartSubType (76). These ints cross
		/// unchanged, and any dependency between them is kept by the native object.
		/// </summary>
		[DispId(77)]
		public virtual extern int        BFCartSpacingOption {[MethodImpl(MethodImplOptions.InternalCall)][DispId(77)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(77)] [param: In] set; }
		[DispId(76)]
		public virtual extern int        BFCartSubType {[MethodImpl(MethodImplOptions.InternalCall)][DispId(76)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(76)] [param: In] set; }
		[DispId(78)]
		public virtual extern int        BFCartKeyPoints {[MethodImpl(MethodImplOptions.InternalCall)][DispId(78)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(78)] [param: In] set; }
		[DispId(79)]
		public virtual extern double     BFCartTolerance {[MethodImpl(MethodImplOptions.InternalCall)][DispId(79)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(79)] [param: In] set; }
		/// <summary>
		/// BFCartVerticesX, Y and Z are three separate IDispatch properties. Each write is its own
		/// native call, so a read between writes can see X already replaced while Y and Z still
		/// hold the earlier objects.
		/// </summary>
		[DispId(80)]
		public virtual extern object     BFCartVerticesX {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)] [DispId(80)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(80)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
		[DispId(81)]
		public virtual extern object     BFCartVerticesY {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)] [DispId(81)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(81)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
		[DispId(82)]
		public virtual extern object     BFCartVerticesZ {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)] [DispId(82)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(82)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
		/// <summary>
		/// BFCartProjFactor is a plain double, with no managed check for zero or negative values
		/// before the call.
		/// </summary>
		[DispId(83)]
		public virtual extern double     BFCartProjFactor {[MethodImpl(MethodImplOptions.InternalCall)][DispId(83)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(83)] [param: In] set; }
		[DispId(84)]
		public virtual extern int        BFCartCoordSys {[MethodImpl(MethodImplOptions.InternalCall)][DispId(84)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(84)] [param: In] set; }
		[DispId(134)]
		public virtual extern int        BFCartProjZPlane {[MethodImpl(MethodImplOptions.InternalCall)][DispId(134)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(134)] [param: In] set; }
		/// <summary>
		/// The three BFCartSizeScaleFactor doubles for X, Y and Z take three separate set calls.
		/// Assigning one does not change the others.
		/// </summary>
		[DispId(135)]
		public virtual extern double     BFCartSizeScaleFactorX {[MethodImpl(MethodImplOptions.InternalCall)][DispId(135)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(135)] [param: In] set; }
		[DispId(136)]
		public virtual extern double     BFCartSizeScaleFactorY {[MethodImpl(MethodImplOptions.InternalCall)][DispId(136)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(136)] [param: In] set; }
		[DispId(137)]
		public virtual extern double     BFCartSizeScaleFactorZ {[MethodImpl(MethodImplOptions.InternalCall)][DispId(137)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(137)] [param: In] set; }
		/// <summary>
		/// Named like a property getter but declared as a method with its own DispId, 386. The int
		/// argument is passed unchanged, and the int result is returned as the native side reports
		/// it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(386)]
		public virtual extern int get_UnitTypeByDispid([In] int dispid);
		/// <summary>
		/// Same int argument as get_UnitTypeByDispid, but the BSTR result is copied into a managed
		/// string. A null BSTR from native code comes back as null.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(387)][return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_UnitStringByDispid([In] int dispid);
		/// <summary>
		/// Same calling shape as get_UnitStringByDispid under DispId 388. The three ByDispid
		/// methods are independent calls that share no managed state.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(388)][return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_ParamNameByDispid([In] int dispid);
		[DispId(89)]
		public virtual extern double     FirstAspectRatio {[MethodImpl(MethodImplOptions.InternalCall)][DispId(89)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(89)] [param: In] set; }
		/// <summary>
		/// A second DSGeometryDefineByType property, separate from GeometryDefineBy. Setting one
		/// leaves the other untouched as far as this wrapper is concerned.
		/// </summary>
		[DispId(94)]
		public virtual extern DSGeometryDefineByType BoundaryDefineBy {[MethodImpl(MethodImplOptions.InternalCall)][DispId(94)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(94)] [param: In] set; }
		/// <summary>
		/// Unlike ComponentSelection, typed as a BSTR string, so the native side receives text.
		/// Nothing here converts between the int and string forms.
		/// </summary>
		[DispId(95)]
		public virtual extern string     BoundaryComponentSelection {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] [DispId(95)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(95)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
		[DispId(96)]
		public virtual extern double     PITetraFeatureAngle {[MethodImpl(MethodImplOptions.InternalCall)][DispId(96)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(96)] [param: In] set; }
		/// <summary>
		/// FirstAspectRatio and LastAspectRatio are independent doubles. No managed code compares
		/// them or enforces an order between them.
		/// </summary>
		[DispId(97)]
		public virtual extern double     LastAspectRatio {[MethodImpl(MethodImplOptions.InternalCall)][DispId(97)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(97)] [param: In] set; }
		[DispId(98)]
		public virtual extern double     MeshControlHoleTolerance {[MethodImpl(MethodImplOptions.InternalCall)][DispId(98)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(98)] [param: In] set; }
		/// <summary>
		/// MaximumLayers (DispId 85) and NumLayers (64) are separate ints, and neither setter
		/// adjusts the other on the managed side.
		/// </summary>
		[DispId(85)]
		public virtual extern int        MaximumLayers {[MethodImpl(MethodImplOptions.InternalCall)][DispId(85)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(85)] [param: In] set; }
		[DispId(104)]
		public virtual extern int        BiasOption {[MethodImpl(MethodImplOptions.InternalCall)][DispId(104)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(104)] [param: In] set; }
		[DispId(105)]
		public virtual extern double     BiasGrowthRate {[MethodImpl(MethodImplOptions.InternalCall)][DispId(105)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(105)] [param: In] set; }
		/// <summary>
		/// C# has no named indexed properties, so the COM indexed property Tag appears as this
		/// get_Tag/set_Tag method pair sharing DispId 10006. The index is a uint, so a negative
		/// value cannot be passed without an explicit cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(10006)][return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_Tag([In] uint index);
		/// <summary>
		/// Setter half of the indexed Tag property. Both the uint index and the BSTR value flow
		/// only into the callee, and a null string crosses as a null BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(10006)]
		public virtual extern void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
		/// <summary>
		/// AddTag, RemoveTag, get_IsTagInUse and TagCount sit with get_Tag/set_Tag in the 10002 to
		/// 10006 DispId block. They all act on the same native tag list, and this class keeps no
		/// copy of it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(10003)]
		public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
		[DispId(106)]
		public virtual extern int        MZSurfaceMeshMethod {[MethodImpl(MethodImplOptions.InternalCall)][DispId(106)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(106)] [param: In] set; }
		/// <summary>
		/// RemoveTag matches by string value, not by index. Which entry a given string selects, and
		/// what happens when none matches, is decided natively; a failing HRESULT becomes an
		/// exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(10004)]
		public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(10005)]
		public virtual extern bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
		/// <summary>
		/// Get-only uint count, read fresh on each access. A loop such as for (uint i = 0; i &lt;
		/// TagCount; i++) makes a native call for every comparison unless the count is stored in a
		/// local first.
		/// </summary>
		[DispId(10002)]
		public virtual extern uint       TagCount {[MethodImpl(MethodImplOptions.InternalCall)][DispId(10002)] get; }
		/// <summary>
		/// Read-write IDispatch. Whatever is assigned is marshaled as an IDispatch pointer, and a
		/// read returns a new wrapper or null.
		/// </summary>
		[DispId(107)]
		public virtual extern object     SizeBiasReverseGeometry {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)] [DispId(107)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(107)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
		[DispId(108)]
		public virtual extern int        PreserveBoundaries {[MethodImpl(MethodImplOptions.InternalCall)][DispId(108)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(108)] [param: In] set; }
		[DispId(109)]
		public virtual extern double     LocalMinSize {[MethodImpl(MethodImplOptions.InternalCall)][DispId(109)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(109)] [param: In] set; }
		/// <summary>
		/// Returns bool for an int argument named dispid. The result marshals as VARIANT_BOOL like
		/// the bool properties, so any nonzero native value reads as true.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(390)]
		public virtual extern bool get_IsDispidParameterizeable([In] int dispid);
		[DispId(110)]
		public virtual extern int        MappedMeshOption {[MethodImpl(MethodImplOptions.InternalCall)][DispId(110)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(110)] [param: In] set; }
		/// <summary>
		/// Third DSGeometryDefineByType property. SourceNamedSelection below is a BSTR string, and
		/// the two are set independently.
		/// </summary>
		[DispId(111)]
		public virtual extern DSGeometryDefineByType SourceScopingMethod {[MethodImpl(MethodImplOptions.InternalCall)][DispId(111)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(111)] [param: In] set; }
		[DispId(112)]
		public virtual extern string     SourceNamedSelection {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] [DispId(112)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(112)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// SweepSizeBehavior is an int, and SweepEdges below is a read-write IDispatch object. Each
		/// is its own COM property with its own DispId.
		/// </summary>
		[DispId(113)]
		public virtual extern int        SweepSizeBehavior {[MethodImpl(MethodImplOptions.InternalCall)][DispId(113)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(113)] [param: In] set; }
		[DispId(114)]
		public virtual extern object     SweepEdges {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)] [DispId(114)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(114)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
		[DispId(115)]
		public virtual extern int        ReuseBlocking {[MethodImpl(MethodImplOptions.InternalCall)][DispId(115)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(115)] [param: In] set; }
		/// <summary>
		/// PITetraTransition (DispId 92) and PITetraGrowthRate (93) are declared well after
		/// PITetraFeatureAngle (96). Source order does not follow the numbers, and the attributes
		/// alone assign them.
		/// </summary>
		[DispId(92)]
		public virtual extern int        PITetraTransition {[MethodImpl(MethodImplOptions.InternalCall)][DispId(92)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(92)] [param: In] set; }
		[DispId(93)]
		public virtual extern double     PITetraGrowthRate {[MethodImpl(MethodImplOptions.InternalCall)][DispId(93)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(93)] [param: In] set; }
		/// <summary>
		/// WriteICEMCFDFiles is an int, not a bool, so any integer value passes to the native
		/// setter.
		/// </summary>
		[DispId(88)]
		public virtual extern int        WriteICEMCFDFiles {[MethodImpl(MethodImplOptions.InternalCall)][DispId(88)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(88)] [param: In] set; }
		[DispId(116)]
		public virtual extern int        UpdateSizes {[MethodImpl(MethodImplOptions.InternalCall)][DispId(116)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(116)] [param: In] set; }
		[DispId(117)]
		public virtual extern int        NamedSelectionTreatment {[MethodImpl(MethodImplOptions.InternalCall)][DispId(117)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(117)] [param: In] set; }
		/// <summary>
		/// Method, not property, returning bool with no arguments. Each call queries the native
		/// object again.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(391)]
		public virtual extern bool isActivePostPinch();
		/// <summary>
		/// Has no DispId attribute. It returns a BSTR copied into a managed string, or null if the
		/// native side returns a null BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string MeshControlStringIDForType();
		/// <summary>
		/// Property with no DispId on either accessor, unlike its neighbours. Its bool crosses as
		/// VARIANT_BOOL in both directions.
		/// </summary>
		public virtual extern bool Suppressed {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		/// <summary>
		/// TargetQuality, TargetSkewness and TargetNLQuality are independent doubles under DispIds
		/// 118 to 120, with no managed range check.
		/// </summary>
		[DispId(118)]
		public virtual extern double     TargetQuality {[MethodImpl(MethodImplOptions.InternalCall)][DispId(118)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(118)] [param: In] set; }
		[DispId(119)]
		public virtual extern double     TargetSkewness {[MethodImpl(MethodImplOptions.InternalCall)][DispId(119)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(119)] [param: In] set; }
		[DispId(120)]
		public virtual extern double     TargetNLQuality {[MethodImpl(MethodImplOptions.InternalCall)][DispId(120)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(120)] [param: In] set; }
		/// <summary>
		/// LowComponentSelection is an int, while LowGeometrySelection above is a write-only
		/// IDispatch. They are separate members.
		/// </summary>
		[DispId(121)]
		public virtual extern int        LowComponentSelection {[MethodImpl(MethodImplOptions.InternalCall)][DispId(121)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(121)] [param: In] set; }
		/// <summary>
		/// LocalAdvancedSizeFunction and LocalProximitySources are ints, and LocalNumCellGap below
		/// is a double. Each assignment is its own native call.
		/// </summary>
		[DispId(122)]
		public virtual extern int        LocalAdvancedSizeFunction {[MethodImpl(MethodImplOptions.InternalCall)][DispId(122)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(122)] [param: In] set; }
		[DispId(123)]
		public virtual extern int        LocalProximitySources {[MethodImpl(MethodImplOptions.InternalCall)][DispId(123)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(123)] [param: In] set; }
		[DispId(124)]
		public virtual extern double     LocalNumCellGap {[MethodImpl(MethodImplOptions.InternalCall)][DispId(124)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(124)] [param: In] set; }
		[DispId(125)]
		public virtual extern double     LocalDefeaturingTolerance {[MethodImpl(MethodImplOptions.InternalCall)][DispId(125)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(125)] [param: In] set; }
		[DispId(126)]
		public virtual extern double     LocalProximityMinSize {[MethodImpl(MethodImplOptions.InternalCall)][DispId(126)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(126)] [param: In] set; }
		/// <summary>
		/// TargetMinLength through ProximityMinSizeScale are five doubles under consecutive DispIds
		/// 127 to 131. The managed side does no arithmetic on them.
		/// </summary>
		[DispId(127)]
		public virtual extern double     TargetMinLength {[MethodImpl(MethodImplOptions.InternalCall)][DispId(127)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(127)] [param: In] set; }
		[DispId(128)]
		public virtual extern double     ElementSizeScale {[MethodImpl(MethodImplOptions.InternalCall)][DispId(128)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(128)] [param: In] set; }
		[DispId(129)]
		public virtual extern double     DefeatureSizeScale {[MethodImpl(MethodImplOptions.InternalCall)][DispId(129)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(129)] [param: In] set; }
		[DispId(130)]
		public virtual extern double     MinSizeScale {[MethodImpl(MethodImplOptions.InternalCall)][DispId(130)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(130)] [param: In] set; }
		[DispId(131)]
		public virtual extern double     ProximityMinSizeScale {[MethodImpl(MethodImplOptions.InternalCall)][DispId(131)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(131)] [param: In] set; }
		/// <summary>
		/// UseCurvatureSize and UseProximitySize are independent bools, so turning one on does not
		/// change the other here.
		/// </summary>
		[DispId(132)]
		public virtual extern bool       UseCurvatureSize {[MethodImpl(MethodImplOptions.InternalCall)][DispId(132)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(132)] [param: In] set; }
		[DispId(133)]
		public virtual extern bool       UseProximitySize {[MethodImpl(MethodImplOptions.InternalCall)][DispId(133)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(133)] [param: In] set; }
		/// <summary>
		/// CopyTargetDefineBy, write-only CopyTargetGeometry and int CopyTargetComponent form a
		/// group. The CopySource pair below repeats the geometry and component members without a
		/// DefineBy enum of its own.
		/// </summary>
		[DispId(138)]
		public virtual extern DSGeometryDefineByType CopyTargetDefineBy {[MethodImpl(MethodImplOptions.InternalCall)][DispId(138)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(138)] [param: In] set; }
		[DispId(139)]
		public virtual extern object     CopyTargetGeometry {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(139)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
		[DispId(140)]
		public virtual extern int        CopyTargetComponent {[MethodImpl(MethodImplOptions.InternalCall)][DispId(140)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(140)] [param: In] set; }
		/// <summary>
		/// Write-only IDispatch. Like CopyTargetGeometry, it cannot be read back through this
		/// wrapper.
		/// </summary>
		[DispId(141)]
		public virtual extern object     CopySourceGeometry {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(141)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
		[DispId(142)]
		public virtual extern int        CopySourceComponent {[MethodImpl(MethodImplOptions.InternalCall)][DispId(142)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(142)] [param: In] set; }
		/// <summary>
		/// SlicerStart, SlicerGap and SlicerTolerance are plain doubles. Setting a gap of zero or a
		/// negative start is not blocked in managed code.
		/// </summary>
		[DispId(143)]
		public virtual extern double     SlicerStart {[MethodImpl(MethodImplOptions.InternalCall)][DispId(143)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(143)] [param: In] set; }
		[DispId(144)]
		public virtual extern double     SlicerGap {[MethodImpl(MethodImplOptions.InternalCall)][DispId(144)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(144)] [param: In] set; }
		[DispId(145)]
		public virtual extern double     SlicerTolerance {[MethodImpl(MethodImplOptions.InternalCall)][DispId(145)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(145)] [param: In] set; }
		/// <summary>
		/// The PostSlicer doubles under DispIds 146 to 149 mirror the Slicer trio with one extra
		/// angle value. Each is set on its own.
		/// </summary>
		[DispId(146)]
		public virtual extern double     PostSlicerStart {[MethodImpl(MethodImplOptions.InternalCall)][DispId(146)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(146)] [param: In] set; }
		[DispId(147)]
		public virtual extern double     PostSlicerGap {[MethodImpl(MethodImplOptions.InternalCall)][DispId(147)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(147)] [param: In] set; }
		[DispId(148)]
		public virtual extern double     PostSlicerTolerance {[MethodImpl(MethodImplOptions.InternalCall)][DispId(148)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(148)] [param: In] set; }
		[DispId(149)]
		public virtual extern double     PostSlicerOverlappingAngle {[MethodImpl(MethodImplOptions.InternalCall)][DispId(149)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(149)] [param: In] set; }
		/// <summary>
		/// PostSlicerAggressiveNodeMove (DispId 151) is declared before PostSlicerMinSliceVolume
		/// (150). The attribute, not position, sets each member's number.
		/// </summary>
		[DispId(151)]
		public virtual extern bool       PostSlicerAggressiveNodeMove {[MethodImpl(MethodImplOptions.InternalCall)][DispId(151)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(151)] [param: In] set; }
		[DispId(150)]
		public virtual extern double     PostSlicerMinSliceVolume {[MethodImpl(MethodImplOptions.InternalCall)][DispId(150)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(150)] [param: In] set; }
		/// <summary>
		/// PreSlicerFixAdjacentFaces is a bool, and the four PreSlicer doubles below are
		/// independent values under DispIds 153 to 156.
		/// </summary>
		[DispId(152)]
		public virtual extern bool       PreSlicerFixAdjacentFaces {[MethodImpl(MethodImplOptions.InternalCall)][DispId(152)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(152)] [param: In] set; }
		[DispId(153)]
		public virtual extern double     PreSlicerSliverFaceHeight {[MethodImpl(MethodImplOptions.InternalCall)][DispId(153)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(153)] [param: In] set; }
		[DispId(154)]
		public virtual extern double     PreSlicerSliverHeightBaseRatio {[MethodImpl(MethodImplOptions.InternalCall)][DispId(154)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(154)] [param: In] set; }
		[DispId(155)]
		public virtual extern double     PreSlicerFeatureAngle {[MethodImpl(MethodImplOptions.InternalCall)][DispId(155)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(155)] [param: In] set; }
		[DispId(156)]
		public virtual extern double     PreSlicerCornerAngle {[MethodImpl(MethodImplOptions.InternalCall)][DispId(156)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(156)] [param: In] set; }
		/// <summary>
		/// The three ImproveSlicer doubles have the same shape as the PreSlicer ones but separate
		/// DispIds 157 to 159, so the two sets do not overwrite each other through this wrapper.
		/// </summary>
		[DispId(157)]
		public virtual extern double     ImproveSlicerSliverFaceHeight {[MethodImpl(MethodImplOptions.InternalCall)][DispId(157)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(157)] [param: In] set; }
		[DispId(158)]
		public virtual extern double     ImproveSlicerFeatureAngle {[MethodImpl(MethodImplOptions.InternalCall)][DispId(158)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(158)] [param: In] set; }
		[DispId(159)]
		public virtual extern double     ImproveSlicerCornerAngle {[MethodImpl(MethodImplOptions.InternalCall)][DispId(159)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(159)] [param: In] set; }
		[DispId(160)]
		public virtual extern bool       GenerateSlicerOnFacets {[MethodImpl(MethodImplOptions.InternalCall)][DispId(160)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(160)] [param: In] set; }
		/// <summary>
		/// DispId 171 sits between 160 and 163. As elsewhere, it is the attribute, not source
		/// order, that assigns the number.
		/// </summary>
		[DispId(171)]
		public virtual extern bool       AggressiveTetImproveNewOp {[MethodImpl(MethodImplOptions.InternalCall)][DispId(171)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(171)] [param: In] set; }
		/// <summary>
		/// EnablePreSlicer is a bool under DispId 163. Nothing here stops the PreSlicer values
		/// above from being set while it is false.
		/// </summary>
		[DispId(163)]
		public virtual extern bool       EnablePreSlicer {[MethodImpl(MethodImplOptions.InternalCall)][DispId(163)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(163)] [param: In] set; }
		/// <summary>
		/// SkipMeshing is an int rather than a bool, so integers other than 0 and 1 reach the
		/// native setter.
		/// </summary>
		[DispId(91)]
		public virtual extern int        SkipMeshing {[MethodImpl(MethodImplOptions.InternalCall)][DispId(91)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(91)] [param: In] set; }
		/// <summary>
		/// Has no DispId attribute. It takes an int subset selector and returns an IDispatch
		/// object, or null when the native side gives a null pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern Object GetAnchorFaces([In] int iSubset);
		/// <summary>
		/// InfluenceVolume (int) and AffectedDistance (double) are separate properties, and neither
		/// setter touches the other in managed code.
		/// </summary>
		[DispId(161)]
		public virtual extern int        InfluenceVolume {[MethodImpl(MethodImplOptions.InternalCall)][DispId(161)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(161)] [param: In] set; }
		[DispId(162)]
		public virtual extern double     AffectedDistance {[MethodImpl(MethodImplOptions.InternalCall)][DispId(162)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(162)] [param: In] set; }
		/// <summary>
		/// WeldSurfaceNamedSelection0 and 1 are int read-write properties. The matching
		/// WeldSurfaceGeometrySelection0 and 1 further down are write-only IDispatch setters with
		/// their own DispIds.
		/// </summary>
		[DispId(164)]
		public virtual extern int        WeldSurfaceNamedSelection0 {[MethodImpl(MethodImplOptions.InternalCall)][DispId(164)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(164)] [param: In] set; }
		[DispId(165)]
		public virtual extern int        WeldSurfaceNamedSelection1 {[MethodImpl(MethodImplOptions.InternalCall)][DispId(165)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(165)] [param: In] set; }
		[DispId(166)]
		public virtual extern double     EdgeMeshSize {[MethodImpl(MethodImplOptions.InternalCall)][DispId(166)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(166)] [param: In] set; }
		[DispId(167)]
		public virtual extern int        GenerateEndCaps {[MethodImpl(MethodImplOptions.InternalCall)][DispId(167)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(167)] [param: In] set; }
		[DispId(168)]
		public virtual extern int        WriteWeldDefinitionFile {[MethodImpl(MethodImplOptions.InternalCall)][DispId(168)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(168)] [param: In] set; }
		/// <summary>
		/// A read-write BSTR string that the setter passes straight to native code. Any file-system
		/// use of it happens natively, and this wrapper does not check that the directory exists.
		/// </summary>
		[DispId(169)]
		public virtual extern string     WeldDefFileDirectory {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] [DispId(169)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(169)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
		[DispId(170)]
		public virtual extern int        MeshInCenter {[MethodImpl(MethodImplOptions.InternalCall)][DispId(170)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(170)] [param: In] set; }
		/// <summary>
		/// MergeFaces is the first of several groups with the same shape: a bool switch, a
		/// DSGeometryDefineByType, an int component selection and a read-write IDispatch selection.
		/// Each member is set on its own call, in any order.
		/// </summary>
		[DispId(172)]
		public virtual extern bool       MergeFaces {[MethodImpl(MethodImplOptions.InternalCall)][DispId(172)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(172)] [param: In] set; }
		[DispId(173)]
		public virtual extern DSGeometryDefineByType MergeFacesGeometryDefineBy {[MethodImpl(MethodImplOptions.InternalCall)][DispId(173)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(173)] [param: In] set; }
		[DispId(174)]
		public virtual extern int        MergeFacesComponentSelection {[MethodImpl(MethodImplOptions.InternalCall)][DispId(174)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(174)] [param: In] set; }
		[DispId(175)]
		public virtual extern object     MergeFacesGeometrySelection {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)] [DispId(175)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(175)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
		/// <summary>
		/// Same four-member pattern as MergeFaces under DispIds 176 to 179. It is independent of
		/// the MergeFaces group.
		/// </summary>
		[DispId(176)]
		public virtual extern bool       SuppressEdges {[MethodImpl(MethodImplOptions.InternalCall)][DispId(176)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(176)] [param: In] set; }
		[DispId(177)]
		public virtual extern DSGeometryDefineByType SuppressEdgesGeometryDefineBy {[MethodImpl(MethodImplOptions.InternalCall)][DispId(177)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(177)] [param: In] set; }
		[DispId(178)]
		public virtual extern int        SuppressEdgesComponentSelection {[MethodImpl(MethodImplOptions.InternalCall)][DispId(178)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(178)] [param: In] set; }
		[DispId(179)]
		public virtual extern object     SuppressEdgesGeometrySelection {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)] [DispId(179)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(179)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
		/// <summary>
		/// RemoveThinFaces, RemoveSharpAngleFaces and PinchFaces are three bools. ThinFaceWidth,
		/// SharpAngle and PinchTolerance below hold their companion doubles.
		/// </summary>
		[DispId(180)]
		public virtual extern bool       RemoveThinFaces {[MethodImpl(MethodImplOptions.InternalCall)][DispId(180)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(180)] [param: In] set; }
		[DispId(181)]
		public virtual extern bool       RemoveSharpAngleFaces {[MethodImpl(MethodImplOptions.InternalCall)][DispId(181)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(181)] [param: In] set; }
		[DispId(182)]
		public virtual extern bool       PinchFaces {[MethodImpl(MethodImplOptions.InternalCall)][DispId(182)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(182)] [param: In] set; }
		[DispId(183)]
		public virtual extern double     ThinFaceWidth {[MethodImpl(MethodImplOptions.InternalCall)][DispId(183)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(183)] [param: In] set; }
		[DispId(184)]
		public virtual extern double     SharpAngle {[MethodImpl(MethodImplOptions.InternalCall)][DispId(184)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(184)] [param: In] set; }
		[DispId(185)]
		public virtual extern double     PinchTolerance {[MethodImpl(MethodImplOptions.InternalCall)][DispId(185)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(185)] [param: In] set; }
		[DispId(186)]
		public virtual extern bool       ProjectCornersToTop {[MethodImpl(MethodImplOptions.InternalCall)][DispId(186)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(186)] [param: In] set; }
		/// <summary>
		/// ParticleDiameter is a plain double, passed to native code without a range check.
		/// </summary>
		[DispId(187)]
		public virtual extern double     ParticleDiameter {[MethodImpl(MethodImplOptions.InternalCall)][DispId(187)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(187)] [param: In] set; }
		/// <summary>
		/// ThinFace, SharpAngle and PinchFaces each have a UseScoping bool followed by DefineBy,
		/// component and selection members. The three groups use separate DispIds 188 to 199 and do
		/// not share state through this wrapper.
		/// </summary>
		[DispId(188)]
		public virtual extern bool       ThinFaceUseScoping {[MethodImpl(MethodImplOptions.InternalCall)][DispId(188)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(188)] [param: In] set; }
		[DispId(189)]
		public virtual extern DSGeometryDefineByType ThinFaceGeometryDefineBy {[MethodImpl(MethodImplOptions.InternalCall)][DispId(189)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(189)] [param: In] set; }
		[DispId(190)]
		public virtual extern int        ThinFaceComponentSelection {[MethodImpl(MethodImplOptions.InternalCall)][DispId(190)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(190)] [param: In] set; }
		[DispId(191)]
		public virtual extern object     ThinFaceGeometrySelection {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)] [DispId(191)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(191)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
		[DispId(192)]
		public virtual extern bool       SharpAngleUseScoping {[MethodImpl(MethodImplOptions.InternalCall)][DispId(192)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(192)] [param: In] set; }
		[DispId(193)]
		public virtual extern DSGeometryDefineByType SharpAngleGeometryDefineBy {[MethodImpl(MethodImplOptions.InternalCall)][DispId(193)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(193)] [param: In] set; }
		[DispId(194)]
		public virtual extern int        SharpAngleComponentSelection {[MethodImpl(MethodImplOptions.InternalCall)][DispId(194)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(194)] [param: In] set; }
		[DispId(195)]
		public virtual extern object     SharpAngleGeometrySelection {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)] [DispId(195)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(195)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
		[DispId(196)]
		public virtual extern bool       PinchFacesUseScoping {[MethodImpl(MethodImplOptions.InternalCall)][DispId(196)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(196)] [param: In] set; }
		[DispId(197)]
		public virtual extern DSGeometryDefineByType PinchFacesGeometryDefineBy {[MethodImpl(MethodImplOptions.InternalCall)][DispId(197)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(197)] [param: In] set; }
		[DispId(198)]
		public virtual extern int        PinchFacesComponentSelection {[MethodImpl(MethodImplOptions.InternalCall)][DispId(198)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(198)] [param: In] set; }
		[DispId(199)]
		public virtual extern object     PinchFacesGeometrySelection {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)] [DispId(199)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(199)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
		/// <summary>
		/// The WeldControl* members configure a single weld definition. The WeldWorksheet* methods
		/// that follow take an int index and read or write one entry of the native worksheet.
		/// </summary>
		[DispId(200)]
		public virtual extern int        WeldControlSource {[MethodImpl(MethodImplOptions.InternalCall)][DispId(200)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(200)] [param: In] set; }
		[DispId(201)]
		public virtual extern int        WeldControlModeledAs {[MethodImpl(MethodImplOptions.InternalCall)][DispId(201)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(201)] [param: In] set; }
		[DispId(202)]
		public virtual extern bool       WeldControlUseWorksheet {[MethodImpl(MethodImplOptions.InternalCall)][DispId(202)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(202)] [param: In] set; }
		/// <summary>
		/// Get-only uint count of worksheet entries, while the indexed accessors take an int. A
		/// loop therefore needs a cast, as in for (int i = 0; i &lt; (int)WeldWorksheetNumEntries;
		/// i++). Unchecked, a count of 3,000,000,000 would cast to -1,294,967,296 and the loop
		/// would not run.
		/// </summary>
		[DispId(203)]
		public virtual extern uint       WeldWorksheetNumEntries {[MethodImpl(MethodImplOptions.InternalCall)][DispId(203)] get; }
		/// <summary>
		/// First indexed pair, sharing DispId 204 like a COM indexed property. The int index is
		/// passed unchanged, so -1 or a value past the count reaches native code, and any rejection
		/// comes back as an exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(204)]
		public virtual extern uint       get_WeldWorksheetSurf0([In] int index);
		/// <summary>
		/// Setter half of the Surf0 pair. Index and value both flow only into the callee.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(204)]
		public virtual extern void       set_WeldWorksheetSurf0([In] int index, [In] uint val);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(205)]
		public virtual extern uint       get_WeldWorksheetSurf1([In] int index);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(205)]
		public virtual extern void       set_WeldWorksheetSurf1([In] int index, [In] uint val);
		/// <summary>
		/// WeldCurve pair under DispId 206. Surf0, Surf1 and WeldCurve all use uint values, so
		/// negative numbers need an explicit cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(206)]
		public virtual extern uint       get_WeldWorksheetWeldCurve([In] int index);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(206)]
		public virtual extern void       set_WeldWorksheetWeldCurve([In] int index, [In] uint val);
		/// <summary>
		/// EdgeMeshSize, WeldAngle and OffsetLayerHeight are per-entry doubles, each a get/set pair
		/// sharing one DispId.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(207)]
		public virtual extern double     get_WeldWorksheetEdgeMeshSize([In] int index);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(207)]
		public virtual extern void       set_WeldWorksheetEdgeMeshSize([In] int index, [In] double val);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(208)]
		public virtual extern double     get_WeldWorksheetWeldAngle([In] int index);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(208)]
		public virtual extern void       set_WeldWorksheetWeldAngle([In] int index, [In] double val);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(209)]
		public virtual extern double     get_WeldWorksheetOffsetLayerHeight([In] int index);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(209)]
		public virtual extern void       set_WeldWorksheetOffsetLayerHeight([In] int index, [In] double val);
		/// <summary>
		/// The NumLayers pair uses int values. The per-entry value is separate from the single
		/// WeldControlNumLayers property further down.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(210)]
		public virtual extern int        get_WeldWorksheetNumLayers([In] int index);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(210)]
		public virtual extern void       set_WeldWorksheetNumLayers([In] int index, [In] int val);
		/// <summary>
		/// The Active pair marshals bool as VARIANT_BOOL like the other bools, but per entry,
		/// selected by the int index.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(211)]
		public virtual extern bool       get_WeldWorksheetActive([In] int index);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(211)]
		public virtual extern void       set_WeldWorksheetActive([In] int index, [In] bool val);
		/// <summary>
		/// Adds an entry in the native worksheet. This wrapper keeps no count, so
		/// WeldWorksheetNumEntries must be read again afterwards rather than adjusted by hand.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(212)]
		public virtual extern void       WeldWorksheetAddEntry();
		/// <summary>
		/// Deletes the entry at the given int index in native code. As with AddEntry, re-read the
		/// count afterwards instead of relying on one stored earlier.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(213)]
		public virtual extern void       WeldWorksheetDeleteEntry([In] int index);
		/// <summary>
		/// WeldSurfaceGeometrySelection0 and 1 are write-only IDispatch setters. The int
		/// WeldSurfaceNamedSelection0 and 1 above are the separate readable companions.
		/// </summary>
		[DispId(215)]
		public virtual extern object     WeldSurfaceGeometrySelection0 {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(215)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
		[DispId(216)]
		public virtual extern object     WeldSurfaceGeometrySelection1 {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(216)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
		/// <summary>
		/// WeldCurveComponentSelection is a read-write int, and WeldCurveGeometrySelection below is
		/// write-only. The same component/selection split appears throughout this class.
		/// </summary>
		[DispId(217)]
		public virtual extern int        WeldCurveComponentSelection {[MethodImpl(MethodImplOptions.InternalCall)][DispId(217)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(217)] [param: In] set; }
		[DispId(218)]
		public virtual extern object     WeldCurveGeometrySelection {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(218)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
		/// <summary>
		/// WeldControlWeldAngle, OffsetLayerHeight and NumLayers are the single-control
		/// counterparts of the per-entry worksheet pairs above. They use separate DispIds, so
		/// writing one does not touch any worksheet entry through this wrapper.
		/// </summary>
		[DispId(219)]
		public virtual extern double     WeldControlWeldAngle {[MethodImpl(MethodImplOptions.InternalCall)][DispId(219)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(219)] [param: In] set; }
		[DispId(220)]
		public virtual extern double     WeldControlOffsetLayerHeight {[MethodImpl(MethodImplOptions.InternalCall)][DispId(220)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(220)] [param: In] set; }
		[DispId(221)]
		public virtual extern int        WeldControlNumLayers {[MethodImpl(MethodImplOptions.InternalCall)][DispId(221)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(221)] [param: In] set; }
		/// <summary>
		/// WeldControlMaterial is an int, while per-entry materials go through
		/// get/set_WeldWorksheetMaterialId. MaterialIds further down returns a collection of uint
		/// values.
		/// </summary>
		[DispId(222)]
		public virtual extern int        WeldControlMaterial {[MethodImpl(MethodImplOptions.InternalCall)][DispId(222)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(222)] [param: In] set; }
		[DispId(223)]
		public virtual extern double     WeldControlThickness {[MethodImpl(MethodImplOptions.InternalCall)][DispId(223)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(223)] [param: In] set; }
		[DispId(224)]
		public virtual extern double     WeldControlSharpAngle {[MethodImpl(MethodImplOptions.InternalCall)][DispId(224)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(224)] [param: In] set; }
		[DispId(225)]
		public virtual extern bool       WeldControlCurveScoping {[MethodImpl(MethodImplOptions.InternalCall)][DispId(225)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(225)] [param: In] set; }
		/// <summary>
		/// Criteria is a bool under DispId 226, passed as VARIANT_BOOL.
		/// </summary>
		[DispId(226)]
		public virtual extern bool       Criteria {[MethodImpl(MethodImplOptions.InternalCall)][DispId(226)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(226)] [param: In] set; }
		/// <summary>
		/// Returns an int computed by native code. The wrapper only passes it through and does not
		/// reconcile it with WeldWorksheetNumEntries.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(227)]
		public virtual extern int WeldWorksheetAddEntriesForWeldCurves();
		/// <summary>
		/// Returned through the IAnsUINTColl interface rather than as an IDispatch object, so its
		/// members can be called directly with early binding. A null pointer comes back as null.
		/// </summary>
		[DispId(228)]
		public virtual extern IAnsUINTColl ListCurveProtosNotOnWeld {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)][DispId(228)] get; }
		/// <summary>
		/// get_NameOfPrototype takes an int prototype and returns a BSTR copied into a managed
		/// string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)][DispId(229)]
		public virtual extern string get_NameOfPrototype([In] int prototype);
		/// <summary>
		/// Takes an entry index and an int subset and returns bool as VARIANT_BOOL. The index is
		/// not range-checked before the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(230)]
		public virtual extern bool AddWeldWorksheetScopeToSelection([In] int index, [In] int subset);
		/// <summary>
		/// The SharpAngle pair under DispId 231 is the per-entry counterpart of
		/// WeldControlSharpAngle above.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(231)]
		public virtual extern double     get_WeldWorksheetSharpAngle([In] int index);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(231)]
		public virtual extern void       set_WeldWorksheetSharpAngle([In] int index, [In] double val);
		/// <summary>
		/// XLocation, YLocation and ZLocation are three independent doubles. Updating a point takes
		/// three separate writes, so a reader between them can see a mix of old and new
		/// coordinates.
		/// </summary>
		[DispId(232)]
		public virtual extern double     XLocation {[MethodImpl(MethodImplOptions.InternalCall)][DispId(232)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(232)] [param: In] set; }
		[DispId(233)]
		public virtual extern double     YLocation {[MethodImpl(MethodImplOptions.InternalCall)][DispId(233)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(233)] [param: In] set; }
		[DispId(234)]
		public virtual extern double     ZLocation {[MethodImpl(MethodImplOptions.InternalCall)][DispId(234)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(234)] [param: In] set; }
		/// <summary>
		/// Axis is a plain int, with no enum here to restrict its values.
		/// </summary>
		[DispId(235)]
		public virtual extern int        Axis {[MethodImpl(MethodImplOptions.InternalCall)][DispId(235)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(235)] [param: In] set; }
		/// <summary>
		/// BFCartUseVoxelization is an int flag. The three BFCartStl values below are set
		/// separately, whatever this flag holds.
		/// </summary>
		[DispId(237)]
		public virtual extern int        BFCartUseVoxelization {[MethodImpl(MethodImplOptions.InternalCall)][DispId(237)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(237)] [param: In] set; }
		[DispId(238)]
		public virtual extern double     BFCartStlVoxelSize {[MethodImpl(MethodImplOptions.InternalCall)][DispId(238)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(238)] [param: In] set; }
		[DispId(239)]
		public virtual extern double     BFCartStlWallThickness {[MethodImpl(MethodImplOptions.InternalCall)][DispId(239)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(239)] [param: In] set; }
		[DispId(240)]
		public virtual extern int        BFCartStlSubsampleRate {[MethodImpl(MethodImplOptions.InternalCall)][DispId(240)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(240)] [param: In] set; }
		/// <summary>
		/// WeldControlGenerateNamedSelection and WeldControlCreateUsing are ints under DispIds 241
		/// and 245. Nothing on the managed side links them.
		/// </summary>
		[DispId(241)]
		public virtual extern int        WeldControlGenerateNamedSelection {[MethodImpl(MethodImplOptions.InternalCall)][DispId(241)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(241)] [param: In] set; }
		[DispId(245)]
		public virtual extern int        WeldControlCreateUsing {[MethodImpl(MethodImplOptions.InternalCall)][DispId(245)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(245)] [param: In] set; }
		/// <summary>
		/// WeldEdgesComponentSelection is a read-write int, and WeldEdgesGeometrySelection below is
		/// a write-only IDispatch setter.
		/// </summary>
		[DispId(246)]
		public virtual extern int        WeldEdgesComponentSelection {[MethodImpl(MethodImplOptions.InternalCall)][DispId(246)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(246)] [param: In] set; }
		[DispId(247)]
		public virtual extern object     WeldEdgesGeometrySelection {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(247)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
		/// <summary>
		/// WeldControlHeight, Length, Pitch and Width are doubles. WeldControlCreationCriteria and
		/// WeldControlType are ints placed among them.
		/// </summary>
		[DispId(248)]
		public virtual extern double     WeldControlHeight {[MethodImpl(MethodImplOptions.InternalCall)][DispId(248)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(248)] [param: In] set; }
		[DispId(249)]
		public virtual extern double     WeldControlLength {[MethodImpl(MethodImplOptions.InternalCall)][DispId(249)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(249)] [param: In] set; }
		[DispId(250)]
		public virtual extern double     WeldControlPitch {[MethodImpl(MethodImplOptions.InternalCall)][DispId(250)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(250)] [param: In] set; }
		[DispId(251)]
		public virtual extern int        WeldControlCreationCriteria {[MethodImpl(MethodImplOptions.InternalCall)][DispId(251)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(251)] [param: In] set; }
		[DispId(252)]
		public virtual extern double     WeldControlWidth {[MethodImpl(MethodImplOptions.InternalCall)][DispId(252)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(252)] [param: In] set; }
		[DispId(253)]
		public virtual extern int        WeldControlType {[MethodImpl(MethodImplOptions.InternalCall)][DispId(253)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(253)] [param: In] set; }
		/// <summary>
		/// The Edges pair uses uint values like Surf0 and Surf1. Height, Length, Width and Pitch
		/// below are the per-entry doubles matching the WeldControl properties above.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(254)]
		public virtual extern uint       get_WeldWorksheetEdges([In] int index);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(254)]
		public virtual extern void       set_WeldWorksheetEdges([In] int index, [In] uint val);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(255)]
		public virtual extern double     get_WeldWorksheetHeight([In] int index);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(255)]
		public virtual extern void       set_WeldWorksheetHeight([In] int index, [In] double val);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(256)]
		public virtual extern double     get_WeldWorksheetLength([In] int index);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(256)]
		public virtual extern void       set_WeldWorksheetLength([In] int index, [In] double val);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(257)]
		public virtual extern double     get_WeldWorksheetWidth([In] int index);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(257)]
		public virtual extern void       set_WeldWorksheetWidth([In] int index, [In] double val);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(258)]
		public virtual extern double     get_WeldWorksheetPitch([In] int index);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(258)]
		public virtual extern void       set_WeldWorksheetPitch([In] int index, [In] double val);
		/// <summary>
		/// The MaterialId pair uses int values, while MaterialIds below returns a collection of
		/// uint values. Comparing one with the other needs a cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(259)]
		public virtual extern int        get_WeldWorksheetMaterialId([In] int index);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(259)]
		public virtual extern void       set_WeldWorksheetMaterialId([In] int index, [In] int val);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(260)]
		public virtual extern double     get_WeldWorksheetThickness([In] int index);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(260)]
		public virtual extern void       set_WeldWorksheetThickness([In] int index, [In] double val);
		/// <summary>
		/// Returned through the IAnsUINTColl interface, like ListCurveProtosNotOnWeld, and read
		/// fresh on each access.
		/// </summary>
		[DispId(261)]
		public virtual extern IAnsUINTColl MaterialIds {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)][DispId(261)] get; }
		/// <summary>
		/// WeldControlAdjustHeight is a bool. WeldAbsoluteTolerance, WeldNumWelds, WeldOffset1 and
		/// WeldOffset2 below are the single-control values.
		/// </summary>
		[DispId(262)]
		public virtual extern bool       WeldControlAdjustHeight {[MethodImpl(MethodImplOptions.InternalCall)][DispId(262)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(262)] [param: In] set; }
		[DispId(263)]
		public virtual extern double     WeldAbsoluteTolerance {[MethodImpl(MethodImplOptions.InternalCall)][DispId(263)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(263)] [param: In] set; }
		[DispId(264)]
		public virtual extern int        WeldNumWelds {[MethodImpl(MethodImplOptions.InternalCall)][DispId(264)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(264)] [param: In] set; }
		[DispId(265)]
		public virtual extern double     WeldOffset1 {[MethodImpl(MethodImplOptions.InternalCall)][DispId(265)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(265)] [param: In] set; }
		[DispId(266)]
		public virtual extern double     WeldOffset2 {[MethodImpl(MethodImplOptions.InternalCall)][DispId(266)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(266)] [param: In] set; }
		/// <summary>
		/// The AbsTol, NumWelds, Offset1 and Offset2 pairs under DispIds 267 to 270 are the
		/// per-entry versions of the four WeldControl values above.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(267)]
		public virtual extern double     get_WeldWorksheetAbsTol([In] int index);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(267)]
		public virtual extern void       set_WeldWorksheetAbsTol([In] int index, [In] double val);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(268)]
		public virtual extern int        get_WeldWorksheetNumWelds([In] int index);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(268)]
		public virtual extern void       set_WeldWorksheetNumWelds([In] int index, [In] int val);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(269)]
		public virtual extern double     get_WeldWorksheetOffset1([In] int index);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(269)]
		public virtual extern void       set_WeldWorksheetOffset1([In] int index, [In] double val);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(270)]
		public virtual extern double     get_WeldWorksheetOffset2([In] int index);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(270)]
		public virtual extern void       set_WeldWorksheetOffset2([In] int index, [In] double val);
		/// <summary>
		/// WeldControlSmoothing is a single bool, with the per-entry Smoothing pair under DispId
		/// 272 right below it.
		/// </summary>
		[DispId(271)]
		public virtual extern bool       WeldControlSmoothing {[MethodImpl(MethodImplOptions.InternalCall)][DispId(271)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(271)] [param: In] set; }
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(272)]
		public virtual extern bool       get_WeldWorksheetSmoothing([In] int index);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(272)]
		public virtual extern void       set_WeldWorksheetSmoothing([In] int index, [In] bool val);
		/// <summary>
		/// WeldLapAngleTol is a single double, with the per-entry LapAngleTol pair following under
		/// DispId 274.
		/// </summary>
		[DispId(273)]
		public virtual extern double     WeldLapAngleTol {[MethodImpl(MethodImplOptions.InternalCall)][DispId(273)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(273)] [param: In] set; }
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(274)]
		public virtual extern double     get_WeldWorksheetLapAngleTol([In] int index);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(274)]
		public virtual extern void       set_WeldWorksheetLapAngleTol([In] int index, [In] double val);
		/// <summary>
		/// The GenerateEndCaps pair uses bool per entry, while the single GenerateEndCaps property
		/// above is an int.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(275)]
		public virtual extern bool       get_WeldWorksheetGenerateEndCaps([In] int index);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(275)]
		public virtual extern void       set_WeldWorksheetGenerateEndCaps([In] int index, [In] bool val);
		/// <summary>
		/// The FillHole group lists its int component selection before its DSGeometryDefineByType,
		/// reversing the order of the earlier groups. Since each member is matched by its DispId,
		/// declaration order has no effect on the calls.
		/// </summary>
		[DispId(276)]
		public virtual extern bool       FillHole {[MethodImpl(MethodImplOptions.InternalCall)][DispId(276)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(276)] [param: In] set; }
		[DispId(277)]
		public virtual extern int        FillHoleComponentSelection {[MethodImpl(MethodImplOptions.InternalCall)][DispId(277)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(277)] [param: In] set; }
		[DispId(278)]
		public virtual extern DSGeometryDefineByType FillHoleGeometryDefineBy {[MethodImpl(MethodImplOptions.InternalCall)][DispId(278)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(278)] [param: In] set; }
		[DispId(279)]
		public virtual extern object     FillHoleGeometrySelection {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)] [DispId(279)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(279)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
		/// <summary>
		/// The per-entry OffsetLayerGrowthRate pair (DispId 281) is declared before the single
		/// WeldControlOffsetLayerGrowthRate property (280).
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(281)]
		public virtual extern double     get_WeldWorksheetOffsetLayerGrowthRate([In] int index);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(281)]
		public virtual extern void       set_WeldWorksheetOffsetLayerGrowthRate([In] int index, [In] double val);
		[DispId(280)]
		public virtual extern double     WeldControlOffsetLayerGrowthRate {[MethodImpl(MethodImplOptions.InternalCall)][DispId(280)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(280)] [param: In] set; }
		/// <summary>
		/// ConnectControlUseToleranceList is a bool. ConnectControlTolerance (double) and
		/// ConnectControlToleranceList (BSTR) below are both settable whatever the bool holds.
		/// </summary>
		[DispId(282)]
		public virtual extern bool       ConnectControlUseToleranceList {[MethodImpl(MethodImplOptions.InternalCall)][DispId(282)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(282)] [param: In] set; }
		[DispId(283)]
		public virtual extern double     ConnectControlTolerance {[MethodImpl(MethodImplOptions.InternalCall)][DispId(283)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(283)] [param: In] set; }
		/// <summary>
		/// A tolerance list carried as a single BSTR string. Any parsing of its contents happens
		/// natively, since nothing here splits it.
		/// </summary>
		[DispId(284)]
		public virtual extern string     ConnectControlToleranceList {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] [DispId(284)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(284)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
		[DispId(285)]
		public virtual extern double     ConnectControlConnectionSize {[MethodImpl(MethodImplOptions.InternalCall)][DispId(285)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(285)] [param: In] set; }
		[DispId(286)]
		public virtual extern double     ConnectControlCoplanarAngleTol {[MethodImpl(MethodImplOptions.InternalCall)][DispId(286)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(286)] [param: In] set; }
		/// <summary>
		/// ConnectControlPerformIntersections and ConnectControlSplitFacesOnConnection are
		/// independent bools under DispIds 287 and 288.
		/// </summary>
		[DispId(287)]
		public virtual extern bool       ConnectControlPerformIntersections {[MethodImpl(MethodImplOptions.InternalCall)][DispId(287)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(287)] [param: In] set; }
		[DispId(288)]
		public virtual extern bool       ConnectControlSplitFacesOnConnection {[MethodImpl(MethodImplOptions.InternalCall)][DispId(288)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(288)] [param: In] set; }
		[DispId(289)]
		public virtual extern int        WeldControlTentDirection {[MethodImpl(MethodImplOptions.InternalCall)][DispId(289)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(289)] [param: In] set; }
		[DispId(290)]
		public virtual extern int        ConnectControlEdgeMergeOption {[MethodImpl(MethodImplOptions.InternalCall)][DispId(290)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(290)] [param: In] set; }
		/// <summary>
		/// Begins the connect worksheet, which mirrors the weld worksheet: per-entry get/set pairs
		/// by int index, plus add, delete and clear methods. Its count is an int, not a uint.
		/// </summary>
		[DispId(291)]
		public virtual extern bool       ConnectControlUseWorksheet {[MethodImpl(MethodImplOptions.InternalCall)][DispId(291)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(291)] [param: In] set; }
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(292)]
		public virtual extern bool       get_ConnectWorksheetEntryActive([In] int index);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(292)]
		public virtual extern void       set_ConnectWorksheetEntryActive([In] int index, [In] bool val);
		/// <summary>
		/// The NSId pair uses uint values with an int index. A negative index compiles, and a
		/// negative value needs a cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(293)]
		public virtual extern uint       get_ConnectWorksheetNSId([In] int index);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(293)]
		public virtual extern void       set_ConnectWorksheetNSId([In] int index, [In] uint val);
		/// <summary>
		/// The TolList pair carries one BSTR per entry, copied into a managed string on read and
		/// into a fresh BSTR on write.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(294)][return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string     get_ConnectWorksheetTolList([In] int index);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(294)]
		public virtual extern void       set_ConnectWorksheetTolList([In] int index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(295)]
		public virtual extern int        get_ConnectWorksheetEdgeMergeOption([In] int index);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(295)]
		public virtual extern void       set_ConnectWorksheetEdgeMergeOption([In] int index, [In] int val);
		/// <summary>
		/// Get-only int count. Unlike WeldWorksheetNumEntries, no cast is needed to use it as a
		/// bound for the int-indexed accessors.
		/// </summary>
		[DispId(296)]
		public virtual extern int        ConnectWorksheetNumEntries {[MethodImpl(MethodImplOptions.InternalCall)][DispId(296)] get; }
		/// <summary>
		/// ConnectWorksheetDeleteEntry, AddEntry and ClearEntries change the native worksheet.
		/// Re-read ConnectWorksheetNumEntries after any of them.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(297)]
		public virtual extern void       ConnectWorksheetDeleteEntry([In] int index);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(298)]
		public virtual extern void       ConnectWorksheetAddEntry();
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(299)]
		public virtual extern void       ConnectWorksheetClearEntries();
		/// <summary>
		/// ConnectControlRecording is a read-write bool under DispId 300. Its effect is entirely
		/// native.
		/// </summary>
		[DispId(300)]
		public virtual extern bool       ConnectControlRecording {[MethodImpl(MethodImplOptions.InternalCall)][DispId(300)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(300)] [param: In] set; }
		/// <summary>
		/// Takes only an index, unlike AddWeldWorksheetScopeToSelection, which also takes a subset.
		/// It returns bool as VARIANT_BOOL.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(301)]
		public virtual extern bool AddConnectWorksheetScopeToSelection([In] int index);
		/// <summary>
		/// The Deviation* members are two doubles and two ints under DispIds 302 to 305, each set
		/// on its own.
		/// </summary>
		[DispId(302)]
		public virtual extern double     DeviationControlTolerance {[MethodImpl(MethodImplOptions.InternalCall)][DispId(302)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(302)] [param: In] set; }
		[DispId(303)]
		public virtual extern double     DeviationMinSize {[MethodImpl(MethodImplOptions.InternalCall)][DispId(303)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(303)] [param: In] set; }
		[DispId(304)]
		public virtual extern int        DeviationNumDivisions {[MethodImpl(MethodImplOptions.InternalCall)][DispId(304)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(304)] [param: In] set; }
		[DispId(305)]
		public virtual extern int        DeviationControlType {[MethodImpl(MethodImplOptions.InternalCall)][DispId(305)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(305)] [param: In] set; }
		/// <summary>
		/// The Washer* members mix ints and doubles under DispIds 306 to 310. WasherShrinkMove is
		/// an int, not a bool.
		/// </summary>
		[DispId(306)]
		public virtual extern int        WasherNumLayers {[MethodImpl(MethodImplOptions.InternalCall)][DispId(306)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(306)] [param: In] set; }
		[DispId(307)]
		public virtual extern double     WasherLayerHeight {[MethodImpl(MethodImplOptions.InternalCall)][DispId(307)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(307)] [param: In] set; }
		[DispId(308)]
		public virtual extern double     WasherGrowthRate {[MethodImpl(MethodImplOptions.InternalCall)][DispId(308)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(308)] [param: In] set; }
		[DispId(309)]
		public virtual extern int        WasherShrinkMove {[MethodImpl(MethodImplOptions.InternalCall)][DispId(309)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(309)] [param: In] set; }
		[DispId(310)]
		public virtual extern double     WasherShrinkMoveTolerance {[MethodImpl(MethodImplOptions.InternalCall)][DispId(310)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(310)] [param: In] set; }
		/// <summary>
		/// The file name is passed as a BSTR, and all file reading happens in native code. A
		/// missing or unreadable file can only surface here as an exception from a failing HRESULT.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(392)]
		public virtual extern void ImportWeldWorksheet([In, MarshalAs(UnmanagedType.BStr)] string filename);
		/// <summary>
		/// The counterpart of ImportWeldWorksheet with the same BSTR argument. Write failures
		/// likewise come back only as exceptions.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(393)]
		public virtual extern void ExportWeldWorksheet([In, MarshalAs(UnmanagedType.BStr)] string filename);
		/// <summary>
		/// WeldControlThicknessType is an int. The max and min thickness factors below are separate
		/// doubles with no managed check of their order.
		/// </summary>
		[DispId(312)]
		public virtual extern int        WeldControlThicknessType {[MethodImpl(MethodImplOptions.InternalCall)][DispId(312)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(312)] [param: In] set; }
		[DispId(313)]
		public virtual extern double     WeldControlMaxThicknessFactor {[MethodImpl(MethodImplOptions.InternalCall)][DispId(313)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(313)] [param: In] set; }
		[DispId(314)]
		public virtual extern double     WeldControlMinThicknessFactor {[MethodImpl(MethodImplOptions.InternalCall)][DispId(314)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(314)] [param: In] set; }
		/// <summary>
		/// The MinThicknessFactor pair has DispId 316. The MaxThicknessFactor pair below has no
		/// DispId attribute.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(316)]
		public virtual extern double     get_WeldWorksheetMinThicknessFactor([In] int index);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(316)]
		public virtual extern void       set_WeldWorksheetMinThicknessFactor([In] int index, [In] double val);
		/// <summary>
		/// EditorBrowsableState.Never hides the MaxThicknessFactor pair from IntelliSense listings,
		/// but code can still call both methods normally.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual extern double     get_WeldWorksheetMaxThicknessFactor([In] int index);
		[MethodImpl(MethodImplOptions.InternalCall)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual extern void       set_WeldWorksheetMaxThicknessFactor([In] int index, [In] double val);
		/// <summary>
		/// WeldControlCreateOffsetLayer is a bool under DispId 311, declared after the members
		/// numbered 312 to 316.
		/// </summary>
		[DispId(311)]
		public virtual extern bool       WeldControlCreateOffsetLayer {[MethodImpl(MethodImplOptions.InternalCall)][DispId(311)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(311)] [param: In] set; }
		/// <summary>
		/// CollapseShortEdges and ShortEdgeLength are followed by a UseScoping bool, DefineBy,
		/// component and selection. This is the same scoping shape as the ThinFace, SharpAngle and
		/// PinchFaces groups.
		/// </summary>
		[DispId(317)]
		public virtual extern bool       CollapseShortEdges {[MethodImpl(MethodImplOptions.InternalCall)][DispId(317)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(317)] [param: In] set; }
		[DispId(318)]
		public virtual extern double     ShortEdgeLength {[MethodImpl(MethodImplOptions.InternalCall)][DispId(318)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(318)] [param: In] set; }
		[DispId(319)]
		public virtual extern bool       ShortEdgeUseScoping {[MethodImpl(MethodImplOptions.InternalCall)][DispId(319)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(319)] [param: In] set; }
		[DispId(320)]
		public virtual extern DSGeometryDefineByType ShortEdgeGeometryDefineBy {[MethodImpl(MethodImplOptions.InternalCall)][DispId(320)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(320)] [param: In] set; }
		[DispId(321)]
		public virtual extern int        ShortEdgeComponentSelection {[MethodImpl(MethodImplOptions.InternalCall)][DispId(321)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(321)] [param: In] set; }
		[DispId(322)]
		public virtual extern object     ShortEdgeGeometrySelection {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)] [DispId(322)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(322)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
		/// <summary>
		/// Get-only int. CreatedWeldProto and get_CreatedWeldWorksheetProto further down are
		/// separate calls, one for the single control and one per entry.
		/// </summary>
		[DispId(394)]
		public virtual extern int        CreatedWeldProto {[MethodImpl(MethodImplOptions.InternalCall)][DispId(394)] get; }
		/// <summary>
		/// The parameter here is named idx, not index, but it is the same kind of int passed
		/// unchanged. The int status comes back as native code reports it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(395)]
		public virtual extern int get_WeldWorksheetStatus([In] int idx);
		/// <summary>
		/// WeldControlCrossSection is an int. The per-entry CrossSectionId pair and the
		/// CrossSectionIds collection below hold the matching data.
		/// </summary>
		[DispId(323)]
		public virtual extern int        WeldControlCrossSection {[MethodImpl(MethodImplOptions.InternalCall)][DispId(323)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(323)] [param: In] set; }
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(324)]
		public virtual extern int        get_WeldWorksheetCrossSectionId([In] int index);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(324)]
		public virtual extern void       set_WeldWorksheetCrossSectionId([In] int index, [In] int val);
		[DispId(325)]
		public virtual extern IAnsUINTColl CrossSectionIds {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)][DispId(325)] get; }
		/// <summary>
		/// Get-only IAnsUINTColl of the current selection, read fresh on each access.
		/// </summary>
		[DispId(396)]
		public virtual extern IAnsUINTColl CurrentSelectedItems {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)][DispId(396)] get; }
		/// <summary>
		/// Takes two IAnsUINTColl interface pointers, one for newly selected and one for newly
		/// unselected items. A null argument crosses as a null pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(397)]
		public virtual extern void UpdateCurrentSelectedItems([MarshalAs(UnmanagedType.Interface)] IAnsUINTColl newlySelectedItems, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl newlyUnselectedItems);
		/// <summary>
		/// Get-only int status, read fresh from native code on each access.
		/// </summary>
		[DispId(398)]
		public virtual extern int        WeldStatus {[MethodImpl(MethodImplOptions.InternalCall)][DispId(398)] get; }
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(399)]
		public virtual extern int get_CreatedWeldWorksheetProto([In] int index);
		/// <summary>
		/// WeldControlNameFilter is a read-write BSTR string. Any matching against names happens
		/// natively.
		/// </summary>
		[DispId(400)]
		public virtual extern string     WeldControlNameFilter {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] [DispId(400)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(400)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Takes an ISharedIntArray interface pointer and returns nothing. Its only managed-visible
		/// outcome is a normal return or an exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(326)]
		public virtual extern void PromoteToWeldControl([In, MarshalAs(UnmanagedType.Interface)] ISharedIntArray pVal);
		/// <summary>
		/// ResetSelectedItemsInWeldWorksheet and DeactivateWeldWorksheetEntries are parameterless
		/// void calls that act on the whole native worksheet.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(401)]
		public virtual extern void ResetSelectedItemsInWeldWorksheet();
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(333)]
		public virtual extern void DeactivateWeldWorksheetEntries();
		/// <summary>
		/// The single-control intersection tag has three forms: the read-write BSTR property,
		/// Clear, and Append. The per-entry methods below repeat them with an int index.
		/// </summary>
		[DispId(327)]
		public virtual extern string     WeldControlIntersectionTag {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] [DispId(327)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(327)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(328)]
		public virtual extern void WeldControlClearIntersectionTag();
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(329)]
		public virtual extern void WeldControlAppendIntersectionTag([In, MarshalAs(UnmanagedType.BStr)] string val);
		/// <summary>
		/// The per-entry intersection tag pair shares DispId 330. WeldWorksheetClearIntersectionTag
		/// and WeldWorksheetAppendIntersectionTag below take the same index.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(330)][return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_WeldWorksheetIntersectionTag([In] int index);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(330)]
		public virtual extern void set_WeldWorksheetIntersectionTag([In] int index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(331)]
		public virtual extern void WeldWorksheetClearIntersectionTag([In] int index);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(332)]
		public virtual extern void WeldWorksheetAppendIntersectionTag([In] int index, [In, MarshalAs(UnmanagedType.BStr)] string val);
		/// <summary>
		/// UseSplitAngle is a bool, and SplitAngle is an independent double that can be set
		/// whatever the bool holds.
		/// </summary>
		[DispId(334)]
		public virtual extern bool       UseSplitAngle {[MethodImpl(MethodImplOptions.InternalCall)][DispId(334)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(334)] [param: In] set; }
		[DispId(335)]
		public virtual extern double     SplitAngle {[MethodImpl(MethodImplOptions.InternalCall)][DispId(335)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(335)] [param: In] set; }
		/// <summary>
		/// get_WorksheetGlobalToVisibleIndex and get_WorksheetVisibleToGlobalIndex are separate
		/// int-to-int calls. This wrapper keeps no mapping table, so each answer reflects the
		/// native state at the time of the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(403)]
		public virtual extern int get_WorksheetGlobalToVisibleIndex([In] int idx);
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(404)]
		public virtual extern int get_WorksheetVisibleToGlobalIndex([In] int idx);
		/// <summary>
		/// The sort mode is a plain int named AscOrDscOrNormal, not an enum, so the accepted values
		/// are defined only on the native side. The column is given as a BSTR string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(402)]
		public virtual extern void WorksheetSortColumnsBasedOn([In, MarshalAs(UnmanagedType.BStr)] string pStr, [In] int AscOrDscOrNormal);
		/// <summary>
		/// WeldWorksheetNumError and WeldWorksheetNumWarning return counts as int, one native call
		/// each.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(405)]
		public virtual extern int WeldWorksheetNumError();
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(406)]
		public virtual extern int WeldWorksheetNumWarning();
		/// <summary>
		/// GetWeldWorksheetErrorIndices and GetWeldWorksheetWarningIndices return ISharedIntArray
		/// interfaces. Each call fetches a fresh result from native code.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)][DispId(407)]
		public virtual extern ISharedIntArray GetWeldWorksheetErrorIndices();
		[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)][DispId(408)]
		public virtual extern ISharedIntArray GetWeldWorksheetWarningIndices();
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(409)]
		public virtual extern void FindWeldWorksheetCommonTaggedIntersectionCrvs();
		/// <summary>
		/// WeldControlIntersectionTolerance is a plain double. GenerateWeldIntersectionTag and
		/// ClearAutoWeldIntersectionTag below act in native code and return nothing.
		/// </summary>
		[DispId(336)]
		public virtual extern double     WeldControlIntersectionTolerance {[MethodImpl(MethodImplOptions.InternalCall)][DispId(336)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(336)] [param: In] set; }
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(337)]
		public virtual extern void GenerateWeldIntersectionTag();
		/// <summary>
		/// The bool argument marshals as VARIANT_BOOL, so passing true sends -1 to the native
		/// method.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][DispId(338)]
		public virtual extern void ClearAutoWeldIntersectionTag([In] bool vbIncludeInactive);
		/// <summary>
		/// WeldControlIndependentWeldSelection is a read-write bool under DispId 410, the highest
		/// DispId among the properties here.
		/// </summary>
		[DispId(410)]
		public virtual extern bool       WeldControlIndependentWeldSelection {[MethodImpl(MethodImplOptions.InternalCall)][DispId(410)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(410)] [param: In] set; }
		/// <summary>
		/// StackerCoordinateSystem is a plain int, while StackerDirection below is the eAnsCSysData
		/// enum. An undefined enum value still crosses unchanged as its integer.
		/// </summary>
		[DispId(339)]
		public virtual extern int        StackerCoordinateSystem {[MethodImpl(MethodImplOptions.InternalCall)][DispId(339)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(339)] [param: In] set; }
		[DispId(340)]
		public virtual extern eAnsCSysData StackerDirection {[MethodImpl(MethodImplOptions.InternalCall)][DispId(340)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(340)] [param: In] set; }
	}
}
