/*
 * Wraps a COM load object so managed code can read and set its properties and call its methods
 * through one managed class with no code of its own. Every member is extern with InternalCall, so
 * the runtime forwards each call to the COM object behind the wrapper and converts arguments by
 * their MarshalAs attributes: BStr for strings, IDispatch for object references, and Struct (a
 * VARIANT) for values typed as object. DispId attributes give each member its dispatch identifier.
 * Indexed properties appear as get_ and set_ method pairs that share one identifier. The class
 * keeps no fields, so each read or write is a fresh call into COM.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
	/// <summary>
	/// Because of ComImport, `new _DSLoadAutoClass()` makes the runtime create the COM object from
	/// the CLSID in the Guid attribute, and FCanCreate marks that coclass as creatable in the type
	/// library. ClassInterfaceType.None stops a class interface from being produced, so COM sees
	/// the object only through IDSLoadAuto. The instance is a runtime callable wrapper. The COM
	/// object it holds is released when the wrapper is collected or when Marshal.ReleaseComObject
	/// is called on it, and any use after that explicit release throws.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("8B6EC300-E8E8-4655-9F27-7E99F94ACC5F")]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class _DSLoadAutoClass : IDSLoadAuto
	{
		/// <summary>
		/// Both accessors convert between a managed string and a BSTR on every access, so reading
		/// Name twice makes two calls into COM and builds two string instances. A failed HRESULT
		/// from either accessor is thrown as an exception by the default interop rules, because
		/// nothing here sets PreserveSig.
		/// </summary>
		[DispId(1)]
		public extern virtual string Name {[MethodImpl(MethodImplOptions.InternalCall)][DispId(1)][return: MarshalAs(UnmanagedType.BStr)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(1)][param: In][param: MarshalAs(UnmanagedType.BStr)] set;}

		/// <summary>
		/// Class and ID (DispId 2) are get-only ints. Assigning to either is a compile error, and
		/// their values come from the COM object on each read.
		/// </summary>
		[DispId(3)]
		public extern virtual int Class {[MethodImpl(MethodImplOptions.InternalCall)][DispId(3)]get;}

		/// <summary>
		/// Parent and Children come back as IDispatch references typed as plain object. To use one,
		/// cast it to a COM interface that the object implements, or call it late-bound through
		/// dynamic. Each one is a separate wrapper with its own lifetime.
		/// </summary>
		[DispId(4)]
		public extern virtual object Parent {[MethodImpl(MethodImplOptions.InternalCall)][DispId(4)][return: MarshalAs(UnmanagedType.IDispatch)]get;}

		[DispId(5)]
		public extern virtual object Children {[MethodImpl(MethodImplOptions.InternalCall)][DispId(5)][return: MarshalAs(UnmanagedType.IDispatch)]get;}

		[DispId(10)]
		public extern virtual int GeometryNum {[MethodImpl(MethodImplOptions.InternalCall)][DispId(10)]get;}

		/// <summary>
		/// An enum-typed property goes across as its underlying integer. A value cast from an int
		/// that matches no named member still compiles and is passed on unchanged, because this
		/// class does no range check. This property and DefineBy (DispId 12) use different enum
		/// types and are separate members.
		/// </summary>
		[DispId(78)]
		public extern virtual DSObjectTypes.DSGeometryDefineByType GeometryDefineBy {[MethodImpl(MethodImplOptions.InternalCall)][DispId(78)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(78)][param: In] set;}

		[DispId(77)]
		public extern virtual int ComponentSelection {[MethodImpl(MethodImplOptions.InternalCall)][DispId(77)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(77)][param: In] set;}

		/// <summary>
		/// RemotePointSelection is a uint, unlike the int selections such as ComponentSelection
		/// above it, so an int value has to be cast before it is assigned.
		/// </summary>
		[DispId(138)]
		public extern virtual uint RemotePointSelection {[MethodImpl(MethodImplOptions.InternalCall)][DispId(138)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(138)][param: In] set;}

		/// <summary>
		/// GeometrySelection has only a setter, so reading it is a compile error. The value is sent
		/// as an IDispatch pointer, which means the object passed must be a COM-visible object that
		/// exposes IDispatch.
		/// </summary>
		[DispId(11)]
		public extern virtual object GeometrySelection {[MethodImpl(MethodImplOptions.InternalCall)][DispId(11)][param: In][param: MarshalAs(UnmanagedType.IDispatch)] set;}

		[DispId(2)]
		public extern virtual int ID {[MethodImpl(MethodImplOptions.InternalCall)][DispId(2)]get;}

		[DispId(59)]
		public extern virtual DSObjectTypes.DSTimeType TimeType {[MethodImpl(MethodImplOptions.InternalCall)][DispId(59)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(59)][param: In] set;}

		[DispId(12)]
		public extern virtual DSObjectTypes.DefineByType DefineBy {[MethodImpl(MethodImplOptions.InternalCall)][DispId(12)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(12)][param: In] set;}

		/// <summary>
		/// LoadType and SupportType are get-only and unsigned. A value above int.MaxValue cannot be
		/// cast to int in a checked context without an overflow exception.
		/// </summary>
		[DispId(13)]
		public extern virtual uint LoadType {[MethodImpl(MethodImplOptions.InternalCall)][DispId(13)]get;}

		[DispId(14)]
		public extern virtual uint SupportType {[MethodImpl(MethodImplOptions.InternalCall)][DispId(14)]get;}

		/// <summary>
		/// CoefficientType takes its enum from LoadVariationEnums, whereas most enum properties
		/// here draw on DSObjectTypes. The two enum types are not interchangeable without a cast.
		/// </summary>
		[DispId(15)]
		public extern virtual LoadVariationEnums.eLoadVariationSubOption CoefficientType {[MethodImpl(MethodImplOptions.InternalCall)][DispId(15)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(15)][param: In] set;}

		[DispId(150)]
		public extern virtual DSObjectTypes.DSConvectionTableSelection ConvectionTableSelection {[MethodImpl(MethodImplOptions.InternalCall)][DispId(150)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(150)][param: In] set;}

		[DispId(16)]
		public extern virtual DSObjectTypes.DSFixedSupportType FixedSupportType {[MethodImpl(MethodImplOptions.InternalCall)][DispId(16)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(16)][param: In] set;}

		[DispId(17)]
		public extern virtual DSObjectTypes.DSCylSupportType CylSupportType {[MethodImpl(MethodImplOptions.InternalCall)][DispId(17)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(17)][param: In] set;}

		[DispId(18)]
		public extern virtual DSObjectTypes.DSHeatFlowType HeatFlowType {[MethodImpl(MethodImplOptions.InternalCall)][DispId(18)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(18)][param: In] set;}

		/// <summary>
		/// RadiationType is a plain int, not an enum, so the compiler cannot limit the values that
		/// callers assign to it.
		/// </summary>
		[DispId(105)]
		public extern virtual int RadiationType {[MethodImpl(MethodImplOptions.InternalCall)][DispId(105)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(105)][param: In] set;}

		/// <summary>
		/// VariationType and TemperatureLoadType (DispId 109) share the kLoadVariationType enum but
		/// are separate dispatch members. Setting one does not go through the other's accessor.
		/// </summary>
		[DispId(106)]
		public extern virtual DSObjectTypes.kLoadVariationType VariationType {[MethodImpl(MethodImplOptions.InternalCall)][DispId(106)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(106)][param: In] set;}

		/// <summary>
		/// An object marshalled as Struct travels as a VARIANT whose type follows the boxed value.
		/// Assigning 5 sends a VT_I4, while assigning 5.0 sends a VT_R8, so the COM side receives
		/// different variant types for what looks like the same number.
		/// </summary>
		[DispId(19)]
		public extern virtual object CoefficientValue {[MethodImpl(MethodImplOptions.InternalCall)][DispId(19)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(19)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		[DispId(20)]
		public extern virtual string ConvectionName {[MethodImpl(MethodImplOptions.InternalCall)][DispId(20)][return: MarshalAs(UnmanagedType.BStr)]get;}

		/// <summary>
		/// CoefficientFile can be read and written as an IDispatch reference, while
		/// CoefficientFileIndex (DispId 53) is get-only. The index can only change through the COM
		/// object's own logic, never through this class.
		/// </summary>
		[DispId(21)]
		public extern virtual object CoefficientFile {[MethodImpl(MethodImplOptions.InternalCall)][DispId(21)][return: MarshalAs(UnmanagedType.IDispatch)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(21)][param: In][param: MarshalAs(UnmanagedType.IDispatch)] set;}

		[DispId(107)]
		public extern virtual object VariationData {[MethodImpl(MethodImplOptions.InternalCall)][DispId(107)][return: MarshalAs(UnmanagedType.IDispatch)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(107)][param: In][param: MarshalAs(UnmanagedType.IDispatch)] set;}

		[DispId(53)]
		public extern virtual int CoefficientFileIndex {[MethodImpl(MethodImplOptions.InternalCall)][DispId(53)]get;}

		[DispId(109)]
		public extern virtual DSObjectTypes.kLoadVariationType TemperatureLoadType {[MethodImpl(MethodImplOptions.InternalCall)][DispId(109)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(109)][param: In] set;}

		[DispId(110)]
		public extern virtual object TemperatureLoadData {[MethodImpl(MethodImplOptions.InternalCall)][DispId(110)][return: MarshalAs(UnmanagedType.IDispatch)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(110)][param: In][param: MarshalAs(UnmanagedType.IDispatch)] set;}

		[DispId(22)]
		public extern virtual object TemperatureValue {[MethodImpl(MethodImplOptions.InternalCall)][DispId(22)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(22)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		/// <summary>
		/// CFXCoefficient is a read/write VARIANT. The CFX time value, time step and results file
		/// that follow are get-only, so this class cannot set them.
		/// </summary>
		[DispId(126)]
		public extern virtual object CFXCoefficient {[MethodImpl(MethodImplOptions.InternalCall)][DispId(126)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(126)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		[DispId(115)]
		public extern virtual double CFXTimeValue {[MethodImpl(MethodImplOptions.InternalCall)][DispId(115)]get;}

		[DispId(116)]
		public extern virtual int CFXTimeStep {[MethodImpl(MethodImplOptions.InternalCall)][DispId(116)]get;}

		[DispId(117)]
		public extern virtual string CFXResultsFile {[MethodImpl(MethodImplOptions.InternalCall)][DispId(117)][return: MarshalAs(UnmanagedType.BStr)]get;}

		/// <summary>
		/// A bool with no MarshalAs goes across as a VARIANT_BOOL under the COM interop default,
		/// and the marshaller converts it to and from a managed bool.
		/// </summary>
		[DispId(151)]
		public extern virtual bool HasFluidFlow {[MethodImpl(MethodImplOptions.InternalCall)][DispId(151)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(151)][param: In] set;}

		/// <summary>
		/// FluidFlowBodyScopingDefineBy reuses DSGeometryDefineByType, the same enum as
		/// GeometryDefineBy. The value chosen here is separate from the main geometry one.
		/// </summary>
		[DispId(299)]
		public extern virtual DSObjectTypes.DSGeometryDefineByType FluidFlowBodyScopingDefineBy {[MethodImpl(MethodImplOptions.InternalCall)][DispId(299)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(299)][param: In] set;}

		[DispId(152)]
		public extern virtual int LineBodySelection {[MethodImpl(MethodImplOptions.InternalCall)][DispId(152)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(152)][param: In] set;}

		/// <summary>
		/// This selection is write-only and sent as IDispatch, like GeometrySelection. It is the
		/// only input for this scoping that this class accepts.
		/// </summary>
		[DispId(300)]
		public extern virtual object FluidFlowBodyScopingGeometrySelection {[MethodImpl(MethodImplOptions.InternalCall)][DispId(300)][param: In][param: MarshalAs(UnmanagedType.IDispatch)] set;}

		/// <summary>
		/// The radial, axial and tangential flags share the FixedOrFree enum. Each has its own
		/// DispId (23, 24 and 25), so each must be set separately.
		/// </summary>
		[DispId(23)]
		public extern virtual DSObjectTypes.FixedOrFree RadialFixedOrFree {[MethodImpl(MethodImplOptions.InternalCall)][DispId(23)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(23)][param: In] set;}

		[DispId(24)]
		public extern virtual DSObjectTypes.FixedOrFree AxialFixedOrFree {[MethodImpl(MethodImplOptions.InternalCall)][DispId(24)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(24)][param: In] set;}

		[DispId(25)]
		public extern virtual DSObjectTypes.FixedOrFree TangentialFixedOrFree {[MethodImpl(MethodImplOptions.InternalCall)][DispId(25)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(25)][param: In] set;}

		[DispId(26)]
		public extern virtual object Magnitude {[MethodImpl(MethodImplOptions.InternalCall)][DispId(26)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(26)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		[DispId(76)]
		public extern virtual int CoordinateSystemSelection {[MethodImpl(MethodImplOptions.InternalCall)][DispId(76)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(76)][param: In] set;}

		/// <summary>
		/// ComponentX, ComponentY and ComponentZ are separate VARIANT properties. Each assignment
		/// is its own call into COM, and this class does no grouping across the three.
		/// </summary>
		[DispId(27)]
		public extern virtual object ComponentX {[MethodImpl(MethodImplOptions.InternalCall)][DispId(27)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(27)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		[DispId(28)]
		public extern virtual object ComponentY {[MethodImpl(MethodImplOptions.InternalCall)][DispId(28)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(28)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		[DispId(29)]
		public extern virtual object ComponentZ {[MethodImpl(MethodImplOptions.InternalCall)][DispId(29)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(29)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		/// <summary>
		/// PhaseAngle is a plain double on DispId 60. PhaseAngleNew (DispId 185) is a VARIANT, so
		/// it is a separate member with its own value type.
		/// </summary>
		[DispId(60)]
		public extern virtual double PhaseAngle {[MethodImpl(MethodImplOptions.InternalCall)][DispId(60)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(60)][param: In] set;}

		/// <summary>
		/// This indexed read has no matching setter. The index is passed as is, and no range is
		/// checked on the managed side.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(30)]
		public extern virtual double get_ReactionComponent(int index);

		/// <summary>
		/// The reaction magnitudes and components are get-only doubles. The per-load-step forms at
		/// DispIds 99 to 101 take a uint step number as well.
		/// </summary>
		[DispId(31)]
		public extern virtual double ReactionMagnitude {[MethodImpl(MethodImplOptions.InternalCall)][DispId(31)]get;}

		[DispId(32)]
		public extern virtual double ReactionComponentX {[MethodImpl(MethodImplOptions.InternalCall)][DispId(32)]get;}

		[DispId(33)]
		public extern virtual double ReactionComponentY {[MethodImpl(MethodImplOptions.InternalCall)][DispId(33)]get;}

		[DispId(34)]
		public extern virtual double ReactionComponentZ {[MethodImpl(MethodImplOptions.InternalCall)][DispId(34)]get;}

		[DispId(65)]
		public extern virtual double ReactionMomentMagnitude {[MethodImpl(MethodImplOptions.InternalCall)][DispId(65)]get;}

		[DispId(66)]
		public extern virtual double ReactionMomentComponentX {[MethodImpl(MethodImplOptions.InternalCall)][DispId(66)]get;}

		[DispId(67)]
		public extern virtual double ReactionMomentComponentY {[MethodImpl(MethodImplOptions.InternalCall)][DispId(67)]get;}

		[DispId(68)]
		public extern virtual double ReactionMomentComponentZ {[MethodImpl(MethodImplOptions.InternalCall)][DispId(68)]get;}

		/// <summary>
		/// RotationMagnitude is a plain double, while the three rotation components after it are
		/// VARIANTs. Reading them needs different handling: a direct double for the magnitude and a
		/// conversion for each component.
		/// </summary>
		[DispId(91)]
		public extern virtual double RotationMagnitude {[MethodImpl(MethodImplOptions.InternalCall)][DispId(91)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(91)][param: In] set;}

		[DispId(92)]
		public extern virtual object RotationComponentX {[MethodImpl(MethodImplOptions.InternalCall)][DispId(92)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(92)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		[DispId(93)]
		public extern virtual object RotationComponentY {[MethodImpl(MethodImplOptions.InternalCall)][DispId(93)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(93)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		[DispId(94)]
		public extern virtual object RotationComponentZ {[MethodImpl(MethodImplOptions.InternalCall)][DispId(94)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(94)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		/// <summary>
		/// FunctionUnitSystem and the two function measure properties travel as VARIANTs. The type
		/// of the value that comes back is set by the COM side, not by this class.
		/// </summary>
		[DispId(122)]
		public extern virtual object FunctionUnitSystem {[MethodImpl(MethodImplOptions.InternalCall)][DispId(122)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(122)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		[DispId(133)]
		public extern virtual object FunctionAngleMeasure {[MethodImpl(MethodImplOptions.InternalCall)][DispId(133)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(133)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		[DispId(134)]
		public extern virtual object FunctionAngularVelocityMeasure {[MethodImpl(MethodImplOptions.InternalCall)][DispId(134)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(134)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		/// <summary>
		/// Direction and LocationSelection (DispId 64) are write-only IDispatch inputs. LocationX,
		/// LocationY and LocationZ can both be read and written as doubles.
		/// </summary>
		[DispId(38)]
		public extern virtual object Direction {[MethodImpl(MethodImplOptions.InternalCall)][DispId(38)][param: In][param: MarshalAs(UnmanagedType.IDispatch)] set;}

		[DispId(35)]
		public extern virtual double LocationX {[MethodImpl(MethodImplOptions.InternalCall)][DispId(35)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(35)][param: In] set;}

		[DispId(36)]
		public extern virtual double LocationY {[MethodImpl(MethodImplOptions.InternalCall)][DispId(36)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(36)][param: In] set;}

		[DispId(37)]
		public extern virtual double LocationZ {[MethodImpl(MethodImplOptions.InternalCall)][DispId(37)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(37)][param: In] set;}

		[DispId(64)]
		public extern virtual object LocationSelection {[MethodImpl(MethodImplOptions.InternalCall)][DispId(64)][param: In][param: MarshalAs(UnmanagedType.IDispatch)] set;}

		[DispId(142)]
		public extern virtual double MaterialImpedance {[MethodImpl(MethodImplOptions.InternalCall)][DispId(142)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(142)][param: In] set;}

		[DispId(143)]
		public extern virtual double ReferenceVelocity {[MethodImpl(MethodImplOptions.InternalCall)][DispId(143)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(143)][param: In] set;}

		[DispId(144)]
		public extern virtual double ReferencePressure {[MethodImpl(MethodImplOptions.InternalCall)][DispId(144)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(144)][param: In] set;}

		/// <summary>
		/// When the optional index is left out, 1 is passed. `get_UnitString()` therefore sends
		/// index 1, and `get_UnitString(2)` sends 2.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(39)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public extern virtual string get_UnitString([In] int index = 1);

		/// <summary>
		/// NodeCount is a VARIANT, not an int. If it arrives as VT_I4, `(int)NodeCount` works, but
		/// if it arrives as VT_R8 the same cast throws. Convert.ToInt32 handles both cases before
		/// the count is used as a loop bound for get_Node.
		/// </summary>
		[DispId(41)]
		public extern virtual object NodeCount {[MethodImpl(MethodImplOptions.InternalCall)][DispId(41)][return: MarshalAs(UnmanagedType.Struct)]get;}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(42)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public extern virtual object get_Node(int index);

		[DispId(43)]
		public extern virtual object ValuesCount {[MethodImpl(MethodImplOptions.InternalCall)][DispId(43)][return: MarshalAs(UnmanagedType.Struct)]get;}

		/// <summary>
		/// The part-based forms index in two levels. get_NodeCountForPart(partIndex) gives a
		/// VARIANT count, and get_NodeForPart(partIndex, index) reads one entry. Both return
		/// VARIANTs that need converting, as with NodeCount.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(44)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public extern virtual object get_NodeCountForPart(int partIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(45)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public extern virtual object get_NodeForPart(int partIndex, int index);

		[DispId(40)]
		public extern virtual object Prototypes {[MethodImpl(MethodImplOptions.InternalCall)][DispId(40)][return: MarshalAs(UnmanagedType.Struct)]get;}

		/// <summary>
		/// AddComment returns the new item as an IDispatch object, and Comments (DispId 46) returns
		/// the collection. AddFigure with Figures and AddImage with Images follow the same split
		/// between an add method and a collection property.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(52)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public extern virtual object AddComment();

		[DispId(46)]
		public extern virtual object Comments {[MethodImpl(MethodImplOptions.InternalCall)][DispId(46)][return: MarshalAs(UnmanagedType.IDispatch)]get;}

		[DispId(47)]
		public extern virtual object Figures {[MethodImpl(MethodImplOptions.InternalCall)][DispId(47)][return: MarshalAs(UnmanagedType.IDispatch)]get;}

		/// <summary>
		/// Parameters (DispId 6) and ParameterSet (DispId 8) are separate get-only IDispatch
		/// properties, each read through its own call.
		/// </summary>
		[DispId(6)]
		public extern virtual object Parameters {[MethodImpl(MethodImplOptions.InternalCall)][DispId(6)][return: MarshalAs(UnmanagedType.IDispatch)]get;}

		/// <summary>
		/// State gives the eObjectState enum, and StateString (DispId 54) gives a separate BSTR.
		/// The two are read in separate calls, so they can differ if the object changes between the
		/// reads.
		/// </summary>
		[DispId(7)]
		public extern virtual DSObjectTypes.eObjectState State {[MethodImpl(MethodImplOptions.InternalCall)][DispId(7)]get;}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(51)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public extern virtual object AddFigure();

		[DispId(48)]
		public extern virtual bool Suppressed {[MethodImpl(MethodImplOptions.InternalCall)][DispId(48)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(48)][param: In] set;}

		[DispId(49)]
		public extern virtual object Reaction {[MethodImpl(MethodImplOptions.InternalCall)][DispId(49)][return: MarshalAs(UnmanagedType.IDispatch)]get;}

		[DispId(50)]
		public extern virtual object AttachedNodes {[MethodImpl(MethodImplOptions.InternalCall)][DispId(50)][return: MarshalAs(UnmanagedType.IDispatch)]get;}

		[DispId(54)]
		public extern virtual string StateString {[MethodImpl(MethodImplOptions.InternalCall)][DispId(54)][return: MarshalAs(UnmanagedType.BStr)]get;}

		/// <summary>
		/// The element accessors follow the same two-level part and index scheme as the node
		/// accessors, with counts and entries returned as VARIANTs.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(55)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public extern virtual object get_ElementCountForPart(int partIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(56)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public extern virtual object get_ElementForPart(int partIndex, int index);

		/// <summary>
		/// get_UnitType and set_UnitType share DispId 57 and together form one indexed property.
		/// The getter's index defaults to 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(57)]
		public extern virtual int get_UnitType([In] int index = 1);

		/// <summary>
		/// The optional index comes before the required unitType, so the only way to leave it out
		/// is a named argument. `set_UnitType(unitType: 3)` sends index 1 and unit type 3.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(57)]
		public extern virtual void set_UnitType([In][Optional][DefaultParameterValue(1)]int index, [In] int unitType);

		[DispId(58)]
		public extern virtual bool HasValidGeoSelection {[MethodImpl(MethodImplOptions.InternalCall)][DispId(58)]get;}

		/// <summary>
		/// ScopedCount is an int, while get_ScopedPartItemCount and get_ScopedItemId return uint. A
		/// loop such as `for (uint i = 0; i &lt; get_ScopedPartItemCount(p); i++)` needs a cast to
		/// pass i as the int itemIndex.
		/// </summary>
		[DispId(61)]
		public extern virtual int ScopedCount {[MethodImpl(MethodImplOptions.InternalCall)][DispId(61)]get;}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(62)]
		public extern virtual uint get_ScopedItemId([In] int partIndex, [In] int itemIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(63)]
		public extern virtual uint get_ScopedPartItemCount([In] int partIndex);

		[DispId(69)]
		public extern virtual double RequiredFrictionCoeff {[MethodImpl(MethodImplOptions.InternalCall)][DispId(69)]get;}

		/// <summary>
		/// BoltLoadDefineBy, Preload and Preadjustment can be set. AdjustmentReaction,
		/// PreloadReaction and WorkingLoadReaction are get-only results read from the COM object.
		/// </summary>
		[DispId(75)]
		public extern virtual DSObjectTypes.DSBoltLoadDefineByType BoltLoadDefineBy {[MethodImpl(MethodImplOptions.InternalCall)][DispId(75)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(75)][param: In] set;}

		[DispId(70)]
		public extern virtual double Preload {[MethodImpl(MethodImplOptions.InternalCall)][DispId(70)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(70)][param: In] set;}

		[DispId(71)]
		public extern virtual double Preadjustment {[MethodImpl(MethodImplOptions.InternalCall)][DispId(71)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(71)][param: In] set;}

		[DispId(72)]
		public extern virtual double AdjustmentReaction {[MethodImpl(MethodImplOptions.InternalCall)][DispId(72)]get;}

		[DispId(73)]
		public extern virtual double PreloadReaction {[MethodImpl(MethodImplOptions.InternalCall)][DispId(73)]get;}

		[DispId(74)]
		public extern virtual double WorkingLoadReaction {[MethodImpl(MethodImplOptions.InternalCall)][DispId(74)]get;}

		/// <summary>
		/// NumSequenceEntries is a uint, but the sequence accessors below take an int index. A loop
		/// bounded by this count has to convert between the two types.
		/// </summary>
		[DispId(79)]
		public extern virtual uint NumSequenceEntries {[MethodImpl(MethodImplOptions.InternalCall)][DispId(79)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(79)][param: In] set;}

		/// <summary>
		/// The get_ and set_ pair on DispId 81 forms one indexed property. Each call carries the
		/// index, and this class does not check it against NumSequenceEntries.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(81)]
		public extern virtual DSObjectTypes.DSBoltLoadDefineByType get_SequenceBoltLoadDefineBy([In] int index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(81)]
		public extern virtual void set_SequenceBoltLoadDefineBy([In] int index, [In] DSObjectTypes.DSBoltLoadDefineByType newVal);

		/// <summary>
		/// Each sequence component is an indexed VARIANT property split into get_ and set_ methods
		/// on one DispId (82, 83 and 84). A value assigned at one index is sent as a VARIANT, like
		/// ComponentX.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(82)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public extern virtual object get_SequenceComponentX([In] int index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(82)]
		public extern virtual void set_SequenceComponentX([In] int index, [In][MarshalAs(UnmanagedType.Struct)] object newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(83)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public extern virtual object get_SequenceComponentY([In] int index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(83)]
		public extern virtual void set_SequenceComponentY([In] int index, [In][MarshalAs(UnmanagedType.Struct)] object newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(84)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public extern virtual object get_SequenceComponentZ([In] int index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(84)]
		public extern virtual void set_SequenceComponentZ([In] int index, [In][MarshalAs(UnmanagedType.Struct)] object newVal);

		/// <summary>
		/// The sequence rotation components follow the same pattern on DispIds 95 to 97, with
		/// VARIANT values and an int index.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(95)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public extern virtual object get_SequenceRotationComponentX([In] int index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(95)]
		public extern virtual void set_SequenceRotationComponentX([In] int index, [In][MarshalAs(UnmanagedType.Struct)] object newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(96)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public extern virtual object get_SequenceRotationComponentY([In] int index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(96)]
		public extern virtual void set_SequenceRotationComponentY([In] int index, [In][MarshalAs(UnmanagedType.Struct)] object newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(97)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public extern virtual object get_SequenceRotationComponentZ([In] int index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(97)]
		public extern virtual void set_SequenceRotationComponentZ([In] int index, [In][MarshalAs(UnmanagedType.Struct)] object newVal);

		/// <summary>
		/// Both spring ends are write-only IDispatch inputs with no getter, so reading either one
		/// is a compile error.
		/// </summary>
		[DispId(85)]
		public extern virtual object SpringFirstEnd {[MethodImpl(MethodImplOptions.InternalCall)][DispId(85)][param: In][param: MarshalAs(UnmanagedType.IDispatch)] set;}

		[DispId(86)]
		public extern virtual object SpringSecondEnd {[MethodImpl(MethodImplOptions.InternalCall)][DispId(86)][param: In][param: MarshalAs(UnmanagedType.IDispatch)] set;}

		/// <summary>
		/// HasReactions is a get-only bool, and ReactionUnitType is a get-only int that this class
		/// does not tie to any enum.
		/// </summary>
		[DispId(89)]
		public extern virtual bool HasReactions {[MethodImpl(MethodImplOptions.InternalCall)][DispId(89)]get;}

		[DispId(90)]
		public extern virtual int ReactionUnitType {[MethodImpl(MethodImplOptions.InternalCall)][DispId(90)]get;}

		[DispId(98)]
		public extern virtual DSObjectTypes.DSLoadBehavior Behavior {[MethodImpl(MethodImplOptions.InternalCall)][DispId(98)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(98)][param: In] set;}

		/// <summary>
		/// The load step is a uint, while the component index is an int, so the two arguments need
		/// different casts when they come from shared variables.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(99)]
		public extern virtual double get_ReactionComponentByLoadStep([In] int index, [In] uint ulLoadStep);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(100)]
		public extern virtual double get_ReactionMagnitudeByLoadStep([In] uint ulLoadStep);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(101)]
		public extern virtual double get_ReactionMomentMagnitudeByLoadStep([In] uint ulLoadStep);

		/// <summary>
		/// This method takes no arguments and returns nothing. Its only result visible here is an
		/// exception when the COM call fails.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(102)]
		public extern virtual void RemoveConvectionIfNotStillInUseInTree();

		[DispId(104)]
		public extern virtual int BoltLoadCoordinateSystemSelection {[MethodImpl(MethodImplOptions.InternalCall)][DispId(104)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(104)][param: In] set;}

		/// <summary>
		/// NonCyclicLoadingType has only a getter here. Put_NonCyclicLoadingType is the only member
		/// of this class that writes it.
		/// </summary>
		[DispId(316)]
		public extern virtual DSObjectTypes.DSNonCyclicLoadingType NonCyclicLoadingType {[MethodImpl(MethodImplOptions.InternalCall)][DispId(316)]get;}

		/// <summary>
		/// IsTabularLoad is a method, not a property, so it is called with parentheses, and each
		/// call goes into COM.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(319)]
		public extern virtual bool IsTabularLoad();

		/// <summary>
		/// IsPropertyVisible, GetDisplayString, get_UnitTypeByDispid, get_UnitStringByDispid and
		/// get_ParamNameByDispid each take an int named dispid. That is the same kind of number as
		/// the DispId values on this class, for example 26 on Magnitude.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(321)]
		public extern virtual bool IsPropertyVisible([In] int dispid);

		[DispId(8)]
		public extern virtual object ParameterSet {[MethodImpl(MethodImplOptions.InternalCall)][DispId(8)][return: MarshalAs(UnmanagedType.IDispatch)]get;}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(108)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public extern virtual string StringIDForType();

		[DispId(111)]
		public extern virtual double FoundationStiffness {[MethodImpl(MethodImplOptions.InternalCall)][DispId(111)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(111)][param: In] set;}

		[DispId(113)]
		public extern virtual object Images {[MethodImpl(MethodImplOptions.InternalCall)][DispId(113)][return: MarshalAs(UnmanagedType.IDispatch)]get;}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(112)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public extern virtual object AddImage();

		[DispId(114)]
		public extern virtual DSObjectTypes.DSShellFaceEnum ShellFaceEnum {[MethodImpl(MethodImplOptions.InternalCall)][DispId(114)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(114)][param: In] set;}

		/// <summary>
		/// GeometryType and AnsBCType are ints, while ScopedType is a uint. All three are get-only.
		/// </summary>
		[DispId(118)]
		public extern virtual int GeometryType {[MethodImpl(MethodImplOptions.InternalCall)][DispId(118)]get;}

		[DispId(119)]
		public extern virtual uint ScopedType {[MethodImpl(MethodImplOptions.InternalCall)][DispId(119)]get;}

		[DispId(120)]
		public extern virtual int AnsBCType {[MethodImpl(MethodImplOptions.InternalCall)][DispId(120)]get;}

		/// <summary>
		/// get_LoadVariation returns an IDispatch object chosen by the int ComponentPosition. No
		/// range for that argument is checked here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(121)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public extern virtual object get_LoadVariation([In] int ComponentPosition);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(128)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public extern virtual string GetDisplayString([In] int dispid);

		/// <summary>
		/// get_ActiveAtLoadStep and set_ActiveAtLoadStep share DispId 127 and form one indexed bool
		/// property keyed by a uint step number.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(127)]
		public extern virtual bool get_ActiveAtLoadStep([In] uint stepNumber);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(127)]
		public extern virtual void set_ActiveAtLoadStep([In] uint stepNumber, [In] bool bActive);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(123)]
		public extern virtual int get_UnitTypeByDispid([In] int dispid);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(124)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public extern virtual string get_UnitStringByDispid([In] int dispid);

		[DispId(125)]
		public extern virtual double FluidDensity {[MethodImpl(MethodImplOptions.InternalCall)][DispId(125)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(125)][param: In] set;}

		/// <summary>
		/// get_DataViewType and get_LoadVariationDataType take the same int iAnsBCLVType argument
		/// as the component-activity pair, and both return plain ints.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(129)]
		public extern virtual int get_DataViewType([In] int iAnsBCLVType);

		/// <summary>
		/// The setter takes three arguments, iAnsBCLVType, stepNumber and bActive, and shares
		/// DispId 130 with the two-argument getter.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(130)]
		public extern virtual bool get_ComponentActiveAtLoadStep([In] int iAnsBCLVType, [In] uint stepNumber);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(130)]
		public extern virtual void set_ComponentActiveAtLoadStep([In] int iAnsBCLVType, [In] uint stepNumber, [In] bool bActive);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(131)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public extern virtual string get_ParamNameByDispid([In] int dispid);

		[DispId(132)]
		public extern virtual int BodyAssignedTo {[MethodImpl(MethodImplOptions.InternalCall)][DispId(132)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(132)][param: In] set;}

		[DispId(135)]
		public extern virtual int TabularDataIndependentVariable {[MethodImpl(MethodImplOptions.InternalCall)][DispId(135)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(135)][param: In] set;}

		[DispId(136)]
		public extern virtual int GraphControlsXAxis {[MethodImpl(MethodImplOptions.InternalCall)][DispId(136)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(136)][param: In] set;}

		[DispId(141)]
		public extern virtual double PinballSize {[MethodImpl(MethodImplOptions.InternalCall)][DispId(141)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(141)][param: In] set;}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(148)]
		public extern virtual int get_LoadVariationDataType([In] int iAnsBCLVType);

		/// <summary>
		/// FunctionRangeMin, FunctionRangeMax and FunctionNumberOfSegments are written separately.
		/// This class adds no check that the minimum is below the maximum or that the segment count
		/// is positive.
		/// </summary>
		[DispId(145)]
		public extern virtual double FunctionRangeMin {[MethodImpl(MethodImplOptions.InternalCall)][DispId(145)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(145)][param: In] set;}

		[DispId(146)]
		public extern virtual double FunctionRangeMax {[MethodImpl(MethodImplOptions.InternalCall)][DispId(146)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(146)][param: In] set;}

		[DispId(147)]
		public extern virtual int FunctionNumberOfSegments {[MethodImpl(MethodImplOptions.InternalCall)][DispId(147)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(147)][param: In] set;}

		[DispId(149)]
		public extern virtual bool UseInternalNodes {[MethodImpl(MethodImplOptions.InternalCall)][DispId(149)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(149)][param: In] set;}

		/// <summary>
		/// DispVectorDisplay has no DispId attribute, unlike the members around it, so it declares
		/// no explicit dispatch identifier here. It is get-only.
		/// </summary>
		public extern virtual bool DispVectorDisplay {[MethodImpl(MethodImplOptions.InternalCall)]get;}

		[DispId(153)]
		public extern virtual double DetonationTime {[MethodImpl(MethodImplOptions.InternalCall)][DispId(153)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(153)][param: In] set;}

		[DispId(154)]
		public extern virtual DSObjectTypes.DSInstantBurnEnum InstantBurnEnum {[MethodImpl(MethodImplOptions.InternalCall)][DispId(154)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(154)][param: In] set;}

		[DispId(155)]
		public extern virtual DSObjectTypes.DSPipeLoadingType PipeLoadingType {[MethodImpl(MethodImplOptions.InternalCall)][DispId(155)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(155)][param: In] set;}

		[DispId(156)]
		public extern virtual int FEFlagValue {[MethodImpl(MethodImplOptions.InternalCall)][DispId(156)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(156)][param: In] set;}

		/// <summary>
		/// get_Tag and set_Tag share DispId 10006 as one indexed string property keyed by a uint
		/// index. The tag members use the 10002 to 10006 range instead of the low numbers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10006)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public extern virtual string get_Tag([In] uint index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10006)]
		public extern virtual void set_Tag([In] uint index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

		/// <summary>
		/// AddTag and RemoveTag take the tag text as a BSTR. get_IsTagInUse checks a tag by text,
		/// and TagCount gives a uint count for index-based loops with get_Tag.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10003)]
		public extern virtual void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10004)]
		public extern virtual void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10005)]
		public extern virtual bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);

		[DispId(10002)]
		public extern virtual uint TagCount {[MethodImpl(MethodImplOptions.InternalCall)][DispId(10002)]get;}

		[DispId(158)]
		public extern virtual int FSIExportType {[MethodImpl(MethodImplOptions.InternalCall)][DispId(158)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(158)][param: In] set;}

		/// <summary>
		/// PromoteRemotePoint and UncheckRemotePointRelatedParameters take no arguments and return
		/// nothing. Any failure shows up only as an exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(159)]
		public extern virtual void PromoteRemotePoint();

		[DispId(160)]
		public extern virtual DSObjectTypes.DiagOrCons ConvectionMatrix {[MethodImpl(MethodImplOptions.InternalCall)][DispId(160)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(160)][param: In] set;}

		[DispId(161)]
		public extern virtual int RadiationEnclosureType {[MethodImpl(MethodImplOptions.InternalCall)][DispId(161)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(161)][param: In] set;}

		[DispId(162)]
		public extern virtual DSObjectTypes.DSFSIDataToTransferType FSIDataToTransfer {[MethodImpl(MethodImplOptions.InternalCall)][DispId(162)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(162)][param: In] set;}

		[DispId(166)]
		public extern virtual bool FollowerLoad {[MethodImpl(MethodImplOptions.InternalCall)][DispId(166)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(166)][param: In] set;}

		/// <summary>
		/// CalculatedFromUnbalancedMass and the two unbalanced magnitudes can be set. The axis
		/// location and component values that follow are get-only.
		/// </summary>
		[DispId(167)]
		public extern virtual bool CalculatedFromUnbalancedMass {[MethodImpl(MethodImplOptions.InternalCall)][DispId(167)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(167)][param: In] set;}

		[DispId(168)]
		public extern virtual double SynchronousRatio {[MethodImpl(MethodImplOptions.InternalCall)][DispId(168)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(168)][param: In] set;}

		[DispId(169)]
		public extern virtual double UnbalancedMassMagnitude {[MethodImpl(MethodImplOptions.InternalCall)][DispId(169)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(169)][param: In] set;}

		[DispId(170)]
		public extern virtual double UnbalancedForceMagnitude {[MethodImpl(MethodImplOptions.InternalCall)][DispId(170)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(170)][param: In] set;}

		/// <summary>
		/// The axis location and component doubles are get-only. set_RotatingForceAxis is the only
		/// member here that takes a location and direction pair as input.
		/// </summary>
		[DispId(171)]
		public extern virtual double UnbalancedForceAxisLocationX {[MethodImpl(MethodImplOptions.InternalCall)][DispId(171)]get;}

		[DispId(172)]
		public extern virtual double UnbalancedForceAxisLocationY {[MethodImpl(MethodImplOptions.InternalCall)][DispId(172)]get;}

		[DispId(173)]
		public extern virtual double UnbalancedForceAxisLocationZ {[MethodImpl(MethodImplOptions.InternalCall)][DispId(173)]get;}

		[DispId(174)]
		public extern virtual double UnbalancedForceAxisComponentX {[MethodImpl(MethodImplOptions.InternalCall)][DispId(174)]get;}

		[DispId(175)]
		public extern virtual double UnbalancedForceAxisComponentY {[MethodImpl(MethodImplOptions.InternalCall)][DispId(175)]get;}

		[DispId(176)]
		public extern virtual double UnbalancedForceAxisComponentZ {[MethodImpl(MethodImplOptions.InternalCall)][DispId(176)]get;}

		[DispId(177)]
		public extern virtual double UnbalancedForceRotatingRadius {[MethodImpl(MethodImplOptions.InternalCall)][DispId(177)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(177)][param: In] set;}

		/// <summary>
		/// The hit-point coordinates and UnbalancedForceHitPointNodeId are get-only.
		/// IsManualHitPointSelection and the hit-point remote point selection can be set.
		/// </summary>
		[DispId(178)]
		public extern virtual double UnbalancedForceHitPointLocationX {[MethodImpl(MethodImplOptions.InternalCall)][DispId(178)]get;}

		[DispId(179)]
		public extern virtual double UnbalancedForceHitPointLocationY {[MethodImpl(MethodImplOptions.InternalCall)][DispId(179)]get;}

		[DispId(180)]
		public extern virtual double UnbalancedForceHitPointLocationZ {[MethodImpl(MethodImplOptions.InternalCall)][DispId(180)]get;}

		/// <summary>
		/// BodyScopingDefineBy, BodyScopingComponentSelection and the write-only
		/// BodyScopingGeometrySelection follow the same trio used for the main scoping and the
		/// inside-surface scoping.
		/// </summary>
		[DispId(181)]
		public extern virtual DSObjectTypes.DSGeometryDefineByType BodyScopingDefineBy {[MethodImpl(MethodImplOptions.InternalCall)][DispId(181)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(181)][param: In] set;}

		[DispId(182)]
		public extern virtual int BodyScopingComponentSelection {[MethodImpl(MethodImplOptions.InternalCall)][DispId(182)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(182)][param: In] set;}

		[DispId(183)]
		public extern virtual object BodyScopingGeometrySelection {[MethodImpl(MethodImplOptions.InternalCall)][DispId(183)][param: In][param: MarshalAs(UnmanagedType.IDispatch)] set;}

		[DispId(184)]
		public extern virtual int UnbalancedForceHitPointNodeId {[MethodImpl(MethodImplOptions.InternalCall)][DispId(184)]get;}

		/// <summary>
		/// The four phase angle properties are VARIANTs, unlike the double PhaseAngle. They carry
		/// the same risk of unboxing casts failing as Magnitude.
		/// </summary>
		[DispId(185)]
		public extern virtual object PhaseAngleNew {[MethodImpl(MethodImplOptions.InternalCall)][DispId(185)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(185)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		[DispId(186)]
		public extern virtual object PhaseAngleX {[MethodImpl(MethodImplOptions.InternalCall)][DispId(186)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(186)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		[DispId(187)]
		public extern virtual object PhaseAngleY {[MethodImpl(MethodImplOptions.InternalCall)][DispId(187)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(187)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		[DispId(188)]
		public extern virtual object PhaseAngleZ {[MethodImpl(MethodImplOptions.InternalCall)][DispId(188)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(188)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		/// <summary>
		/// The Imag magnitude and components are separate VARIANT properties from their real
		/// counterparts, so setting one does not touch the other.
		/// </summary>
		[DispId(189)]
		public extern virtual object MagnitudeImag {[MethodImpl(MethodImplOptions.InternalCall)][DispId(189)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(189)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		[DispId(190)]
		public extern virtual object ComponentXImag {[MethodImpl(MethodImplOptions.InternalCall)][DispId(190)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(190)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		[DispId(191)]
		public extern virtual object ComponentYImag {[MethodImpl(MethodImplOptions.InternalCall)][DispId(191)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(191)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		[DispId(192)]
		public extern virtual object ComponentZImag {[MethodImpl(MethodImplOptions.InternalCall)][DispId(192)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(192)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		/// <summary>
		/// The requested frequency is passed as a double, and the result comes back marshalled as
		/// the IAnsDoubleColl COM interface rather than as IDispatch.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(193)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public extern virtual AnsCoreObjects.IAnsDoubleColl get_AmplitudePhaseAtFreq([In] double dRequestedFreq);

		[DispId(194)]
		public extern virtual bool IsManualHitPointSelection {[MethodImpl(MethodImplOptions.InternalCall)][DispId(194)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(194)][param: In] set;}

		[DispId(195)]
		public extern virtual uint UnbalancedForceHitPointRemotePointSelection {[MethodImpl(MethodImplOptions.InternalCall)][DispId(195)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(195)][param: In] set;}

		/// <summary>
		/// IsBaseExcitation and IsAbsoluteResult are bools that can be set,
		/// BoundaryConditionSelection is an int, and BaseExcitationDirection uses
		/// NormalOrientationType.
		/// </summary>
		[DispId(196)]
		public extern virtual bool IsBaseExcitation {[MethodImpl(MethodImplOptions.InternalCall)][DispId(196)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(196)][param: In] set;}

		[DispId(197)]
		public extern virtual bool IsAbsoluteResult {[MethodImpl(MethodImplOptions.InternalCall)][DispId(197)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(197)][param: In] set;}

		[DispId(198)]
		public extern virtual int BoundaryConditionSelection {[MethodImpl(MethodImplOptions.InternalCall)][DispId(198)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(198)][param: In] set;}

		[DispId(199)]
		public extern virtual DSObjectTypes.NormalOrientationType BaseExcitationDirection {[MethodImpl(MethodImplOptions.InternalCall)][DispId(199)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(199)][param: In] set;}

		[DispId(200)]
		public extern virtual string BeamMaterialName {[MethodImpl(MethodImplOptions.InternalCall)][DispId(200)][return: MarshalAs(UnmanagedType.BStr)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(200)][param: In][param: MarshalAs(UnmanagedType.BStr)] set;}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(202)]
		public extern virtual void UncheckRemotePointRelatedParameters();

		[DispId(201)]
		public extern virtual double BeamRadius {[MethodImpl(MethodImplOptions.InternalCall)][DispId(201)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(201)][param: In] set;}

		/// <summary>
		/// AppliedBy uses LoadAppliedByType. IsGeneratedLoadReadOnly has a setter despite its name,
		/// so callers can write it.
		/// </summary>
		[DispId(203)]
		public extern virtual DSObjectTypes.LoadAppliedByType AppliedBy {[MethodImpl(MethodImplOptions.InternalCall)][DispId(203)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(203)][param: In] set;}

		[DispId(204)]
		public extern virtual bool IsGeneratedLoadReadOnly {[MethodImpl(MethodImplOptions.InternalCall)][DispId(204)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(204)][param: In] set;}

		/// <summary>
		/// SetPropertyByStep names the property by a BSTR string and sends the value as a VARIANT.
		/// A misspelled name compiles, and any error from it comes only from COM at run time.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(205)]
		public extern virtual void SetPropertyByStep([In] int step, [In][MarshalAs(UnmanagedType.BStr)] string propertyName, [In][MarshalAs(UnmanagedType.Struct)] object newVal);

		/// <summary>
		/// Resistance, Reactance and AbsorptionCoefficient are read/write VARIANTs.
		/// IsAcousticTemperature is a bool, and Frequency is a double.
		/// </summary>
		[DispId(206)]
		public extern virtual object Resistance {[MethodImpl(MethodImplOptions.InternalCall)][DispId(206)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(206)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		[DispId(207)]
		public extern virtual object Reactance {[MethodImpl(MethodImplOptions.InternalCall)][DispId(207)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(207)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		[DispId(208)]
		public extern virtual object AbsorptionCoefficient {[MethodImpl(MethodImplOptions.InternalCall)][DispId(208)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(208)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		[DispId(209)]
		public extern virtual bool IsAcousticTemperature {[MethodImpl(MethodImplOptions.InternalCall)][DispId(209)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(209)][param: In] set;}

		[DispId(210)]
		public extern virtual double Frequency {[MethodImpl(MethodImplOptions.InternalCall)][DispId(210)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(210)][param: In] set;}

		/// <summary>
		/// IsAcousticLoad, IsAcousticBC, IsAcousticExcitation and IsAcoustic are four separate
		/// methods with their own DispIds (211, 212, 263 and 264). One does not stand in for
		/// another.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(211)]
		public extern virtual bool IsAcousticLoad();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(212)]
		public extern virtual bool IsAcousticBC();

		[DispId(213)]
		public extern virtual int AcousticPortNumber {[MethodImpl(MethodImplOptions.InternalCall)][DispId(213)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(213)][param: In] set;}

		/// <summary>
		/// The inside-surface bodies use the define-by, write-only geometry selection and component
		/// selection trio seen for body scoping.
		/// </summary>
		[DispId(214)]
		public extern virtual DSObjectTypes.DSGeometryDefineByType InsideSurfaceBodiesDefineBy {[MethodImpl(MethodImplOptions.InternalCall)][DispId(214)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(214)][param: In] set;}

		[DispId(215)]
		public extern virtual object InsideSurfaceBodiesGeometrySelection {[MethodImpl(MethodImplOptions.InternalCall)][DispId(215)][param: In][param: MarshalAs(UnmanagedType.IDispatch)] set;}

		[DispId(216)]
		public extern virtual int InsideSurfaceBodiesComponentSelection {[MethodImpl(MethodImplOptions.InternalCall)][DispId(216)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(216)][param: In] set;}

		/// <summary>
		/// PortPosition carries DispId 218 but comes before PortBehavior on 217. Identity comes
		/// from the attribute, not from where the member sits in the class.
		/// </summary>
		[DispId(218)]
		public extern virtual DSObjectTypes.DSAcousticPortPosition PortPosition {[MethodImpl(MethodImplOptions.InternalCall)][DispId(218)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(218)][param: In] set;}

		[DispId(217)]
		public extern virtual DSObjectTypes.DSAcousticPortBehavior PortBehavior {[MethodImpl(MethodImplOptions.InternalCall)][DispId(217)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(217)][param: In] set;}

		/// <summary>
		/// The admittance model type is an enum, while the two port selections on DispIds 219 and
		/// 226 are uints.
		/// </summary>
		[DispId(268)]
		public extern virtual DSObjectTypes.DSTransferAdmittanceModelType TransferAdmittanceModelType {[MethodImpl(MethodImplOptions.InternalCall)][DispId(268)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(268)][param: In] set;}

		[DispId(219)]
		public extern virtual uint TransferAdmittancePort1Selection {[MethodImpl(MethodImplOptions.InternalCall)][DispId(219)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(219)][param: In] set;}

		/// <summary>
		/// Each admittance term has a Real and an Imag VARIANT property on adjacent DispIds, for
		/// example 220 and 221 for Y11. Both halves are set separately.
		/// </summary>
		[DispId(220)]
		public extern virtual object TransferAdmittanceY11Real {[MethodImpl(MethodImplOptions.InternalCall)][DispId(220)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(220)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		[DispId(221)]
		public extern virtual object TransferAdmittanceY11Imag {[MethodImpl(MethodImplOptions.InternalCall)][DispId(221)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(221)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		[DispId(222)]
		public extern virtual object TransferAdmittanceY12Real {[MethodImpl(MethodImplOptions.InternalCall)][DispId(222)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(222)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		[DispId(223)]
		public extern virtual object TransferAdmittanceY12Imag {[MethodImpl(MethodImplOptions.InternalCall)][DispId(223)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(223)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		[DispId(224)]
		public extern virtual object TransferAdmittanceAlpha1Real {[MethodImpl(MethodImplOptions.InternalCall)][DispId(224)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(224)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		[DispId(225)]
		public extern virtual object TransferAdmittanceAlpha1Imag {[MethodImpl(MethodImplOptions.InternalCall)][DispId(225)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(225)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		[DispId(226)]
		public extern virtual uint TransferAdmittancePort2Selection {[MethodImpl(MethodImplOptions.InternalCall)][DispId(226)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(226)][param: In] set;}

		[DispId(227)]
		public extern virtual object TransferAdmittanceY21Real {[MethodImpl(MethodImplOptions.InternalCall)][DispId(227)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(227)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		[DispId(228)]
		public extern virtual object TransferAdmittanceY21Imag {[MethodImpl(MethodImplOptions.InternalCall)][DispId(228)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(228)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		[DispId(229)]
		public extern virtual object TransferAdmittanceY22Real {[MethodImpl(MethodImplOptions.InternalCall)][DispId(229)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(229)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		[DispId(230)]
		public extern virtual object TransferAdmittanceY22Imag {[MethodImpl(MethodImplOptions.InternalCall)][DispId(230)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(230)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		[DispId(231)]
		public extern virtual object TransferAdmittanceAlpha2Real {[MethodImpl(MethodImplOptions.InternalCall)][DispId(231)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(231)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		[DispId(232)]
		public extern virtual object TransferAdmittanceAlpha2Imag {[MethodImpl(MethodImplOptions.InternalCall)][DispId(232)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(232)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		/// <summary>
		/// The hole radius, grid period, thickness, density, viscosity and radius ratio are
		/// VARIANTs on DispIds 269 to 274.
		/// </summary>
		[DispId(269)]
		public extern virtual object TransferAdmittanceHoleRadius {[MethodImpl(MethodImplOptions.InternalCall)][DispId(269)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(269)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		[DispId(270)]
		public extern virtual object TransferAdmittanceGridPeriod {[MethodImpl(MethodImplOptions.InternalCall)][DispId(270)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(270)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		[DispId(271)]
		public extern virtual object TransferAdmittanceStructureThickness {[MethodImpl(MethodImplOptions.InternalCall)][DispId(271)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(271)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		[DispId(272)]
		public extern virtual object TransferAdmittanceMassDensity {[MethodImpl(MethodImplOptions.InternalCall)][DispId(272)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(272)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		[DispId(273)]
		public extern virtual object TransferAdmittanceDynamicViscosity {[MethodImpl(MethodImplOptions.InternalCall)][DispId(273)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(273)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		[DispId(274)]
		public extern virtual object TransferAdmittanceRatioOfInnerAndOuterRadius {[MethodImpl(MethodImplOptions.InternalCall)][DispId(274)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(274)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		/// <summary>
		/// The low reduced frequency model type is an enum, and its layer thickness, rectangle and
		/// circle sizes are VARIANTs on DispIds 277 to 280.
		/// </summary>
		[DispId(276)]
		public extern virtual DSObjectTypes.DSLowReducedFrequencyModelType LowReducedFrequencyModelType {[MethodImpl(MethodImplOptions.InternalCall)][DispId(276)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(276)][param: In] set;}

		[DispId(277)]
		public extern virtual object LowReducedFrequencyThicknessOfLayer {[MethodImpl(MethodImplOptions.InternalCall)][DispId(277)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(277)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		[DispId(278)]
		public extern virtual object LowReducedFrequencyWidthOfRectangle {[MethodImpl(MethodImplOptions.InternalCall)][DispId(278)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(278)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		[DispId(279)]
		public extern virtual object LowReducedFrequencyHeightOfRectangle {[MethodImpl(MethodImplOptions.InternalCall)][DispId(279)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(279)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		[DispId(280)]
		public extern virtual object LowReducedFrequencyRadiusOfCircle {[MethodImpl(MethodImplOptions.InternalCall)][DispId(280)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(280)][param: In][param: MarshalAs(UnmanagedType.Struct)] set;}

		/// <summary>
		/// The reference sphere radius is a double, and RadiusOfReferenceSphereDefineBy (DispId
		/// 259) holds a DSAutoOrMan choice as a separate member.
		/// </summary>
		[DispId(233)]
		public extern virtual double RadiusOfReferenceSphere {[MethodImpl(MethodImplOptions.InternalCall)][DispId(233)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(233)][param: In] set;}

		[DispId(234)]
		public extern virtual double ReferencePowerSpectralDensity {[MethodImpl(MethodImplOptions.InternalCall)][DispId(234)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(234)][param: In] set;}

		[DispId(235)]
		public extern virtual double MaximumIncidentAngle {[MethodImpl(MethodImplOptions.InternalCall)][DispId(235)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(235)][param: In] set;}

		/// <summary>
		/// NoOfDivisionsOnReferenceSphere, NoOfRandomSamplings, FrequencyOfNormConvergenceCheck and
		/// WaveNumber are signed ints. This class does not reject negative values.
		/// </summary>
		[DispId(236)]
		public extern virtual int NoOfDivisionsOnReferenceSphere {[MethodImpl(MethodImplOptions.InternalCall)][DispId(236)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(236)][param: In] set;}

		[DispId(237)]
		public extern virtual DSObjectTypes.DSRandomSamplingOption RandomSamplingType {[MethodImpl(MethodImplOptions.InternalCall)][DispId(237)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(237)][param: In] set;}

		[DispId(238)]
		public extern virtual int NoOfRandomSamplings {[MethodImpl(MethodImplOptions.InternalCall)][DispId(238)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(238)][param: In] set;}

		[DispId(239)]
		public extern virtual double NormConvergenceTolerance {[MethodImpl(MethodImplOptions.InternalCall)][DispId(239)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(239)][param: In] set;}

		[DispId(240)]
		public extern virtual int FrequencyOfNormConvergenceCheck {[MethodImpl(MethodImplOptions.InternalCall)][DispId(240)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(240)][param: In] set;}

		[DispId(241)]
		public extern virtual int WaveNumber {[MethodImpl(MethodImplOptions.InternalCall)][DispId(241)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(241)][param: In] set;}

		/// <summary>
		/// WaveSourceType, WaveExcitationType and IncidentWaveLocation each use their own acoustic
		/// enum from DSObjectTypes.
		/// </summary>
		[DispId(242)]
		public extern virtual DSObjectTypes.DSAcousticWaveType WaveSourceType {[MethodImpl(MethodImplOptions.InternalCall)][DispId(242)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(242)][param: In] set;}

		[DispId(243)]
		public extern virtual DSObjectTypes.DSAcousticWaveExcitationType WaveExcitationType {[MethodImpl(MethodImplOptions.InternalCall)][DispId(243)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(243)][param: In] set;}

		[DispId(244)]
		public extern virtual DSObjectTypes.DSAcousticIncidentWaveLocation IncidentWaveLocation {[MethodImpl(MethodImplOptions.InternalCall)][DispId(244)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(244)][param: In] set;}

		[DispId(245)]
		public extern virtual double AnglePhi {[MethodImpl(MethodImplOptions.InternalCall)][DispId(245)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(245)][param: In] set;}

		[DispId(246)]
		public extern virtual double AngleTheta {[MethodImpl(MethodImplOptions.InternalCall)][DispId(246)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(246)][param: In] set;}

		[DispId(247)]
		public extern virtual double RadiusOfPulsatingSphere {[MethodImpl(MethodImplOptions.InternalCall)][DispId(247)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(247)][param: In] set;}

		/// <summary>
		/// The three dipole vector components are separate doubles. This class does not scale them
		/// to unit length.
		/// </summary>
		[DispId(248)]
		public extern virtual double DipoleLength {[MethodImpl(MethodImplOptions.InternalCall)][DispId(248)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(248)][param: In] set;}

		[DispId(249)]
		public extern virtual double XComponentOfUnitDipoleVector {[MethodImpl(MethodImplOptions.InternalCall)][DispId(249)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(249)][param: In] set;}

		[DispId(250)]
		public extern virtual double YComponentOfUnitDipoleVector {[MethodImpl(MethodImplOptions.InternalCall)][DispId(250)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(250)][param: In] set;}

		[DispId(251)]
		public extern virtual double ZComponentOfUnitDipoleVector {[MethodImpl(MethodImplOptions.InternalCall)][DispId(251)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(251)][param: In] set;}

		/// <summary>
		/// Width, Height, Radius, InnerRadius and OuterRadius are independent doubles. No check
		/// links InnerRadius to OuterRadius.
		/// </summary>
		[DispId(252)]
		public extern virtual double Width {[MethodImpl(MethodImplOptions.InternalCall)][DispId(252)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(252)][param: In] set;}

		[DispId(253)]
		public extern virtual double Height {[MethodImpl(MethodImplOptions.InternalCall)][DispId(253)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(253)][param: In] set;}

		[DispId(254)]
		public extern virtual double Radius {[MethodImpl(MethodImplOptions.InternalCall)][DispId(254)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(254)][param: In] set;}

		[DispId(255)]
		public extern virtual double InnerRadius {[MethodImpl(MethodImplOptions.InternalCall)][DispId(255)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(255)][param: In] set;}

		[DispId(256)]
		public extern virtual double OuterRadius {[MethodImpl(MethodImplOptions.InternalCall)][DispId(256)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(256)][param: In] set;}

		[DispId(257)]
		public extern virtual int ModeIndex1 {[MethodImpl(MethodImplOptions.InternalCall)][DispId(257)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(257)][param: In] set;}

		[DispId(258)]
		public extern virtual int ModeIndex2 {[MethodImpl(MethodImplOptions.InternalCall)][DispId(258)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(258)][param: In] set;}

		[DispId(259)]
		public extern virtual DSObjectTypes.DSAutoOrMan RadiusOfReferenceSphereDefineBy {[MethodImpl(MethodImplOptions.InternalCall)][DispId(259)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(259)][param: In] set;}

		[DispId(260)]
		public extern virtual bool CalculateIncidentPower {[MethodImpl(MethodImplOptions.InternalCall)][DispId(260)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(260)][param: In] set;}

		[DispId(261)]
		public extern virtual bool PressureExcitation {[MethodImpl(MethodImplOptions.InternalCall)][DispId(261)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(261)][param: In] set;}

		[DispId(262)]
		public extern virtual DSObjectTypes.DSAcousticPortAttribution PortAttribution {[MethodImpl(MethodImplOptions.InternalCall)][DispId(262)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(262)][param: In] set;}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(263)]
		public extern virtual bool IsAcousticExcitation();

		/// <summary>
		/// GetLoadPhysics is a method returning DSPhysicsType, the same enum as the get-only
		/// FSIPhysicsTypeDataToTransfer on DispId 322.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(324)]
		public extern virtual DSObjectTypes.DSPhysicsType GetLoadPhysics();

		/// <summary>
		/// BaseMediumMaterialName can be set as a BSTR, while EDAMaterialTransferId is get-only.
		/// </summary>
		[DispId(265)]
		public extern virtual string BaseMediumMaterialName {[MethodImpl(MethodImplOptions.InternalCall)][DispId(265)][return: MarshalAs(UnmanagedType.BStr)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(265)][param: In][param: MarshalAs(UnmanagedType.BStr)] set;}

		[DispId(266)]
		public extern virtual string EDAMaterialTransferId {[MethodImpl(MethodImplOptions.InternalCall)][DispId(266)][return: MarshalAs(UnmanagedType.BStr)]get;}

		[DispId(275)]
		public extern virtual DSObjectTypes.DSEMTStiffnessMethod EMTStiffnessMethod {[MethodImpl(MethodImplOptions.InternalCall)][DispId(275)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(275)][param: In] set;}

		/// <summary>
		/// LoadingApplicationType and the beam solution type are enums. BeamTimeStepSafetyFactor is
		/// a double.
		/// </summary>
		[DispId(281)]
		public extern virtual DSObjectTypes.DSLoadingApplicationType LoadingApplicationType {[MethodImpl(MethodImplOptions.InternalCall)][DispId(281)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(281)][param: In] set;}

		[DispId(282)]
		public extern virtual DSObjectTypes.DSBeamSolutionTypeEnum BeamSolutionTypeEnum {[MethodImpl(MethodImplOptions.InternalCall)][DispId(282)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(282)][param: In] set;}

		[DispId(283)]
		public extern virtual double BeamTimeStepSafetyFactor {[MethodImpl(MethodImplOptions.InternalCall)][DispId(283)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(283)][param: In] set;}

		/// <summary>
		/// ShellSublayers is an int, ShellShearCorrectionFactor is a double, and the three shell
		/// enums on DispIds 286 to 288 each have their own type.
		/// </summary>
		[DispId(284)]
		public extern virtual int ShellSublayers {[MethodImpl(MethodImplOptions.InternalCall)][DispId(284)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(284)][param: In] set;}

		[DispId(285)]
		public extern virtual double ShellShearCorrectionFactor {[MethodImpl(MethodImplOptions.InternalCall)][DispId(285)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(285)][param: In] set;}

		[DispId(286)]
		public extern virtual DSObjectTypes.DSShellBWCWarpCorrectionEnum ShellBWCWarpCorrectionEnum {[MethodImpl(MethodImplOptions.InternalCall)][DispId(286)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(286)][param: In] set;}

		[DispId(287)]
		public extern virtual DSObjectTypes.DSShellThicknessUpdateEnum ShellThicknessUpdateEnum {[MethodImpl(MethodImplOptions.InternalCall)][DispId(287)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(287)][param: In] set;}

		[DispId(288)]
		public extern virtual DSObjectTypes.DSShellInertiaUpdateEnum ShellInertiaUpdateEnum {[MethodImpl(MethodImplOptions.InternalCall)][DispId(288)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(288)][param: In] set;}

		/// <summary>
		/// The integration and hourglass damping choices are enums. The coefficient doubles on
		/// DispIds 290 and 293 to 295 are set independently.
		/// </summary>
		[DispId(289)]
		public extern virtual DSObjectTypes.DSTetIntegrationTypeEnum TetIntegrationTypeEnum {[MethodImpl(MethodImplOptions.InternalCall)][DispId(289)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(289)][param: In] set;}

		[DispId(290)]
		public extern virtual double PusoStabilityCoeff {[MethodImpl(MethodImplOptions.InternalCall)][DispId(290)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(290)][param: In] set;}

		[DispId(291)]
		public extern virtual DSObjectTypes.DSHexIntegrationTypeEnum HexIntegrationTypeEnum {[MethodImpl(MethodImplOptions.InternalCall)][DispId(291)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(291)][param: In] set;}

		[DispId(292)]
		public extern virtual DSObjectTypes.DSHourglassDampingTypeEnum HourglassDampingTypeEnum {[MethodImpl(MethodImplOptions.InternalCall)][DispId(292)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(292)][param: In] set;}

		[DispId(293)]
		public extern virtual double StiffnessCoeff {[MethodImpl(MethodImplOptions.InternalCall)][DispId(293)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(293)][param: In] set;}

		[DispId(294)]
		public extern virtual double ViscousCoeff {[MethodImpl(MethodImplOptions.InternalCall)][DispId(294)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(294)][param: In] set;}

		[DispId(295)]
		public extern virtual double ViscousCoeffFB {[MethodImpl(MethodImplOptions.InternalCall)][DispId(295)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(295)][param: In] set;}

		[DispId(296)]
		public extern virtual DSObjectTypes.DSArtificialViscosityForShellsEnum ArtificialViscosityForShellsEnum {[MethodImpl(MethodImplOptions.InternalCall)][DispId(296)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(296)][param: In] set;}

		/// <summary>
		/// RpmVarying is a bool, and RpmSelection is a double. Each is set through its own DispId.
		/// </summary>
		[DispId(297)]
		public extern virtual bool RpmVarying {[MethodImpl(MethodImplOptions.InternalCall)][DispId(297)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(297)][param: In] set;}

		[DispId(298)]
		public extern virtual double RpmSelection {[MethodImpl(MethodImplOptions.InternalCall)][DispId(298)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(298)][param: In] set;}

		[DispId(322)]
		public extern virtual DSObjectTypes.DSPhysicsType FSIPhysicsTypeDataToTransfer {[MethodImpl(MethodImplOptions.InternalCall)][DispId(322)]get;}

		[DispId(302)]
		public extern virtual bool ReverseDirectionForInverseSteps {[MethodImpl(MethodImplOptions.InternalCall)][DispId(302)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(302)][param: In] set;}

		[DispId(303)]
		public extern virtual bool DisplayConnectionLines {[MethodImpl(MethodImplOptions.InternalCall)][DispId(303)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(303)][param: In] set;}

		[DispId(304)]
		public extern virtual DSObjectTypes.DSLoadedAreaType LoadedAreaType {[MethodImpl(MethodImplOptions.InternalCall)][DispId(304)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(304)][param: In] set;}

		/// <summary>
		/// set_RotatingForceAxis has no DispId and no getter. Both arguments are sent as the
		/// IAnsDoubleColl interface, so callers must pass COM objects that implement it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void set_RotatingForceAxis([In][MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsDoubleColl pLocation, [In][MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsDoubleColl pDirection);

		/// <summary>
		/// LimitBCDirectionEnum picks a direction, and the min/max doubles come as one overall pair
		/// and as X, Y and Z pairs on DispIds 305 to 312. No ordering check is made.
		/// </summary>
		[DispId(313)]
		public extern virtual DSObjectTypes.DSLimitBCDirectionEnum LimitBCDirectionEnum {[MethodImpl(MethodImplOptions.InternalCall)][DispId(313)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(313)][param: In] set;}

		[DispId(305)]
		public extern virtual double LimitBCMin {[MethodImpl(MethodImplOptions.InternalCall)][DispId(305)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(305)][param: In] set;}

		[DispId(306)]
		public extern virtual double LimitBCMax {[MethodImpl(MethodImplOptions.InternalCall)][DispId(306)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(306)][param: In] set;}

		[DispId(307)]
		public extern virtual double LimitBCMinX {[MethodImpl(MethodImplOptions.InternalCall)][DispId(307)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(307)][param: In] set;}

		[DispId(308)]
		public extern virtual double LimitBCMaxX {[MethodImpl(MethodImplOptions.InternalCall)][DispId(308)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(308)][param: In] set;}

		[DispId(309)]
		public extern virtual double LimitBCMinY {[MethodImpl(MethodImplOptions.InternalCall)][DispId(309)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(309)][param: In] set;}

		[DispId(310)]
		public extern virtual double LimitBCMaxY {[MethodImpl(MethodImplOptions.InternalCall)][DispId(310)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(310)][param: In] set;}

		[DispId(311)]
		public extern virtual double LimitBCMinZ {[MethodImpl(MethodImplOptions.InternalCall)][DispId(311)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(311)][param: In] set;}

		[DispId(312)]
		public extern virtual double LimitBCMaxZ {[MethodImpl(MethodImplOptions.InternalCall)][DispId(312)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(312)][param: In] set;}

		/// <summary>
		/// CFDPressureFile is a read/write BSTR, and VoltageCouplingCondition is a read/write uint.
		/// </summary>
		[DispId(314)]
		public extern virtual string CFDPressureFile {[MethodImpl(MethodImplOptions.InternalCall)][DispId(314)][return: MarshalAs(UnmanagedType.BStr)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(314)][param: In][param: MarshalAs(UnmanagedType.BStr)] set;}

		[DispId(315)]
		public extern virtual uint VoltageCouplingCondition {[MethodImpl(MethodImplOptions.InternalCall)][DispId(315)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(315)][param: In] set;}

		/// <summary>
		/// Put_NonCyclicLoadingType has no DispId and writes the value that the get-only
		/// NonCyclicLoadingType property reads.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void Put_NonCyclicLoadingType([In] DSObjectTypes.DSNonCyclicLoadingType newVal);

		/// <summary>
		/// CyclicHarmonicIndex and CyclicSectorNumber are read/write signed ints that this class
		/// passes on without checking them.
		/// </summary>
		[DispId(317)]
		public extern virtual int CyclicHarmonicIndex {[MethodImpl(MethodImplOptions.InternalCall)][DispId(317)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(317)][param: In] set;}

		[DispId(318)]
		public extern virtual int CyclicSectorNumber {[MethodImpl(MethodImplOptions.InternalCall)][DispId(318)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(318)][param: In] set;}

		/// <summary>
		/// IsElectricLoad and IsThermalLoad are separate boolean queries on DispIds 320 and 301,
		/// each made as its own COM call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(320)]
		public extern virtual bool IsElectricLoad();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(301)]
		public extern virtual bool IsThermalLoad();

		[DispId(323)]
		public extern virtual DSObjectTypes.DSDynamicRelaxationBehaviorType DynamicRelaxationBehaviorType {[MethodImpl(MethodImplOptions.InternalCall)][DispId(323)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(323)][param: In] set;}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(264)]
		public extern virtual bool IsAcoustic();

		/// <summary>
		/// SharedRefBody is a read/write int on DispId 325, the highest identifier below the 10000
		/// range of the tag members.
		/// </summary>
		[DispId(325)]
		public extern virtual int SharedRefBody {[MethodImpl(MethodImplOptions.InternalCall)][DispId(325)]get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(325)][param: In] set;}
	}
}
