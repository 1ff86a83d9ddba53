/*
 * Declares the managed face of a dual COM interface. A caller casts a COM object to it and then
 * reads or writes values, or calls actions, through the COM object behind it. The members carry no
 * managed bodies: they are marked InternalCall, so the runtime routes each call to the COM side.
 * Strings cross as BSTR, object-typed values as VARIANT or IDispatch, and bool as the COM default.
 * Most members also carry a dispatch id for late-bound callers. Early-bound callers use vtable
 * slots fixed by the order of declaration, so that order is part of the contract, together with
 * the GUID.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
	/// <summary>
	/// ComImport with this Guid makes a cast to the interface a QueryInterface for that IID, so
	/// changing the GUID makes the cast fail. InterfaceIsDual means the COM object is reached both
	/// through its vtable and through IDispatch. The vtable slots after the IDispatch methods
	/// follow the order of members below, not their DispId numbers. Inserting, removing or
	/// reordering a member shifts every later slot, and early-bound calls would then land on the
	/// wrong COM method. A failing HRESULT from any member surfaces as a managed exception, since
	/// no member uses PreserveSig.
	/// </summary>
	[	ComImport, Guid("059848e7-3cd6-4603-8848-8df1d2decec7"), 
		InterfaceType(ComInterfaceType.InterfaceIsDual), 
	]
	public interface IDSLoadAuto
	{
		/// <summary>
		/// DispIdAttribute on the property and DispId on each accessor are the same attribute
		/// class, written twice. Both say 1 here, and they must stay equal. The value is marshalled
		/// as a BSTR in both directions, so a null BSTR from the COM side reads back as a null
		/// string.
		/// </summary>
		[ DispIdAttribute(1) ]
		string Name { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)][return:MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)] [param:In][param: MarshalAs(UnmanagedType.BStr)] set; }

		/// <summary>
		/// Read-only: only a getter is declared, so assigning Class does not compile. Dispatch ids
		/// in this interface do not rise with position, for example 1, 3, 4, 5, 10, 78, 77, 138,
		/// with 2 declared later on ID. Callers that bind by id depend on the numbers, not on where
		/// a member sits.
		/// </summary>
		[ DispIdAttribute(3) ] int Class { [MethodImpl(MethodImplOptions.InternalCall)][DispId(3)] get; }

		/// <summary>
		/// Returned as a bare IDispatch wrapped in object, with no typed interface. A caller has to
		/// cast it to an interface it knows, or use late binding, to do anything with it.
		/// </summary>
		[ DispIdAttribute(4) ]
		object Parent { [MethodImpl(MethodImplOptions.InternalCall)][DispId(4)][return:MarshalAs(UnmanagedType.IDispatch)] get; }

		/// <summary>
		/// Same marshalling as Parent: an IDispatch reference handed back as object. Nothing here
		/// says what interfaces the returned object supports.
		/// </summary>
		[ DispIdAttribute(5) ]
		object Children { [MethodImpl(MethodImplOptions.InternalCall)][DispId(5)][return:MarshalAs(UnmanagedType.IDispatch)] get; }

		[ DispIdAttribute(10) ] int GeometryNum { [MethodImpl(MethodImplOptions.InternalCall)][DispId(10)] get; }

		/// <summary>
		/// Enum-typed properties cross COM as the enum's underlying integer. The managed side does
		/// not check the value on set, so a cast integer outside the enum's named members still
		/// reaches the COM object.
		/// </summary>
		[ DispIdAttribute(78) ] DSObjectTypes.DSGeometryDefineByType GeometryDefineBy { [MethodImpl(MethodImplOptions.InternalCall)][DispId(78)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(78)] [param:In] set; }

		/// <summary>
		/// Plain int property, readable and writable. The next property is typed uint, so code that
		/// moves values between the two must cast, and large uint values do not fit in an int.
		/// </summary>
		[ DispIdAttribute(77) ] int ComponentSelection { [MethodImpl(MethodImplOptions.InternalCall)][DispId(77)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(77)] [param:In] set; }

		/// <summary>
		/// Typed uint, unlike the int selections around it. Values above int.MaxValue are
		/// representable here but would overflow an unchecked cast to int.
		/// </summary>
		[ DispIdAttribute(138) ] uint RemotePointSelection { [MethodImpl(MethodImplOptions.InternalCall)][DispId(138)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(138)] [param:In] set; }

		/// <summary>
		/// Write-only: only a setter exists, and it takes an IDispatch. The object passed must
		/// expose IDispatch or marshalling fails before the COM method runs. Through this interface
		/// the selection cannot be read back.
		/// </summary>
		[ DispIdAttribute(11) ]
		object GeometrySelection { [MethodImpl(MethodImplOptions.InternalCall)][DispId(11)] [param:In][param: MarshalAs(UnmanagedType.IDispatch)] set; }

		/// <summary>
		/// Dispatch id 2 is declared here, after ids 10 through 11, which shows that declaration
		/// order and id order are independent.
		/// </summary>
		[ DispIdAttribute(2) ] int ID { [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)] get; }

		[ DispIdAttribute(59) ] DSObjectTypes.DSTimeType TimeType { [MethodImpl(MethodImplOptions.InternalCall)][DispId(59)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(59)] [param:In] set; }

		[ DispIdAttribute(12) ] DSObjectTypes.DefineByType DefineBy { [MethodImpl(MethodImplOptions.InternalCall)][DispId(12)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(12)] [param:In] set; }

		/// <summary>
		/// Read-only uint. LoadType and SupportType below share this shape and cannot be set
		/// through this interface.
		/// </summary>
		[ DispIdAttribute(13) ] uint LoadType { [MethodImpl(MethodImplOptions.InternalCall)][DispId(13)] get; }

		[ DispIdAttribute(14) ] uint SupportType { [MethodImpl(MethodImplOptions.InternalCall)][DispId(14)] get; }

		/// <summary>
		/// Typed with an enum from LoadVariationEnums rather than DSObjectTypes. It crosses as the
		/// underlying integer like the other enum properties.
		/// </summary>
		[ DispIdAttribute(15) ] LoadVariationEnums.eLoadVariationSubOption CoefficientType { [MethodImpl(MethodImplOptions.InternalCall)][DispId(15)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(15)] [param:In] set; }

		[ DispIdAttribute(150) ] DSObjectTypes.DSConvectionTableSelection ConvectionTableSelection { [MethodImpl(MethodImplOptions.InternalCall)][DispId(150)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(150)] [param:In] set; }

		[ DispIdAttribute(16) ] DSObjectTypes.DSFixedSupportType FixedSupportType { [MethodImpl(MethodImplOptions.InternalCall)][DispId(16)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(16)] [param:In] set; }

		[ DispIdAttribute(17) ] DSObjectTypes.DSCylSupportType CylSupportType { [MethodImpl(MethodImplOptions.InternalCall)][DispId(17)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(17)] [param:In] set; }

		[ DispIdAttribute(18) ] DSObjectTypes.DSHeatFlowType HeatFlowType { [MethodImpl(MethodImplOptions.InternalCall)][DispId(18)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(18)] [param:In] set; }

		[ DispIdAttribute(105) ] int RadiationType { [MethodImpl(MethodImplOptions.InternalCall)][DispId(105)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(105)] [param:In] set; }

		[ DispIdAttribute(106) ] DSObjectTypes.kLoadVariationType VariationType { [MethodImpl(MethodImplOptions.InternalCall)][DispId(106)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(106)] [param:In] set; }

		/// <summary>
		/// MarshalAs Struct on an object means a VARIANT. The getter returns a boxed value whose
		/// runtime type depends on the variant type the COM side fills in. The setter converts the
		/// managed value to a VARIANT: a double becomes VT_R8 and a string becomes VT_BSTR. Callers
		/// should convert rather than cast the result blindly.
		/// </summary>
		[ DispIdAttribute(19) ]
		object CoefficientValue { [MethodImpl(MethodImplOptions.InternalCall)][DispId(19)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(19)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		/// <summary>
		/// Read-only string returned as a BSTR. It has no setter, unlike Name.
		/// </summary>
		[ DispIdAttribute(20) ]
		string ConvectionName { [MethodImpl(MethodImplOptions.InternalCall)][DispId(20)][return:MarshalAs(UnmanagedType.BStr)] get; }

		/// <summary>
		/// Both accessors use IDispatch, so the setter needs an object that exposes IDispatch and
		/// the getter returns one as object.
		/// </summary>
		[ DispIdAttribute(21) ]
		object CoefficientFile { [MethodImpl(MethodImplOptions.InternalCall)][DispId(21)] [return:MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(21)] [param:In][param: MarshalAs(UnmanagedType.IDispatch)] set; }

		[ DispIdAttribute(107) ]
		object VariationData { [MethodImpl(MethodImplOptions.InternalCall)][DispId(107)] [return:MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(107)] [param:In][param: MarshalAs(UnmanagedType.IDispatch)] set; }

		/// <summary>
		/// Read-only int. It can be read next to CoefficientFile but is not settable here.
		/// </summary>
		[ DispIdAttribute(53) ] int CoefficientFileIndex { [MethodImpl(MethodImplOptions.InternalCall)][DispId(53)] get; }

		[ DispIdAttribute(109) ] DSObjectTypes.kLoadVariationType TemperatureLoadType { [MethodImpl(MethodImplOptions.InternalCall)][DispId(109)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(109)] [param:In] set; }

		[ DispIdAttribute(110) ]
		object TemperatureLoadData { [MethodImpl(MethodImplOptions.InternalCall)][DispId(110)] [return:MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(110)] [param:In][param: MarshalAs(UnmanagedType.IDispatch)] set; }

		/// <summary>
		/// A VARIANT property, with the same boxing and conversion behaviour as CoefficientValue.
		/// TemperatureLoadType and TemperatureLoadData above are separate properties with their own
		/// ids.
		/// </summary>
		[ DispIdAttribute(22) ]
		object TemperatureValue { [MethodImpl(MethodImplOptions.InternalCall)][DispId(22)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(22)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		[ DispIdAttribute(126) ]
		object CFXCoefficient { [MethodImpl(MethodImplOptions.InternalCall)][DispId(126)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(126)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		/// <summary>
		/// The three properties starting here are read-only, typed double, int and BSTR string.
		/// They cannot be written through this interface.
		/// </summary>
		[ DispIdAttribute(115) ] double CFXTimeValue { [MethodImpl(MethodImplOptions.InternalCall)][DispId(115)] get; }

		[ DispIdAttribute(116) ] int CFXTimeStep { [MethodImpl(MethodImplOptions.InternalCall)][DispId(116)] get; }

		[ DispIdAttribute(117) ]
		string CFXResultsFile { [MethodImpl(MethodImplOptions.InternalCall)][DispId(117)] [return:MarshalAs(UnmanagedType.BStr)] get; }

		/// <summary>
		/// bool in a COM interface method defaults to VARIANT_BOOL, a 16-bit value where -1 is true
		/// and 0 is false. The runtime converts both ways.
		/// </summary>
		[ DispIdAttribute(151) ] bool HasFluidFlow { [MethodImpl(MethodImplOptions.InternalCall)][DispId(151)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(151)] [param:In] set; }

		/// <summary>
		/// Dispatch id 299 sits among ids in the 150 range in declaration order. The vtable slot
		/// comes from this position, the late-bound id from the attribute.
		/// </summary>
		[ DispIdAttribute(299) ] DSObjectTypes.DSGeometryDefineByType FluidFlowBodyScopingDefineBy { [MethodImpl(MethodImplOptions.InternalCall)][DispId(299)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(299)] [param:In] set; }

		[ DispIdAttribute(152) ] int LineBodySelection { [MethodImpl(MethodImplOptions.InternalCall)][DispId(152)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(152)] [param:In] set; }

		/// <summary>
		/// Write-only IDispatch setter, in the same pattern as GeometrySelection, with its own id
		/// 300.
		/// </summary>
		[ DispIdAttribute(300) ]
		object FluidFlowBodyScopingGeometrySelection { [MethodImpl(MethodImplOptions.InternalCall)][DispId(300)] [param:In][param: MarshalAs(UnmanagedType.IDispatch)] set; }

		/// <summary>
		/// The three FixedOrFree properties from here on share one enum type but are separate ids
		/// 23, 24 and 25. Each is read and written independently.
		/// </summary>
		[ DispIdAttribute(23) ] DSObjectTypes.FixedOrFree RadialFixedOrFree { [MethodImpl(MethodImplOptions.InternalCall)][DispId(23)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(23)] [param:In] set; }

		[ DispIdAttribute(24) ] DSObjectTypes.FixedOrFree AxialFixedOrFree { [MethodImpl(MethodImplOptions.InternalCall)][DispId(24)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(24)] [param:In] set; }

		[ DispIdAttribute(25) ] DSObjectTypes.FixedOrFree TangentialFixedOrFree { [MethodImpl(MethodImplOptions.InternalCall)][DispId(25)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(25)] [param:In] set; }

		/// <summary>
		/// VARIANT-valued like CoefficientValue. The getter's result type depends on what the COM
		/// object places in the variant.
		/// </summary>
		[ DispIdAttribute(26) ]
		object Magnitude { [MethodImpl(MethodImplOptions.InternalCall)][DispId(26)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(26)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		/// <summary>
		/// Plain int selection, readable and writable. BoltLoadCoordinateSystemSelection further
		/// down is a separate property with id 104.
		/// </summary>
		[ DispIdAttribute(76) ] int CoordinateSystemSelection { [MethodImpl(MethodImplOptions.InternalCall)][DispId(76)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(76)] [param:In] set; }

		/// <summary>
		/// ComponentX, ComponentY and ComponentZ are three independent VARIANT properties. Setting
		/// a full vector takes three separate COM calls, one per property.
		/// </summary>
		[ DispIdAttribute(27) ]
		object ComponentX { [MethodImpl(MethodImplOptions.InternalCall)][DispId(27)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(27)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		[ DispIdAttribute(28) ]
		object ComponentY { [MethodImpl(MethodImplOptions.InternalCall)][DispId(28)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(28)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		[ DispIdAttribute(29) ]
		object ComponentZ { [MethodImpl(MethodImplOptions.InternalCall)][DispId(29)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(29)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		/// <summary>
		/// Typed double, while PhaseAngleNew and PhaseAngleX through Z further down are
		/// VARIANT-valued with ids 185 to 188. Both forms are declared and reach different dispatch
		/// ids.
		/// </summary>
		[ DispIdAttribute(60) ] double PhaseAngle { [MethodImpl(MethodImplOptions.InternalCall)][DispId(60)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(60)] [param:In] set; }

		/// <summary>
		/// Declared as a method because a C# interface cannot declare a named property with a
		/// parameter. A late-bound caller sees it as a parameterized property get at id 30. No
		/// matching setter is declared, so the value is read-only through this interface.
		/// </summary>
		[ DispIdAttribute(30) ] [MethodImpl(MethodImplOptions.InternalCall)] double get_ReactionComponent([In] int index);

		/// <summary>
		/// From here through ReactionMomentComponentZ, each member is a read-only double with its
		/// own id: 31 to 34, then 65 to 68. None can be set through this interface.
		/// </summary>
		[ DispIdAttribute(31) ] double ReactionMagnitude { [MethodImpl(MethodImplOptions.InternalCall)][DispId(31)] get; }

		[ DispIdAttribute(32) ] double ReactionComponentX { [MethodImpl(MethodImplOptions.InternalCall)][DispId(32)] get; }

		[ DispIdAttribute(33) ] double ReactionComponentY { [MethodImpl(MethodImplOptions.InternalCall)][DispId(33)] get; }

		[ DispIdAttribute(34) ] double ReactionComponentZ { [MethodImpl(MethodImplOptions.InternalCall)][DispId(34)] get; }

		[ DispIdAttribute(65) ] double ReactionMomentMagnitude { [MethodImpl(MethodImplOptions.InternalCall)][DispId(65)] get; }

		[ DispIdAttribute(66) ] double ReactionMomentComponentX { [MethodImpl(MethodImplOptions.InternalCall)][DispId(66)] get; }

		[ DispIdAttribute(67) ] double ReactionMomentComponentY { [MethodImpl(MethodImplOptions.InternalCall)][DispId(67)] get; }

		[ DispIdAttribute(68) ] double ReactionMomentComponentZ { [MethodImpl(MethodImplOptions.InternalCall)][DispId(68)] get; }

		/// <summary>
		/// A double with a setter, while the three rotation components that follow are
		/// VARIANT-valued. Assigning them takes different managed types.
		/// </summary>
		[ DispIdAttribute(91) ] double RotationMagnitude { [MethodImpl(MethodImplOptions.InternalCall)][DispId(91)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(91)] [param:In] set; }

        /// <summary>
        /// Written across several lines instead of one, but the attributes match the one-line
        /// members. The combined form [param: In, MarshalAs(UnmanagedType.Struct)] is the same as
        /// two separate attribute lists.
        /// </summary>
        [DispIdAttribute(92)]
        object RotationComponentX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(92)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(92)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }
        /// <summary>
        /// Same VARIANT marshalling as RotationComponentX. The ids 92, 93 and 94 run in declaration
        /// order here.
        /// </summary>
        [ DispIdAttribute(93) ]
		object RotationComponentY { [MethodImpl(MethodImplOptions.InternalCall)][DispId(93)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(93)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		[ DispIdAttribute(94) ]
		object RotationComponentZ { [MethodImpl(MethodImplOptions.InternalCall)][DispId(94)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(94)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		/// <summary>
		/// The three Function properties starting here are all VARIANT-valued, ids 122, 133 and
		/// 134, readable and writable.
		/// </summary>
		[ DispIdAttribute(122) ]
		object FunctionUnitSystem { [MethodImpl(MethodImplOptions.InternalCall)][DispId(122)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(122)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		[ DispIdAttribute(133) ]
		object FunctionAngleMeasure { [MethodImpl(MethodImplOptions.InternalCall)][DispId(133)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(133)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		[ DispIdAttribute(134) ]
		object FunctionAngularVelocityMeasure { [MethodImpl(MethodImplOptions.InternalCall)][DispId(134)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(134)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		/// <summary>
		/// Write-only IDispatch setter. The value assigned cannot be read back through Direction.
		/// </summary>
		[ DispIdAttribute(38) ]
		object Direction { [MethodImpl(MethodImplOptions.InternalCall)][DispId(38)] [param:In][param: MarshalAs(UnmanagedType.IDispatch)] set; }

		/// <summary>
		/// LocationX, LocationY and LocationZ are plain doubles with ids 35 to 37, each set by its
		/// own call.
		/// </summary>
		[ DispIdAttribute(35) ] double LocationX { [MethodImpl(MethodImplOptions.InternalCall)][DispId(35)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(35)] [param:In] set; }

		[ DispIdAttribute(36) ] double LocationY { [MethodImpl(MethodImplOptions.InternalCall)][DispId(36)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(36)] [param:In] set; }

		[ DispIdAttribute(37) ] double LocationZ { [MethodImpl(MethodImplOptions.InternalCall)][DispId(37)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(37)] [param:In] set; }

		/// <summary>
		/// Write-only IDispatch setter, like Direction, at id 64.
		/// </summary>
		[ DispIdAttribute(64) ]
		object LocationSelection { [MethodImpl(MethodImplOptions.InternalCall)][DispId(64)] [param:In][param: MarshalAs(UnmanagedType.IDispatch)] set; }

		[ DispIdAttribute(142) ] double MaterialImpedance { [MethodImpl(MethodImplOptions.InternalCall)][DispId(142)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(142)] [param:In] set; }

		[ DispIdAttribute(143) ] double ReferenceVelocity { [MethodImpl(MethodImplOptions.InternalCall)][DispId(143)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(143)] [param:In] set; }

		[ DispIdAttribute(144) ] double ReferencePressure { [MethodImpl(MethodImplOptions.InternalCall)][DispId(144)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(144)] [param:In] set; }

		/// <summary>
		/// The C# default of 1 lets a managed caller write get_UnitString() and still pass 1. The
		/// result comes back as a BSTR.
		/// </summary>
		[ DispIdAttribute(39) ] [MethodImpl(MethodImplOptions.InternalCall)] [return:MarshalAs(UnmanagedType.BStr)]
		string get_UnitString([In] int index = 1);

		/// <summary>
		/// The count is returned as a VARIANT, not an int. Loop bounds need a conversion such as
		/// Convert.ToInt32 on the boxed value rather than a direct cast, which fails if the box
		/// holds another numeric type.
		/// </summary>
		[ DispIdAttribute(41) ]
		object NodeCount { [MethodImpl(MethodImplOptions.InternalCall)][DispId(41)] [return:MarshalAs(UnmanagedType.Struct)] get; }

        /// <summary>
        /// Indexed getter for id 42 with no [In] attribute. A by-value int is passed in only, so
        /// the behaviour matches the members that write [In]. The result is a VARIANT.
        /// </summary>
        [DispIdAttribute(42)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
		object get_Node(int index);

		[ DispIdAttribute(43) ]
		object ValuesCount { [MethodImpl(MethodImplOptions.InternalCall)][DispId(43)] [return:MarshalAs(UnmanagedType.Struct)] get; }

		/// <summary>
		/// Takes a part index and returns a VARIANT count. get_NodeForPart next takes the same part
		/// index plus an item index.
		/// </summary>
		[ DispIdAttribute(44) ] [MethodImpl(MethodImplOptions.InternalCall)] [return:MarshalAs(UnmanagedType.Struct)]
		object get_NodeCountForPart(int partIndex);

		[ DispIdAttribute(45) ] [MethodImpl(MethodImplOptions.InternalCall)] [return:MarshalAs(UnmanagedType.Struct)]
		object get_NodeForPart(int partIndex, int index);

		[ DispIdAttribute(40) ]
		object Prototypes { [MethodImpl(MethodImplOptions.InternalCall)][DispId(40)] [return:MarshalAs(UnmanagedType.Struct)] get; }

		/// <summary>
		/// Returns an IDispatch reference as object. The dispatch ids 52, 46, 47, 6 and 7 of this
		/// and the next members are declared out of numeric order.
		/// </summary>
		[ DispIdAttribute(52) ] [MethodImpl(MethodImplOptions.InternalCall)] [return:MarshalAs(UnmanagedType.IDispatch)]
		object AddComment();

		[ DispIdAttribute(46) ]
		object Comments { [MethodImpl(MethodImplOptions.InternalCall)][DispId(46)] [return:MarshalAs(UnmanagedType.IDispatch)] get; }

		[ DispIdAttribute(47) ]
		object Figures { [MethodImpl(MethodImplOptions.InternalCall)][DispId(47)] [return:MarshalAs(UnmanagedType.IDispatch)] get; }

		[ DispIdAttribute(6) ]
		object Parameters { [MethodImpl(MethodImplOptions.InternalCall)][DispId(6)] [return:MarshalAs(UnmanagedType.IDispatch)] get; }

		/// <summary>
		/// Read-only enum. StateString further down, at id 54, is a separate BSTR property.
		/// </summary>
		[ DispIdAttribute(7) ] DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall)][DispId(7)] get; }

		[ DispIdAttribute(51) ] [MethodImpl(MethodImplOptions.InternalCall)] [return:MarshalAs(UnmanagedType.IDispatch)]
		object AddFigure();

		/// <summary>
		/// Read-write bool, marshalled as VARIANT_BOOL.
		/// </summary>
		[ DispIdAttribute(48) ] bool Suppressed { [MethodImpl(MethodImplOptions.InternalCall)][DispId(48)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(48)] [param:In] set; }

		[ DispIdAttribute(49) ]
		object Reaction { [MethodImpl(MethodImplOptions.InternalCall)][DispId(49)] [return:MarshalAs(UnmanagedType.IDispatch)] get; }

		[ DispIdAttribute(50) ]
		object AttachedNodes { [MethodImpl(MethodImplOptions.InternalCall)][DispId(50)] [return:MarshalAs(UnmanagedType.IDispatch)] get; }

		[ DispIdAttribute(54) ]
		string StateString { [MethodImpl(MethodImplOptions.InternalCall)][DispId(54)] [return:MarshalAs(UnmanagedType.BStr)] get; }

		/// <summary>
		/// Per-part element accessors at ids 55 and 56, shaped like the per-part node accessors at
		/// 44 and 45 and returning VARIANTs.
		/// </summary>
		[ DispIdAttribute(55) ] [MethodImpl(MethodImplOptions.InternalCall)] [return:MarshalAs(UnmanagedType.Struct)]
		object get_ElementCountForPart(int partIndex);

		[ DispIdAttribute(56) ] [MethodImpl(MethodImplOptions.InternalCall)] [return:MarshalAs(UnmanagedType.Struct)]
		object get_ElementForPart(int partIndex, int index);

		/// <summary>
		/// get_UnitType and set_UnitType share id 57, so late-bound callers see one parameterized
		/// property with a get and a put. The default index is 1 on both.
		/// </summary>
		[ DispIdAttribute(57) ] [MethodImpl(MethodImplOptions.InternalCall)] int get_UnitType([In] int index = 1);

		/// <summary>
		/// The index comes first and the new value last, matching the COM rule that a property
		/// put's value is its final parameter. Optional with DefaultParameterValue(1) is used
		/// because C# does not allow an "= 1" default on a parameter that is followed by the
		/// required unitType.
		/// </summary>
		[ DispIdAttribute(57) ] [MethodImpl(MethodImplOptions.InternalCall)] void set_UnitType([In, Optional, DefaultParameterValue(1)] int index, [In] int unitType);

		[ DispIdAttribute(58) ] bool HasValidGeoSelection { [MethodImpl(MethodImplOptions.InternalCall)][DispId(58)] get; }

		/// <summary>
		/// ScopedCount is an int, while get_ScopedItemId and get_ScopedPartItemCount take int
		/// indexes and return uint. Code that mixes these values needs explicit casts.
		/// </summary>
		[ DispIdAttribute(61) ] int ScopedCount { [MethodImpl(MethodImplOptions.InternalCall)][DispId(61)] get; }

		/// <summary>
		/// Takes two int indexes, a part index and an item index, and returns a uint id. Both
		/// indexes are passed by value.
		/// </summary>
		[ DispIdAttribute(62) ] [MethodImpl(MethodImplOptions.InternalCall)] uint get_ScopedItemId([In] int partIndex, [In] int itemIndex);

		[ DispIdAttribute(63) ] [MethodImpl(MethodImplOptions.InternalCall)] uint get_ScopedPartItemCount([In] int partIndex);

		[ DispIdAttribute(69) ] double RequiredFrictionCoeff { [MethodImpl(MethodImplOptions.InternalCall)][DispId(69)] get; }

		/// <summary>
		/// The same enum type is used by get_SequenceBoltLoadDefineBy below, which reads it per
		/// sequence index instead of for the whole object.
		/// </summary>
		[ DispIdAttribute(75) ] DSObjectTypes.DSBoltLoadDefineByType BoltLoadDefineBy { [MethodImpl(MethodImplOptions.InternalCall)][DispId(75)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(75)] [param:In] set; }

		[ DispIdAttribute(70) ] double Preload { [MethodImpl(MethodImplOptions.InternalCall)][DispId(70)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(70)] [param:In] set; }

		[ DispIdAttribute(71) ] double Preadjustment { [MethodImpl(MethodImplOptions.InternalCall)][DispId(71)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(71)] [param:In] set; }

		[ DispIdAttribute(72) ] double AdjustmentReaction { [MethodImpl(MethodImplOptions.InternalCall)][DispId(72)] get; }

		[ DispIdAttribute(73) ] double PreloadReaction { [MethodImpl(MethodImplOptions.InternalCall)][DispId(73)] get; }

		[ DispIdAttribute(74) ] double WorkingLoadReaction { [MethodImpl(MethodImplOptions.InternalCall)][DispId(74)] get; }

		/// <summary>
		/// A settable uint, while the sequence accessors below take an int index. Looping from zero
		/// to this count needs a cast on one side.
		/// </summary>
		[ DispIdAttribute(79) ] uint NumSequenceEntries { [MethodImpl(MethodImplOptions.InternalCall)][DispId(79)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(79)] [param:In] set; }

		/// <summary>
		/// get_ and set_SequenceBoltLoadDefineBy share id 81, and the setter takes the index first
		/// and the new value last. The same pattern holds for the sequence component pairs at ids
		/// 82, 83, 84, 95, 96 and 97.
		/// </summary>
		[ DispIdAttribute(81) ] [MethodImpl(MethodImplOptions.InternalCall)] DSObjectTypes.DSBoltLoadDefineByType get_SequenceBoltLoadDefineBy([In] int index);

		[ DispIdAttribute(81) ] [MethodImpl(MethodImplOptions.InternalCall)] void set_SequenceBoltLoadDefineBy([In] int index, [In] DSObjectTypes.DSBoltLoadDefineByType newVal);

		/// <summary>
		/// The sequence component getters return a VARIANT per index. Their setters take a VARIANT
		/// newVal, so the boxing rules of CoefficientValue apply to each entry.
		/// </summary>
		[ DispIdAttribute(82) ] [MethodImpl(MethodImplOptions.InternalCall)] [return:MarshalAs(UnmanagedType.Struct)]
		object get_SequenceComponentX([In] int index);

		[ DispIdAttribute(82) ] [MethodImpl(MethodImplOptions.InternalCall)] void set_SequenceComponentX([In] int index, [In][MarshalAs(UnmanagedType.Struct)] object newVal);

		[ DispIdAttribute(83) ] [MethodImpl(MethodImplOptions.InternalCall)] [return:MarshalAs(UnmanagedType.Struct)]
		object get_SequenceComponentY([In] int index);

		[ DispIdAttribute(83) ] [MethodImpl(MethodImplOptions.InternalCall)] void set_SequenceComponentY([In] int index, [In][MarshalAs(UnmanagedType.Struct)] object newVal);

		[ DispIdAttribute(84) ] [MethodImpl(MethodImplOptions.InternalCall)] [return:MarshalAs(UnmanagedType.Struct)]
		object get_SequenceComponentZ([In] int index);

		[ DispIdAttribute(84) ] [MethodImpl(MethodImplOptions.InternalCall)] void set_SequenceComponentZ([In] int index, [In][MarshalAs(UnmanagedType.Struct)] object newVal);

		/// <summary>
		/// The rotation sequence pairs at ids 95 to 97 mirror the component pairs at 82 to 84, with
		/// the same index-then-value order on the setters.
		/// </summary>
		[ DispIdAttribute(95) ] [MethodImpl(MethodImplOptions.InternalCall)] [return:MarshalAs(UnmanagedType.Struct)]
		object get_SequenceRotationComponentX([In] int index);

		[ DispIdAttribute(95) ] [MethodImpl(MethodImplOptions.InternalCall)] void set_SequenceRotationComponentX([In] int index, [In][MarshalAs(UnmanagedType.Struct)] object newVal);

		[ DispIdAttribute(96) ] [MethodImpl(MethodImplOptions.InternalCall)] [return:MarshalAs(UnmanagedType.Struct)]
		object get_SequenceRotationComponentY([In] int index);

		[ DispIdAttribute(96) ] [MethodImpl(MethodImplOptions.InternalCall)] void set_SequenceRotationComponentY([In] int index, [In][MarshalAs(UnmanagedType.Struct)] object newVal);

		[ DispIdAttribute(97) ] [MethodImpl(MethodImplOptions.InternalCall)] [return:MarshalAs(UnmanagedType.Struct)]
		object get_SequenceRotationComponentZ([In] int index);

		[ DispIdAttribute(97) ] [MethodImpl(MethodImplOptions.InternalCall)] void set_SequenceRotationComponentZ([In] int index, [In][MarshalAs(UnmanagedType.Struct)] object newVal);

		/// <summary>
		/// SpringFirstEnd and SpringSecondEnd are write-only IDispatch setters at ids 85 and 86.
		/// </summary>
		[ DispIdAttribute(85) ]
		object SpringFirstEnd { [MethodImpl(MethodImplOptions.InternalCall)][DispId(85)] [param:In][param: MarshalAs(UnmanagedType.IDispatch)] set; }

		[ DispIdAttribute(86) ]
		object SpringSecondEnd { [MethodImpl(MethodImplOptions.InternalCall)][DispId(86)] [param:In][param: MarshalAs(UnmanagedType.IDispatch)] set; }

		/// <summary>
		/// Read-only bool and read-only int, at ids 89 and 90.
		/// </summary>
		[ DispIdAttribute(89) ] bool HasReactions { [MethodImpl(MethodImplOptions.InternalCall)][DispId(89)] get; }

		[ DispIdAttribute(90) ] int ReactionUnitType { [MethodImpl(MethodImplOptions.InternalCall)][DispId(90)] get; }

		[ DispIdAttribute(98) ] DSObjectTypes.DSLoadBehavior Behavior { [MethodImpl(MethodImplOptions.InternalCall)][DispId(98)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(98)] [param:In] set; }

		/// <summary>
		/// Takes an int component index and a uint load step. The two magnitude getters that follow
		/// take only the uint step.
		/// </summary>
		[ DispIdAttribute(99) ] [MethodImpl(MethodImplOptions.InternalCall)] double get_ReactionComponentByLoadStep([In] int index, [In] uint ulLoadStep);

		[ DispIdAttribute(100) ] [MethodImpl(MethodImplOptions.InternalCall)] double get_ReactionMagnitudeByLoadStep([In] uint ulLoadStep);

		[ DispIdAttribute(101) ] [MethodImpl(MethodImplOptions.InternalCall)] double get_ReactionMomentMagnitudeByLoadStep([In] uint ulLoadStep);

		/// <summary>
		/// Takes no arguments and returns nothing. Its only visible result is a managed exception
		/// if the COM side returns a failing HRESULT.
		/// </summary>
		[ DispIdAttribute(102) ] [MethodImpl(MethodImplOptions.InternalCall)] void RemoveConvectionIfNotStillInUseInTree();

		[ DispIdAttribute(104) ] int BoltLoadCoordinateSystemSelection { [MethodImpl(MethodImplOptions.InternalCall)][DispId(104)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(104)] [param:In] set; }

		/// <summary>
		/// Read-only here. Put_NonCyclicLoadingType, declared much later, takes the same enum type
		/// as a separate method with its own vtable slot and no DispId.
		/// </summary>
		[ DispIdAttribute(316) ] DSObjectTypes.DSNonCyclicLoadingType NonCyclicLoadingType { [MethodImpl(MethodImplOptions.InternalCall)][DispId(316)] get; }

		/// <summary>
		/// A bool method rather than a property. Its return value is marshalled as VARIANT_BOOL
		/// like the bool properties.
		/// </summary>
		[ DispIdAttribute(319) ] [MethodImpl(MethodImplOptions.InternalCall)] bool IsTabularLoad();

		/// <summary>
		/// The parameter is an int named dispid. The dispatch ids in this interface exist only as
		/// attribute arguments, not as named constants, so a caller has to write the number itself.
		/// </summary>
		[ DispIdAttribute(321) ] [MethodImpl(MethodImplOptions.InternalCall)] bool IsPropertyVisible([In] int dispid);

		[ DispIdAttribute(8) ]
		object ParameterSet { [MethodImpl(MethodImplOptions.InternalCall)][DispId(8)] [return:MarshalAs(UnmanagedType.IDispatch)] get; }

		/// <summary>
		/// A method returning a BSTR at id 108, taking no arguments.
		/// </summary>
		[ DispIdAttribute(108) ] [MethodImpl(MethodImplOptions.InternalCall)] [return:MarshalAs(UnmanagedType.BStr)]
		string StringIDForType();

		[ DispIdAttribute(111) ] double FoundationStiffness { [MethodImpl(MethodImplOptions.InternalCall)][DispId(111)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(111)] [param:In] set; }

		[ DispIdAttribute(113) ]
		object Images { [MethodImpl(MethodImplOptions.InternalCall)][DispId(113)] [return:MarshalAs(UnmanagedType.IDispatch)] get; }

		/// <summary>
		/// Returns an IDispatch reference as object, like AddComment and AddFigure.
		/// </summary>
		[ DispIdAttribute(112) ] [MethodImpl(MethodImplOptions.InternalCall)] [return:MarshalAs(UnmanagedType.IDispatch)]
		object AddImage();

		[ DispIdAttribute(114) ] DSObjectTypes.DSShellFaceEnum ShellFaceEnum { [MethodImpl(MethodImplOptions.InternalCall)][DispId(114)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(114)] [param:In] set; }

		/// <summary>
		/// GeometryType, ScopedType and AnsBCType are read-only, typed int, uint and int.
		/// </summary>
		[ DispIdAttribute(118) ] int GeometryType { [MethodImpl(MethodImplOptions.InternalCall)][DispId(118)] get; }

		[ DispIdAttribute(119) ] uint ScopedType { [MethodImpl(MethodImplOptions.InternalCall)][DispId(119)] get; }

		[ DispIdAttribute(120) ] int AnsBCType { [MethodImpl(MethodImplOptions.InternalCall)][DispId(120)] get; }

        /// <summary>
        /// Indexed getter returning IDispatch at id 121. The parameter name starts with an
        /// upper-case letter, which matters only to callers that pass it by name.
        /// </summary>
        [DispIdAttribute(121)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_LoadVariation([In] int ComponentPosition);

		/// <summary>
		/// Unlike the get_ members, this is an ordinary method name, so late-bound callers see it
		/// as a method at id 128 rather than a property.
		/// </summary>
		[ DispIdAttribute(128) ] [MethodImpl(MethodImplOptions.InternalCall)] [return:MarshalAs(UnmanagedType.BStr)]
		string GetDisplayString([In] int dispid);

		/// <summary>
		/// get_ and set_ActiveAtLoadStep share id 127. The step number is a uint and the setter's
		/// bool comes last, in the propput order.
		/// </summary>
		[ DispIdAttribute(127) ] [MethodImpl(MethodImplOptions.InternalCall)] bool get_ActiveAtLoadStep([In] uint stepNumber);

		[ DispIdAttribute(127) ] [MethodImpl(MethodImplOptions.InternalCall)] void set_ActiveAtLoadStep([In] uint stepNumber, [In] bool bActive);

		/// <summary>
		/// Both by-dispid getters take the same int argument. One returns an int, the other a BSTR.
		/// </summary>
		[ DispIdAttribute(123) ] [MethodImpl(MethodImplOptions.InternalCall)] int get_UnitTypeByDispid([In] int dispid);

		[ DispIdAttribute(124) ] [MethodImpl(MethodImplOptions.InternalCall)] [return:MarshalAs(UnmanagedType.BStr)]
		string get_UnitStringByDispid([In] int dispid);

		[ DispIdAttribute(125) ] double FluidDensity { [MethodImpl(MethodImplOptions.InternalCall)][DispId(125)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(125)] [param:In] set; }

		[ DispIdAttribute(129) ] [MethodImpl(MethodImplOptions.InternalCall)] int get_DataViewType([In] int iAnsBCLVType);

		/// <summary>
		/// Two-argument indexed property at id 130: an int and a uint step. The matching setter
		/// adds the bool as its third and last parameter.
		/// </summary>
		[ DispIdAttribute(130) ] [MethodImpl(MethodImplOptions.InternalCall)]
		bool get_ComponentActiveAtLoadStep([In] int iAnsBCLVType, [In] uint stepNumber);

		[ DispIdAttribute(130) ] [MethodImpl(MethodImplOptions.InternalCall)] void set_ComponentActiveAtLoadStep([In] int iAnsBCLVType, [In] uint stepNumber, [In] bool bActive);

		[ DispIdAttribute(131) ] [MethodImpl(MethodImplOptions.InternalCall)] [return:MarshalAs(UnmanagedType.BStr)]
		string get_ParamNameByDispid([In] int dispid);

		/// <summary>
		/// The read-write ints and doubles from here through UseInternalNodes each have their own
		/// id in the 132 to 149 range.
		/// </summary>
		[ DispIdAttribute(132) ] int BodyAssignedTo { [MethodImpl(MethodImplOptions.InternalCall)][DispId(132)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(132)] [param:In] set; }

		[ DispIdAttribute(135) ] int TabularDataIndependentVariable { [MethodImpl(MethodImplOptions.InternalCall)][DispId(135)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(135)] [param:In] set; }

		[ DispIdAttribute(136) ] int GraphControlsXAxis { [MethodImpl(MethodImplOptions.InternalCall)][DispId(136)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(136)] [param:In] set; }

		[ DispIdAttribute(141) ] double PinballSize { [MethodImpl(MethodImplOptions.InternalCall)][DispId(141)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(141)] [param:In] set; }

		[ DispIdAttribute(148) ] [MethodImpl(MethodImplOptions.InternalCall)] int get_LoadVariationDataType([In] int iAnsBCLVType);

		[ DispIdAttribute(145) ] double FunctionRangeMin { [MethodImpl(MethodImplOptions.InternalCall)][DispId(145)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(145)] [param:In] set; }

		[ DispIdAttribute(146) ] double FunctionRangeMax { [MethodImpl(MethodImplOptions.InternalCall)][DispId(146)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(146)] [param:In] set; }

		[ DispIdAttribute(147) ] int FunctionNumberOfSegments { [MethodImpl(MethodImplOptions.InternalCall)][DispId(147)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(147)] [param:In] set; }

		[ DispIdAttribute(149) ] bool UseInternalNodes { [MethodImpl(MethodImplOptions.InternalCall)][DispId(149)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(149)] [param:In] set; }

		/// <summary>
		/// Unlike its neighbours it has no DispId attribute and no setter. Nothing here fixes its
		/// dispatch id, but it still takes the vtable slot between UseInternalNodes and
		/// DetonationTime, so moving it shifts every later member.
		/// </summary>
		bool DispVectorDisplay { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		[ DispIdAttribute(153) ] double DetonationTime { [MethodImpl(MethodImplOptions.InternalCall)][DispId(153)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(153)] [param:In] set; }

		[ DispIdAttribute(154) ] DSObjectTypes.DSInstantBurnEnum InstantBurnEnum { [MethodImpl(MethodImplOptions.InternalCall)][DispId(154)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(154)] [param:In] set; }

		/// <summary>
		/// PipeLoadingType and FEFlagValue follow the same pattern as the other settable enum and
		/// int properties.
		/// </summary>
		[ DispIdAttribute(155) ] DSObjectTypes.DSPipeLoadingType PipeLoadingType { [MethodImpl(MethodImplOptions.InternalCall)][DispId(155)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(155)] [param:In] set; }

		[ DispIdAttribute(156) ] int FEFlagValue { [MethodImpl(MethodImplOptions.InternalCall)][DispId(156)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(156)] [param:In] set; }

		/// <summary>
		/// The tag members use ids 10002 to 10006, apart from the rest. get_Tag and set_Tag share
		/// 10006 and take a uint index, with the new BSTR value last on the setter.
		/// </summary>
		[ DispIdAttribute(10006) ] [MethodImpl(MethodImplOptions.InternalCall)] [return:MarshalAs(UnmanagedType.BStr)]
		string get_Tag([In] uint index);

		[ DispIdAttribute(10006) ] [MethodImpl(MethodImplOptions.InternalCall)] void set_Tag([In] uint index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

		/// <summary>
		/// AddTag and RemoveTag are plain methods taking a BSTR. get_IsTagInUse is a parameterized
		/// property keyed by a string rather than an index.
		/// </summary>
		[ DispIdAttribute(10003) ] [MethodImpl(MethodImplOptions.InternalCall)] void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);

		[ DispIdAttribute(10004) ] [MethodImpl(MethodImplOptions.InternalCall)] void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);

		[ DispIdAttribute(10005) ] [MethodImpl(MethodImplOptions.InternalCall)] bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);

		/// <summary>
		/// Read-only uint count. It has the same type as the index get_Tag takes, so a loop over
		/// tags needs no cast.
		/// </summary>
		[ DispIdAttribute(10002) ] uint TagCount { [MethodImpl(MethodImplOptions.InternalCall)][DispId(10002)] get; }

		[ DispIdAttribute(158) ] int FSIExportType { [MethodImpl(MethodImplOptions.InternalCall)][DispId(158)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(158)] [param:In] set; }

		/// <summary>
		/// A no-argument action at id 159. Failure shows only as an exception.
		/// </summary>
		[ DispIdAttribute(159) ] [MethodImpl(MethodImplOptions.InternalCall)] void PromoteRemotePoint();

		/// <summary>
		/// From here to SynchronousRatio, each member is a read-write enum, int, bool or double
		/// property, with ids 160 to 168.
		/// </summary>
		[ DispIdAttribute(160) ] DSObjectTypes.DiagOrCons ConvectionMatrix { [MethodImpl(MethodImplOptions.InternalCall)][DispId(160)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(160)] [param:In] set; }

		[ DispIdAttribute(161) ] int RadiationEnclosureType { [MethodImpl(MethodImplOptions.InternalCall)][DispId(161)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(161)] [param:In] set; }

		[ DispIdAttribute(162) ] DSObjectTypes.DSFSIDataToTransferType FSIDataToTransfer { [MethodImpl(MethodImplOptions.InternalCall)][DispId(162)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(162)] [param:In] set; }

		[ DispIdAttribute(166) ] bool FollowerLoad { [MethodImpl(MethodImplOptions.InternalCall)][DispId(166)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(166)] [param:In] set; }

		[ DispIdAttribute(167) ] bool CalculatedFromUnbalancedMass { [MethodImpl(MethodImplOptions.InternalCall)][DispId(167)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(167)] [param:In] set; }

		[ DispIdAttribute(168) ] double SynchronousRatio { [MethodImpl(MethodImplOptions.InternalCall)][DispId(168)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(168)] [param:In] set; }

		[ DispIdAttribute(169) ] double UnbalancedMassMagnitude { [MethodImpl(MethodImplOptions.InternalCall)][DispId(169)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(169)] [param:In] set; }

		[ DispIdAttribute(170) ] double UnbalancedForceMagnitude { [MethodImpl(MethodImplOptions.InternalCall)][DispId(170)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(170)] [param:In] set; }

		/// <summary>
		/// The six axis location and component values starting here are read-only doubles at ids
		/// 171 to 176. Only UnbalancedForceRotatingRadius in this group has a setter.
		/// </summary>
		[ DispIdAttribute(171) ] double UnbalancedForceAxisLocationX { [MethodImpl(MethodImplOptions.InternalCall)][DispId(171)] get; }

		[ DispIdAttribute(172) ] double UnbalancedForceAxisLocationY { [MethodImpl(MethodImplOptions.InternalCall)][DispId(172)] get; }

		[ DispIdAttribute(173) ] double UnbalancedForceAxisLocationZ { [MethodImpl(MethodImplOptions.InternalCall)][DispId(173)] get; }

		[ DispIdAttribute(174) ] double UnbalancedForceAxisComponentX { [MethodImpl(MethodImplOptions.InternalCall)][DispId(174)] get; }

		[ DispIdAttribute(175) ] double UnbalancedForceAxisComponentY { [MethodImpl(MethodImplOptions.InternalCall)][DispId(175)] get; }

		[ DispIdAttribute(176) ] double UnbalancedForceAxisComponentZ { [MethodImpl(MethodImplOptions.InternalCall)][DispId(176)] get; }

		[ DispIdAttribute(177) ] double UnbalancedForceRotatingRadius { [MethodImpl(MethodImplOptions.InternalCall)][DispId(177)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(177)] [param:In] set; }

		/// <summary>
		/// The three hit point locations are read-only doubles. UnbalancedForceHitPointNodeId at id
		/// 184 is a read-only int.
		/// </summary>
		[ DispIdAttribute(178) ] double UnbalancedForceHitPointLocationX { [MethodImpl(MethodImplOptions.InternalCall)][DispId(178)] get; }

		[ DispIdAttribute(179) ] double UnbalancedForceHitPointLocationY { [MethodImpl(MethodImplOptions.InternalCall)][DispId(179)] get; }

		[ DispIdAttribute(180) ] double UnbalancedForceHitPointLocationZ { [MethodImpl(MethodImplOptions.InternalCall)][DispId(180)] get; }

		/// <summary>
		/// BodyScopingDefineBy, BodyScopingComponentSelection and BodyScopingGeometrySelection
		/// mirror GeometryDefineBy, ComponentSelection and GeometrySelection at their own ids 181
		/// to 183, and the last of the three is again write-only.
		/// </summary>
		[ DispIdAttribute(181) ] DSObjectTypes.DSGeometryDefineByType BodyScopingDefineBy { [MethodImpl(MethodImplOptions.InternalCall)][DispId(181)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(181)] [param:In] set; }

		[ DispIdAttribute(182) ] int BodyScopingComponentSelection { [MethodImpl(MethodImplOptions.InternalCall)][DispId(182)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(182)] [param:In] set; }

		[ DispIdAttribute(183) ]
		object BodyScopingGeometrySelection { [MethodImpl(MethodImplOptions.InternalCall)][DispId(183)] [param:In][param: MarshalAs(UnmanagedType.IDispatch)] set; }

		[ DispIdAttribute(184) ] int UnbalancedForceHitPointNodeId { [MethodImpl(MethodImplOptions.InternalCall)][DispId(184)] get; }

		/// <summary>
		/// A VARIANT-valued property, separate from the double PhaseAngle at id 60. Setting one
		/// does not go through the other's id.
		/// </summary>
		[ DispIdAttribute(185) ]
		object PhaseAngleNew { [MethodImpl(MethodImplOptions.InternalCall)][DispId(185)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(185)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		[ DispIdAttribute(186) ]
		object PhaseAngleX { [MethodImpl(MethodImplOptions.InternalCall)][DispId(186)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(186)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		[ DispIdAttribute(187) ]
		object PhaseAngleY { [MethodImpl(MethodImplOptions.InternalCall)][DispId(187)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(187)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		[ DispIdAttribute(188) ]
		object PhaseAngleZ { [MethodImpl(MethodImplOptions.InternalCall)][DispId(188)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(188)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		/// <summary>
		/// The four Imag properties, ids 189 to 192, are VARIANT-valued, next to the real-valued
		/// Magnitude and ComponentX through Z.
		/// </summary>
		[ DispIdAttribute(189) ]
		object MagnitudeImag { [MethodImpl(MethodImplOptions.InternalCall)][DispId(189)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(189)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		[ DispIdAttribute(190) ]
		object ComponentXImag { [MethodImpl(MethodImplOptions.InternalCall)][DispId(190)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(190)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		[ DispIdAttribute(191) ]
		object ComponentYImag { [MethodImpl(MethodImplOptions.InternalCall)][DispId(191)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(191)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		[ DispIdAttribute(192) ]
		object ComponentZImag { [MethodImpl(MethodImplOptions.InternalCall)][DispId(192)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(192)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		/// <summary>
		/// Unlike the object-typed returns, this one is typed: MarshalAs Interface returns the COM
		/// pointer already cast to the collection interface, so no further cast is needed. The
		/// frequency is passed by value as a double.
		/// </summary>
		[ DispIdAttribute(193) ] [MethodImpl(MethodImplOptions.InternalCall)] [return:MarshalAs(UnmanagedType.Interface)]
		AnsCoreObjects.IAnsDoubleColl get_AmplitudePhaseAtFreq([In] double dRequestedFreq);

		[ DispIdAttribute(194) ] bool IsManualHitPointSelection { [MethodImpl(MethodImplOptions.InternalCall)][DispId(194)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(194)] [param:In] set; }

		/// <summary>
		/// A uint remote point selection at id 195, typed like RemotePointSelection at 138.
		/// </summary>
		[ DispIdAttribute(195) ] uint UnbalancedForceHitPointRemotePointSelection { [MethodImpl(MethodImplOptions.InternalCall)][DispId(195)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(195)] [param:In] set; }

		[ DispIdAttribute(196) ] bool IsBaseExcitation { [MethodImpl(MethodImplOptions.InternalCall)][DispId(196)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(196)] [param:In] set; }

		[ DispIdAttribute(197) ] bool IsAbsoluteResult { [MethodImpl(MethodImplOptions.InternalCall)][DispId(197)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(197)] [param:In] set; }

		[ DispIdAttribute(198) ] int BoundaryConditionSelection { [MethodImpl(MethodImplOptions.InternalCall)][DispId(198)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(198)] [param:In] set; }

		[ DispIdAttribute(199) ] DSObjectTypes.NormalOrientationType BaseExcitationDirection { [MethodImpl(MethodImplOptions.InternalCall)][DispId(199)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(199)] [param:In] set; }

		/// <summary>
		/// Read-write BSTR, marshalled the same way as Name.
		/// </summary>
		[ DispIdAttribute(200) ]
		string BeamMaterialName { [MethodImpl(MethodImplOptions.InternalCall)][DispId(200)] [return:MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(200)] [param:In][param: MarshalAs(UnmanagedType.BStr)] set; }

		/// <summary>
		/// Dispatch id 202 is declared before BeamRadius at 201, another case where slot order and
		/// id order differ.
		/// </summary>
		[ DispIdAttribute(202) ] [MethodImpl(MethodImplOptions.InternalCall)] void UncheckRemotePointRelatedParameters();

		[ DispIdAttribute(201) ] double BeamRadius { [MethodImpl(MethodImplOptions.InternalCall)][DispId(201)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(201)] [param:In] set; }

		[ DispIdAttribute(203) ] DSObjectTypes.LoadAppliedByType AppliedBy { [MethodImpl(MethodImplOptions.InternalCall)][DispId(203)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(203)] [param:In] set; }

		[ DispIdAttribute(204) ] bool IsGeneratedLoadReadOnly { [MethodImpl(MethodImplOptions.InternalCall)][DispId(204)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(204)] [param:In] set; }

		/// <summary>
		/// The target property is chosen at run time by its name string, and the value crosses as a
		/// VARIANT, so the managed side checks neither the name nor the value's type. The step is
		/// an int, while other step arguments here are uint.
		/// </summary>
		[ DispIdAttribute(205) ] [MethodImpl(MethodImplOptions.InternalCall)] void SetPropertyByStep([In] int step, [In][MarshalAs(UnmanagedType.BStr)] string propertyName, [In][MarshalAs(UnmanagedType.Struct)] object newVal);

		/// <summary>
		/// Resistance, Reactance and AbsorptionCoefficient are VARIANT-valued at ids 206 to 208.
		/// </summary>
		[ DispIdAttribute(206) ]
		object Resistance { [MethodImpl(MethodImplOptions.InternalCall)][DispId(206)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(206)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		[ DispIdAttribute(207) ]
		object Reactance { [MethodImpl(MethodImplOptions.InternalCall)][DispId(207)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(207)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		[ DispIdAttribute(208) ]
		object AbsorptionCoefficient { [MethodImpl(MethodImplOptions.InternalCall)][DispId(208)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(208)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		[ DispIdAttribute(209) ] bool IsAcousticTemperature { [MethodImpl(MethodImplOptions.InternalCall)][DispId(209)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(209)] [param:In] set; }

		[ DispIdAttribute(210) ] double Frequency { [MethodImpl(MethodImplOptions.InternalCall)][DispId(210)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(210)] [param:In] set; }

		/// <summary>
		/// IsAcousticLoad and IsAcousticBC are bool methods at 211 and 212. IsAcousticExcitation
		/// and IsAcoustic appear later at 263 and 264.
		/// </summary>
		[ DispIdAttribute(211) ] [MethodImpl(MethodImplOptions.InternalCall)] bool IsAcousticLoad();

		[ DispIdAttribute(212) ] [MethodImpl(MethodImplOptions.InternalCall)] bool IsAcousticBC();

		[ DispIdAttribute(213) ] int AcousticPortNumber { [MethodImpl(MethodImplOptions.InternalCall)][DispId(213)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(213)] [param:In] set; }

		/// <summary>
		/// InsideSurfaceBodies members follow the define-by, write-only selection and component
		/// selection pattern used for geometry scoping, at ids 214 to 216.
		/// </summary>
		[ DispIdAttribute(214) ] DSObjectTypes.DSGeometryDefineByType InsideSurfaceBodiesDefineBy { [MethodImpl(MethodImplOptions.InternalCall)][DispId(214)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(214)] [param:In] set; }

		[ DispIdAttribute(215) ]
		object InsideSurfaceBodiesGeometrySelection { [MethodImpl(MethodImplOptions.InternalCall)][DispId(215)] [param:In][param: MarshalAs(UnmanagedType.IDispatch)] set; }

		[ DispIdAttribute(216) ] int InsideSurfaceBodiesComponentSelection { [MethodImpl(MethodImplOptions.InternalCall)][DispId(216)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(216)] [param:In] set; }

		/// <summary>
		/// PortPosition at 218 is declared before PortBehavior at 217, so here too the id does not
		/// fix the position.
		/// </summary>
		[ DispIdAttribute(218) ] DSObjectTypes.DSAcousticPortPosition PortPosition { [MethodImpl(MethodImplOptions.InternalCall)][DispId(218)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(218)] [param:In] set; }

		[ DispIdAttribute(217) ] DSObjectTypes.DSAcousticPortBehavior PortBehavior { [MethodImpl(MethodImplOptions.InternalCall)][DispId(217)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(217)] [param:In] set; }

		/// <summary>
		/// Dispatch id 268 sits between 217 and 219. The late-bound id and the vtable slot are
		/// independent.
		/// </summary>
		[ DispIdAttribute(268) ] DSObjectTypes.DSTransferAdmittanceModelType TransferAdmittanceModelType { [MethodImpl(MethodImplOptions.InternalCall)][DispId(268)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(268)] [param:In] set; }

		/// <summary>
		/// Port selections are uint at ids 219 and 226. The VARIANT-valued admittance terms between
		/// them run from 220 to 225.
		/// </summary>
		[ DispIdAttribute(219) ] uint TransferAdmittancePort1Selection { [MethodImpl(MethodImplOptions.InternalCall)][DispId(219)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(219)] [param:In] set; }

		/// <summary>
		/// The TransferAdmittance values from here through RatioOfInnerAndOuterRadius are
		/// VARIANT-valued, read and write. Ids 220 to 232 come first, then 269 to 274, in
		/// declaration order.
		/// </summary>
		[ DispIdAttribute(220) ]
		object TransferAdmittanceY11Real { [MethodImpl(MethodImplOptions.InternalCall)][DispId(220)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(220)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		[ DispIdAttribute(221) ]
		object TransferAdmittanceY11Imag { [MethodImpl(MethodImplOptions.InternalCall)][DispId(221)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(221)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		[ DispIdAttribute(222) ]
		object TransferAdmittanceY12Real { [MethodImpl(MethodImplOptions.InternalCall)][DispId(222)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(222)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		[ DispIdAttribute(223) ]
		object TransferAdmittanceY12Imag { [MethodImpl(MethodImplOptions.InternalCall)][DispId(223)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(223)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		[ DispIdAttribute(224) ]
		object TransferAdmittanceAlpha1Real { [MethodImpl(MethodImplOptions.InternalCall)][DispId(224)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(224)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		[ DispIdAttribute(225) ]
		object TransferAdmittanceAlpha1Imag { [MethodImpl(MethodImplOptions.InternalCall)][DispId(225)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(225)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		[ DispIdAttribute(226) ] uint TransferAdmittancePort2Selection { [MethodImpl(MethodImplOptions.InternalCall)][DispId(226)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(226)] [param:In] set; }

		[ DispIdAttribute(227) ]
		object TransferAdmittanceY21Real { [MethodImpl(MethodImplOptions.InternalCall)][DispId(227)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(227)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		[ DispIdAttribute(228) ]
		object TransferAdmittanceY21Imag { [MethodImpl(MethodImplOptions.InternalCall)][DispId(228)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(228)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		[ DispIdAttribute(229) ]
		object TransferAdmittanceY22Real { [MethodImpl(MethodImplOptions.InternalCall)][DispId(229)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(229)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		[ DispIdAttribute(230) ]
		object TransferAdmittanceY22Imag { [MethodImpl(MethodImplOptions.InternalCall)][DispId(230)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(230)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		[ DispIdAttribute(231) ]
		object TransferAdmittanceAlpha2Real { [MethodImpl(MethodImplOptions.InternalCall)][DispId(231)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(231)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		[ DispIdAttribute(232) ]
		object TransferAdmittanceAlpha2Imag { [MethodImpl(MethodImplOptions.InternalCall)][DispId(232)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(232)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		[ DispIdAttribute(269) ]
		object TransferAdmittanceHoleRadius { [MethodImpl(MethodImplOptions.InternalCall)][DispId(269)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(269)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		[ DispIdAttribute(270) ]
		object TransferAdmittanceGridPeriod { [MethodImpl(MethodImplOptions.InternalCall)][DispId(270)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(270)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		[ DispIdAttribute(271) ]
		object TransferAdmittanceStructureThickness { [MethodImpl(MethodImplOptions.InternalCall)][DispId(271)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(271)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		[ DispIdAttribute(272) ]
		object TransferAdmittanceMassDensity { [MethodImpl(MethodImplOptions.InternalCall)][DispId(272)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(272)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		[ DispIdAttribute(273) ]
		object TransferAdmittanceDynamicViscosity { [MethodImpl(MethodImplOptions.InternalCall)][DispId(273)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(273)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		[ DispIdAttribute(274) ]
		object TransferAdmittanceRatioOfInnerAndOuterRadius { [MethodImpl(MethodImplOptions.InternalCall)][DispId(274)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(274)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		/// <summary>
		/// The LowReducedFrequency model enum at 276 is followed by four VARIANT-valued dimensions
		/// at ids 277 to 280.
		/// </summary>
		[ DispIdAttribute(276) ] DSObjectTypes.DSLowReducedFrequencyModelType LowReducedFrequencyModelType { [MethodImpl(MethodImplOptions.InternalCall)][DispId(276)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(276)] [param:In] set; }

		[ DispIdAttribute(277) ]
		object LowReducedFrequencyThicknessOfLayer { [MethodImpl(MethodImplOptions.InternalCall)][DispId(277)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(277)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		[ DispIdAttribute(278) ]
		object LowReducedFrequencyWidthOfRectangle { [MethodImpl(MethodImplOptions.InternalCall)][DispId(278)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(278)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		[ DispIdAttribute(279) ]
		object LowReducedFrequencyHeightOfRectangle { [MethodImpl(MethodImplOptions.InternalCall)][DispId(279)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(279)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		[ DispIdAttribute(280) ]
		object LowReducedFrequencyRadiusOfCircle { [MethodImpl(MethodImplOptions.InternalCall)][DispId(280)] [return:MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(280)] [param:In][param: MarshalAs(UnmanagedType.Struct)] set; }

		/// <summary>
		/// From here through PortAttribution, each member is a read-write double, int, enum or bool
		/// property, with ids 233 to 262 in rising order.
		/// </summary>
		[ DispIdAttribute(233) ] double RadiusOfReferenceSphere { [MethodImpl(MethodImplOptions.InternalCall)][DispId(233)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(233)] [param:In] set; }

		[ DispIdAttribute(234) ] double ReferencePowerSpectralDensity { [MethodImpl(MethodImplOptions.InternalCall)][DispId(234)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(234)] [param:In] set; }

		[ DispIdAttribute(235) ] double MaximumIncidentAngle { [MethodImpl(MethodImplOptions.InternalCall)][DispId(235)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(235)] [param:In] set; }

		/// <summary>
		/// The int counts here and at NoOfRandomSamplings and FrequencyOfNormConvergenceCheck are
		/// signed. Negative values are not rejected on the managed side.
		/// </summary>
		[ DispIdAttribute(236) ] int NoOfDivisionsOnReferenceSphere { [MethodImpl(MethodImplOptions.InternalCall)][DispId(236)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(236)] [param:In] set; }

		[ DispIdAttribute(237) ] DSObjectTypes.DSRandomSamplingOption RandomSamplingType { [MethodImpl(MethodImplOptions.InternalCall)][DispId(237)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(237)] [param:In] set; }

		[ DispIdAttribute(238) ] int NoOfRandomSamplings { [MethodImpl(MethodImplOptions.InternalCall)][DispId(238)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(238)] [param:In] set; }

		[ DispIdAttribute(239) ] double NormConvergenceTolerance { [MethodImpl(MethodImplOptions.InternalCall)][DispId(239)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(239)] [param:In] set; }

		[ DispIdAttribute(240) ] int FrequencyOfNormConvergenceCheck { [MethodImpl(MethodImplOptions.InternalCall)][DispId(240)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(240)] [param:In] set; }

		[ DispIdAttribute(241) ] int WaveNumber { [MethodImpl(MethodImplOptions.InternalCall)][DispId(241)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(241)] [param:In] set; }

		[ DispIdAttribute(242) ] DSObjectTypes.DSAcousticWaveType WaveSourceType { [MethodImpl(MethodImplOptions.InternalCall)][DispId(242)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(242)] [param:In] set; }

		[ DispIdAttribute(243) ] DSObjectTypes.DSAcousticWaveExcitationType WaveExcitationType { [MethodImpl(MethodImplOptions.InternalCall)][DispId(243)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(243)] [param:In] set; }

		[ DispIdAttribute(244) ] DSObjectTypes.DSAcousticIncidentWaveLocation IncidentWaveLocation { [MethodImpl(MethodImplOptions.InternalCall)][DispId(244)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(244)] [param:In] set; }

		[ DispIdAttribute(245) ] double AnglePhi { [MethodImpl(MethodImplOptions.InternalCall)][DispId(245)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(245)] [param:In] set; }

		[ DispIdAttribute(246) ] double AngleTheta { [MethodImpl(MethodImplOptions.InternalCall)][DispId(246)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(246)] [param:In] set; }

		[ DispIdAttribute(247) ] double RadiusOfPulsatingSphere { [MethodImpl(MethodImplOptions.InternalCall)][DispId(247)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(247)] [param:In] set; }

		[ DispIdAttribute(248) ] double DipoleLength { [MethodImpl(MethodImplOptions.InternalCall)][DispId(248)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(248)] [param:In] set; }

		[ DispIdAttribute(249) ] double XComponentOfUnitDipoleVector { [MethodImpl(MethodImplOptions.InternalCall)][DispId(249)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(249)] [param:In] set; }

		[ DispIdAttribute(250) ] double YComponentOfUnitDipoleVector { [MethodImpl(MethodImplOptions.InternalCall)][DispId(250)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(250)] [param:In] set; }

		[ DispIdAttribute(251) ] double ZComponentOfUnitDipoleVector { [MethodImpl(MethodImplOptions.InternalCall)][DispId(251)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(251)] [param:In] set; }

		[ DispIdAttribute(252) ] double Width { [MethodImpl(MethodImplOptions.InternalCall)][DispId(252)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(252)] [param:In] set; }

		[ DispIdAttribute(253) ] double Height { [MethodImpl(MethodImplOptions.InternalCall)][DispId(253)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(253)] [param:In] set; }

		[ DispIdAttribute(254) ] double Radius { [MethodImpl(MethodImplOptions.InternalCall)][DispId(254)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(254)] [param:In] set; }

		[ DispIdAttribute(255) ] double InnerRadius { [MethodImpl(MethodImplOptions.InternalCall)][DispId(255)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(255)] [param:In] set; }

		[ DispIdAttribute(256) ] double OuterRadius { [MethodImpl(MethodImplOptions.InternalCall)][DispId(256)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(256)] [param:In] set; }

		[ DispIdAttribute(257) ] int ModeIndex1 { [MethodImpl(MethodImplOptions.InternalCall)][DispId(257)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(257)] [param:In] set; }

		[ DispIdAttribute(258) ] int ModeIndex2 { [MethodImpl(MethodImplOptions.InternalCall)][DispId(258)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(258)] [param:In] set; }

		/// <summary>
		/// Typed with DSAutoOrMan at id 259. It is separate from RadiusOfReferenceSphere at id 233.
		/// </summary>
		[ DispIdAttribute(259) ] DSObjectTypes.DSAutoOrMan RadiusOfReferenceSphereDefineBy { [MethodImpl(MethodImplOptions.InternalCall)][DispId(259)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(259)] [param:In] set; }

		[ DispIdAttribute(260) ] bool CalculateIncidentPower { [MethodImpl(MethodImplOptions.InternalCall)][DispId(260)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(260)] [param:In] set; }

		[ DispIdAttribute(261) ] bool PressureExcitation { [MethodImpl(MethodImplOptions.InternalCall)][DispId(261)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(261)] [param:In] set; }

		[ DispIdAttribute(262) ] DSObjectTypes.DSAcousticPortAttribution PortAttribution { [MethodImpl(MethodImplOptions.InternalCall)][DispId(262)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(262)] [param:In] set; }

		[ DispIdAttribute(263) ] [MethodImpl(MethodImplOptions.InternalCall)] bool IsAcousticExcitation();

		/// <summary>
		/// Dispatch id 324 is declared here, between 263 and 265. FSIPhysicsTypeDataToTransfer at
		/// 322 returns the same enum type as a read-only property.
		/// </summary>
		[ DispIdAttribute(324) ] [MethodImpl(MethodImplOptions.InternalCall)] DSObjectTypes.DSPhysicsType GetLoadPhysics();

		/// <summary>
		/// Read-write BSTR property. EDAMaterialTransferId next is a read-only BSTR.
		/// </summary>
		[ DispIdAttribute(265) ] string BaseMediumMaterialName { [MethodImpl(MethodImplOptions.InternalCall)][DispId(265)] [return:MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(265)] [param:In][param: MarshalAs(UnmanagedType.BStr)] set; }

		[ DispIdAttribute(266) ] string EDAMaterialTransferId { [MethodImpl(MethodImplOptions.InternalCall)][DispId(266)] [return:MarshalAs(UnmanagedType.BStr)] get; }

		/// <summary>
		/// The members from here through RpmSelection are read-write enum, double, int or bool
		/// properties, with ids 275 and 281 to 298.
		/// </summary>
		[ DispIdAttribute(275) ] DSObjectTypes.DSEMTStiffnessMethod EMTStiffnessMethod { [MethodImpl(MethodImplOptions.InternalCall)][DispId(275)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(275)] [param:In] set; }

		[ DispIdAttribute(281) ] DSObjectTypes.DSLoadingApplicationType LoadingApplicationType { [MethodImpl(MethodImplOptions.InternalCall)][DispId(281)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(281)] [param:In] set; }

		[ DispIdAttribute(282) ] DSObjectTypes.DSBeamSolutionTypeEnum BeamSolutionTypeEnum { [MethodImpl(MethodImplOptions.InternalCall)][DispId(282)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(282)] [param:In] set; }

		[ DispIdAttribute(283) ] double BeamTimeStepSafetyFactor { [MethodImpl(MethodImplOptions.InternalCall)][DispId(283)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(283)] [param:In] set; }

		[ DispIdAttribute(284) ] int ShellSublayers { [MethodImpl(MethodImplOptions.InternalCall)][DispId(284)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(284)] [param:In] set; }

		[ DispIdAttribute(285) ] double ShellShearCorrectionFactor { [MethodImpl(MethodImplOptions.InternalCall)][DispId(285)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(285)] [param:In] set; }

		[ DispIdAttribute(286) ] DSObjectTypes.DSShellBWCWarpCorrectionEnum ShellBWCWarpCorrectionEnum { [MethodImpl(MethodImplOptions.InternalCall)][DispId(286)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(286)] [param:In] set; }

		[ DispIdAttribute(287) ] DSObjectTypes.DSShellThicknessUpdateEnum ShellThicknessUpdateEnum { [MethodImpl(MethodImplOptions.InternalCall)][DispId(287)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(287)] [param:In] set; }

		[ DispIdAttribute(288) ] DSObjectTypes.DSShellInertiaUpdateEnum ShellInertiaUpdateEnum { [MethodImpl(MethodImplOptions.InternalCall)][DispId(288)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(288)] [param:In] set; }

		[ DispIdAttribute(289) ] DSObjectTypes.DSTetIntegrationTypeEnum TetIntegrationTypeEnum { [MethodImpl(MethodImplOptions.InternalCall)][DispId(289)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(289)] [param:In] set; }

		[ DispIdAttribute(290) ] double PusoStabilityCoeff { [MethodImpl(MethodImplOptions.InternalCall)][DispId(290)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(290)] [param:In] set; }

		[ DispIdAttribute(291) ] DSObjectTypes.DSHexIntegrationTypeEnum HexIntegrationTypeEnum { [MethodImpl(MethodImplOptions.InternalCall)][DispId(291)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(291)] [param:In] set; }

		[ DispIdAttribute(292) ] DSObjectTypes.DSHourglassDampingTypeEnum HourglassDampingTypeEnum { [MethodImpl(MethodImplOptions.InternalCall)][DispId(292)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(292)] [param:In] set; }

		[ DispIdAttribute(293) ] double StiffnessCoeff { [MethodImpl(MethodImplOptions.InternalCall)][DispId(293)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(293)] [param:In] set; }

		[ DispIdAttribute(294) ] double ViscousCoeff { [MethodImpl(MethodImplOptions.InternalCall)][DispId(294)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(294)] [param:In] set; }

		[ DispIdAttribute(295) ] double ViscousCoeffFB { [MethodImpl(MethodImplOptions.InternalCall)][DispId(295)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(295)] [param:In] set; }

		[ DispIdAttribute(296) ] DSObjectTypes.DSArtificialViscosityForShellsEnum ArtificialViscosityForShellsEnum { [MethodImpl(MethodImplOptions.InternalCall)][DispId(296)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(296)] [param:In] set; }

		[ DispIdAttribute(297) ] bool RpmVarying { [MethodImpl(MethodImplOptions.InternalCall)][DispId(297)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(297)] [param:In] set; }

		[ DispIdAttribute(298) ] double RpmSelection { [MethodImpl(MethodImplOptions.InternalCall)][DispId(298)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(298)] [param:In] set; }

		[ DispIdAttribute(322) ] DSObjectTypes.DSPhysicsType FSIPhysicsTypeDataToTransfer { [MethodImpl(MethodImplOptions.InternalCall)][DispId(322)] get; }

		/// <summary>
		/// ReverseDirectionForInverseSteps and DisplayConnectionLines are read-write bools at 302
		/// and 303.
		/// </summary>
		[ DispIdAttribute(302) ] bool ReverseDirectionForInverseSteps { [MethodImpl(MethodImplOptions.InternalCall)][DispId(302)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(302)] [param:In] set; }

		[ DispIdAttribute(303) ] bool DisplayConnectionLines { [MethodImpl(MethodImplOptions.InternalCall)][DispId(303)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(303)] [param:In] set; }

		[ DispIdAttribute(304) ] DSObjectTypes.DSLoadedAreaType LoadedAreaType { [MethodImpl(MethodImplOptions.InternalCall)][DispId(304)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(304)] [param:In] set; }

        /// <summary>
        /// Named like a setter but declared as an ordinary two-argument method, with no getter and
        /// no DispId. Both arguments are passed as the typed collection interface. It takes a
        /// vtable slot at this position like any other member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_RotatingForceAxis([In, MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsDoubleColl pLocation, [In, MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsDoubleColl pDirection);

        /// <summary>
        /// Laid out across several lines like RotationComponentX. The accessor attributes use
        /// DispIdAttribute, the same class as DispId.
        /// </summary>
        [DispIdAttribute(313)]
        DSObjectTypes.DSLimitBCDirectionEnum LimitBCDirectionEnum
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispIdAttribute(313)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispIdAttribute(313)]
            [param: In]
            set;
        }
        /// <summary>
        /// LimitBCMin and LimitBCMax, and the per-axis pairs after them, are independent doubles at
        /// ids 305 to 312. Nothing on the managed side checks that a minimum stays below its
        /// maximum.
        /// </summary>
        [ DispIdAttribute(305) ] double LimitBCMin { [MethodImpl(MethodImplOptions.InternalCall)][DispId(305)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(305)] [param:In] set; }

		[ DispIdAttribute(306) ] double LimitBCMax { [MethodImpl(MethodImplOptions.InternalCall)][DispId(306)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(306)] [param:In] set; }

		[ DispIdAttribute(307) ] double LimitBCMinX { [MethodImpl(MethodImplOptions.InternalCall)][DispId(307)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(307)] [param:In] set; }

		[ DispIdAttribute(308) ] double LimitBCMaxX { [MethodImpl(MethodImplOptions.InternalCall)][DispId(308)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(308)] [param:In] set; }

		[ DispIdAttribute(309) ] double LimitBCMinY { [MethodImpl(MethodImplOptions.InternalCall)][DispId(309)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(309)] [param:In] set; }

		[ DispIdAttribute(310) ] double LimitBCMaxY { [MethodImpl(MethodImplOptions.InternalCall)][DispId(310)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(310)] [param:In] set; }

		[ DispIdAttribute(311) ] double LimitBCMinZ { [MethodImpl(MethodImplOptions.InternalCall)][DispId(311)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(311)] [param:In] set; }

		[ DispIdAttribute(312) ] double LimitBCMaxZ { [MethodImpl(MethodImplOptions.InternalCall)][DispId(312)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(312)] [param:In] set; }

		/// <summary>
		/// Read-write BSTR at id 314.
		/// </summary>
		[ DispIdAttribute(314) ]
		string CFDPressureFile { [MethodImpl(MethodImplOptions.InternalCall)][DispId(314)] [return:MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(314)] [param:In][param: MarshalAs(UnmanagedType.BStr)] set; }

		/// <summary>
		/// A settable uint at id 315, typed like the other uint selections.
		/// </summary>
		[ DispIdAttribute(315) ] uint VoltageCouplingCondition { [MethodImpl(MethodImplOptions.InternalCall)][DispId(315)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(315)] [param:In] set; }

		/// <summary>
		/// Has no DispId, so it is reached early-bound through its vtable slot. It takes the enum
		/// that the read-only NonCyclicLoadingType property at id 316 returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Put_NonCyclicLoadingType([In] DSObjectTypes.DSNonCyclicLoadingType newVal);

		/// <summary>
		/// CyclicHarmonicIndex and CyclicSectorNumber are signed ints at 317 and 318, readable and
		/// writable.
		/// </summary>
		[ DispIdAttribute(317) ] int CyclicHarmonicIndex { [MethodImpl(MethodImplOptions.InternalCall)][DispId(317)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(317)] [param:In] set; }

		[ DispIdAttribute(318) ] int CyclicSectorNumber { [MethodImpl(MethodImplOptions.InternalCall)][DispId(318)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(318)] [param:In] set; }

		/// <summary>
		/// IsElectricLoad at 320 and IsThermalLoad at 301 are bool methods declared out of id
		/// order.
		/// </summary>
		[ DispIdAttribute(320) ] [MethodImpl(MethodImplOptions.InternalCall)] bool IsElectricLoad();

		[ DispIdAttribute(301) ] [MethodImpl(MethodImplOptions.InternalCall)] bool IsThermalLoad();

		/// <summary>
		/// Read-write enum at id 323.
		/// </summary>
		[ DispIdAttribute(323) ] DSObjectTypes.DSDynamicRelaxationBehaviorType DynamicRelaxationBehaviorType { [MethodImpl(MethodImplOptions.InternalCall)][DispId(323)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(323)] [param:In] set; }

		[ DispIdAttribute(264) ] [MethodImpl(MethodImplOptions.InternalCall)] bool IsAcoustic();

        /// <summary>
        /// Declared last, so it takes the final vtable slot. A new member added after it leaves
        /// every earlier slot where it is, while one inserted above shifts it.
        /// </summary>
        [DispIdAttribute(325)]
        int SharedRefBody
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispIdAttribute(325)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispIdAttribute(325)]
            [param: In]
            set;
        }
    }
}
