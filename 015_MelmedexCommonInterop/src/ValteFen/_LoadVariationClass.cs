/*
 * Declares a managed wrapper for a COM class: the Guid and ComImport attributes make `new
 * _LoadVariationClass()` ask COM to create the class with that CLSID, and every member is an
 * extern call that the runtime forwards to the COM object, so no logic runs in managed code.
 * Values cross the boundary according to the marshaling attributes: strings travel as BSTRs,
 * object parameters as VARIANTs or IDispatch pointers, and collections as COM interface pointers.
 * Many methods come in families that differ only in how a variable is identified (an enum value, a
 * key struct or a VARIANT collection) or in whether data moves as collection objects or as raw
 * memory through IntPtr and ref double.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.ValteFen;
/// <summary>
/// FCanCreate marks the type as creatable from its type library. ClassInterfaceType.None means no
/// class interface is generated, so late-bound clients reach these members only through
/// ILoadVariation and IIVariableData.
/// </summary>
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[Guid("8c3052c4-4b4e-4c48-8e0a-4b7697b3cb15")]
[ClassInterface(ClassInterfaceType.None)]
[ComImport]
public class _LoadVariationClass : ILoadVariation, IIVariableData
{
	/// <summary>
	/// The DispId is repeated on the property and on each accessor so both map to dispatch
	/// identifier 1. In COM interop a bool is marshaled as VARIANT_BOOL by default, so true crosses
	/// as -1 and false as 0.
	/// </summary>
	[DispId(1)]
	public virtual extern bool AllowSort
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		get;
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		[param: In]
		set;
	}

	/// <summary>
	/// Only a getter is declared, so managed code can read this flag but cannot assign it through
	/// this wrapper.
	/// </summary>
	[DispId(2)]
	public virtual extern bool CanParameterize
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		get;
	}

	[DispId(3)]
	public virtual extern bool DataAdded
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		get;
	}

	[DispId(4)]
	public virtual extern string Description
	{
		// On return the marshaler turns the native BSTR into a managed string and frees the native
		// copy, and a null BSTR arrives as null.
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(4)]
		get;
		// For the setter the marshaler allocates a temporary BSTR from the managed string and
		// frees it after the call, and passing null sends a null BSTR.
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[param: In]
		[param: MarshalAs(UnmanagedType.BStr)]
		set;
	}

	[DispId(5)]
	public virtual extern string Name
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(5)]
		get;
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		[param: In]
		[param: MarshalAs(UnmanagedType.BStr)]
		set;
	}

	/// <summary>
	/// This is a read-only signed int, so a count arrives as a plain 32-bit value with no unsigned
	/// conversion.
	/// </summary>
	[DispId(6)]
	public virtual extern int NumData
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		get;
	}

	/// <summary>
	/// IDispatch marshaling means any object assigned here must expose IDispatch or the call fails
	/// during marshaling. The getter hands back a runtime callable wrapper, or null for a null
	/// pointer.
	/// </summary>
	[DispId(7)]
	public virtual extern object Parent
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(7)]
		get;
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		[param: In]
		[param: MarshalAs(UnmanagedType.IDispatch)]
		set;
	}

	[DispId(8)]
	public virtual extern object UnitSystem
	{
		// Struct on an object return means a VARIANT: the marshaler unwraps it into the matching
		// managed value, for example VT_I4 becomes a boxed int and VT_EMPTY becomes null, so
		// callers must test the runtime type.
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(8)]
		get;
	}

	/// <summary>
	/// The first two parameters use the same IDispatch and VARIANT forms as getVariableData just
	/// below, so the same variable and unit-system arguments fit both calls. The append flag
	/// crosses as VARIANT_BOOL, and what it changes is decided inside the COM object.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(9)]
	public virtual extern void putVariableData([In][MarshalAs(UnmanagedType.IDispatch)] object pVal, [In][MarshalAs(UnmanagedType.Struct)] object pVarSys, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl pDblColl, [In] bool vbAppend);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[return: MarshalAs(UnmanagedType.Interface)]
	[DispId(10)]
	public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl getVariableData([In][MarshalAs(UnmanagedType.IDispatch)] object pVal, [In][MarshalAs(UnmanagedType.Struct)] object pVarSys, [In] bool vbUseVariation);

	/// <summary>
	/// The index is a uint, so a C# int index needs an explicit cast, and a negative int cast this
	/// way becomes a very large unsigned value instead of an error.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(11)]
	public virtual extern double getVariableValue([In][MarshalAs(UnmanagedType.IDispatch)] object pVariable, [In] uint ulIndex, [In][MarshalAs(UnmanagedType.Struct)] object vtUnitSystem, [In] bool vbUseVariation);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(12)]
	public virtual extern void putVariableValue([In][MarshalAs(UnmanagedType.IDispatch)] object pVariable, [In] uint ulIndex, [In][MarshalAs(UnmanagedType.Struct)] object vtUnitSystem, [In] double newVal);

	/// <summary>
	/// This method has the same signature as VariableValueDuplicated (DispId 24). Only the dispatch
	/// identifier separates them, so calling the wrong one compiles cleanly and reaches a different
	/// COM method.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(13)]
	public virtual extern bool VariableValueExists([In][MarshalAs(UnmanagedType.IDispatch)] object pVariable, [In] double pVal, [In][MarshalAs(UnmanagedType.Struct)] object pVarSys, [In] uint lUniqueSet);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(14)]
	public virtual extern void addDataSet([In][MarshalAs(UnmanagedType.Struct)] object pVarSys, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl Values);

	/// <summary>
	/// The order in which the attributes are listed has no effect. DispId 15 and the marshaling
	/// rules apply the same way whatever their position.
	/// </summary>
	[DispId(15)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	[return: MarshalAs(UnmanagedType.Interface)]
	public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl getDataSet([In] uint ulIndex, [In][MarshalAs(UnmanagedType.Struct)] object pVarSys, [In] bool useVariation);

	/// <summary>
	/// Both bounds are VARIANTs, so any boxed managed value is accepted and converted by its
	/// runtime type. For example, passing the ints 2 and 5 sends two VT_I4 values.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(16)]
	public virtual extern void removeDataSets([In][MarshalAs(UnmanagedType.Struct)] object vBegin, [In][MarshalAs(UnmanagedType.Struct)] object vEnd);

	[DispId(17)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void IndependentValuesRemoveDataSet([In][MarshalAs(UnmanagedType.Struct)] object vtUnitSystem, [In] double PrimaryIndVal, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl Values);

	[DispId(18)]
	public virtual extern IUniqueSets UniqueSets
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(18)]
		get;
	}

	/// <summary>
	/// This and addRowFinish take no arguments and return nothing. Nothing in this wrapper enforces
	/// that a start is followed by a finish, so any pairing has to be kept by the callers.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(19)]
	public virtual extern void addRowStart();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(20)]
	public virtual extern void addRowFinish();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(21)]
	public virtual extern bool IsUnderdefined();

	/// <summary>
	/// The setter takes two doubles and two ints, while the getter below returns a single double
	/// chosen by an int selector. The meaning of each selector value is defined by the COM object,
	/// not here.
	/// </summary>
	[DispId(22)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void setGraphInformation([In] double dBegin, [In] double dEnd, [In] int lPoints, [In] int iActiveUnitSystem);

	[DispId(23)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern double get_GraphInformation([In] int lType);

	[DispId(24)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern bool VariableValueDuplicated([In][MarshalAs(UnmanagedType.IDispatch)] object pVariable, [In] double pVal, [In][MarshalAs(UnmanagedType.Struct)] object pVarSys, [In] uint lUniqueSet);

	[DispId(25)]
	public virtual extern IFunction Function
	{
		// Getter-only: the function object comes back as an interface wrapper, and managed code
		// cannot replace it through this property.
		[DispId(25)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
	}

	/// <summary>
	/// Takes a UINT collection alongside a double collection. The ...New overload below takes a
	/// VARIANT collection in the first position instead, so the two are not interchangeable.
	/// </summary>
	[DispId(26)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void setFunctionIndependentValues([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl enumIndependentVarColl, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl vtIndependentVarColl);

	[DispId(27)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void ResetUnitSystems();

	[DispId(28)]
	public virtual extern bool DataValidated
	{
		[DispId(28)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
		[DispId(28)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[param: In]
		set;
	}

	/// <summary>
	/// Unlike the members above, this and the later ...New members carry no DispId attribute, so no
	/// dispatch identifier is fixed by their declarations here.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void setFunctionIndependentValuesNew([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsVARIANTColl independentVarColl, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl vtIndependentVarColl);

	/// <summary>
	/// Enum-typed properties cross the boundary as their underlying integer, so a value not named
	/// in kEDAClassType can still be returned.
	/// </summary>
	[DispId(29)]
	public virtual extern kEDAClassType Class
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(29)]
		get;
	}

	[DispId(30)]
	public virtual extern bool DataInSource
	{
		[DispId(30)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
		[DispId(30)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[param: In]
		set;
	}

	[DispId(31)]
	public virtual extern bool DataMatchesSource
	{
		[DispId(31)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
		[DispId(31)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[param: In]
		set;
	}

	[DispId(32)]
	public virtual extern ILoadVariationVariables Dependents
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(32)]
		get;
	}

	[DispId(33)]
	public virtual extern bool Dirty
	{
		[DispId(33)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
		[DispId(33)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[param: In]
		set;
	}

	[DispId(34)]
	public virtual extern ILoadVariation GraphObject
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(34)]
		[return: MarshalAs(UnmanagedType.Interface)]
		get;
	}

	/// <summary>
	/// The identifier is unsigned, so storing it in an int needs an explicit cast and values above
	/// int.MaxValue would wrap to negative.
	/// </summary>
	[DispId(35)]
	public virtual extern uint ID
	{
		[DispId(35)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
	}

	[DispId(36)]
	public virtual extern bool isSuppressed
	{
		[DispId(36)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
		[DispId(36)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[param: In]
		set;
	}

	/// <summary>
	/// Read through this getter; entries are changed only through AddToIsLockedBy and
	/// RemoveFromIsLockedBy, which pass a single BSTR each, and how duplicates are handled is left
	/// to the COM object.
	/// </summary>
	[DispId(37)]
	public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl IsLockedBy
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(37)]
		get;
	}

	[DispId(38)]
	public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl IsUsedBy
	{
		[DispId(38)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
	}

	[DispId(39)]
	public virtual extern ILoadVariationVariables Independents
	{
		[DispId(39)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
	}

	[DispId(40)]
	public virtual extern ILibrary Library
	{
		[DispId(40)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		get;
	}

	[DispId(41)]
	public virtual extern string NameInSource
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(41)]
		[return: MarshalAs(UnmanagedType.BStr)]
		get;
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(41)]
		[param: In]
		[param: MarshalAs(UnmanagedType.BStr)]
		set;
	}

	[DispId(42)]
	public virtual extern ILoadVariationOptions Options
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(42)]
		get;
	}

	/// <summary>
	/// Both accessors use Interface marshaling, so the value assigned must implement the COM
	/// interface behind ILoadVariationVariable, and null passes a null pointer.
	/// </summary>
	[DispId(43)]
	public virtual extern ILoadVariationVariable PrimaryIndependent
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(43)]
		[return: MarshalAs(UnmanagedType.Interface)]
		get;
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(43)]
		[param: In]
		[param: MarshalAs(UnmanagedType.Interface)]
		set;
	}

	[DispId(44)]
	public virtual extern string Source
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(44)]
		[return: MarshalAs(UnmanagedType.BStr)]
		get;
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(44)]
		[param: In]
		[param: MarshalAs(UnmanagedType.BStr)]
		set;
	}

	[DispId(45)]
	public virtual extern kEDAObjectState State
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(45)]
		get;
	}

	[DispId(46)]
	public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationType Type
	{
		[DispId(46)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
		[DispId(46)]
		[param: In]
		[MethodImpl(MethodImplOptions.InternalCall)]
		set;
	}

	/// <summary>
	/// Returns a bool and hands a message back through an out BSTR. The marshaler converts that
	/// BSTR to a managed string and frees the native one, so callers own only the managed copy.
	/// </summary>
	[DispId(47)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern bool get_Validation([MarshalAs(UnmanagedType.BStr)] out string bsMessage);

	[DispId(48)]
	public virtual extern ILoadVariationVariables Variables
	{
		[DispId(48)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
	}

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(49)]
	public virtual extern void AddToIsLockedBy([In][MarshalAs(UnmanagedType.BStr)] string pVal);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(50)]
	public virtual extern void AddToIsUsedBy([In][MarshalAs(UnmanagedType.BStr)] string pVal);

	[DispId(51)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void AddToProjectLibrary();

	/// <summary>
	/// The variable identifier is a VARIANT, so callers may pass whatever managed value the COM
	/// side accepts as an ID. getVariable takes the same form, so an ID that works here can also be
	/// used to look the variable up.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(52)]
	[return: MarshalAs(UnmanagedType.Interface)]
	public virtual extern ILoadVariationVariable addVariable([MarshalAs(UnmanagedType.Struct)] object vVariableID, bool bDependent);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(53)]
	public virtual extern void Clear();

	/// <summary>
	/// The other load variation is passed in only and nothing is returned, so any copying happens
	/// between the two COM objects rather than into a managed result.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(54)]
	public virtual extern void Clone([In][MarshalAs(UnmanagedType.Interface)] ILoadVariation pVal);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(55)]
	public virtual extern void copyInterpolatedData([In][MarshalAs(UnmanagedType.Struct)] object pVarSys, [In][MarshalAs(UnmanagedType.Interface)] ILoadVariation pVal);

	/// <summary>
	/// This is an overload and not an override of object.Equals: it is chosen only when the
	/// argument's static type is ILoadVariation, and a call typed as object still goes to the
	/// inherited Equals.
	/// </summary>
	[DispId(56)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern bool Equals([In][MarshalAs(UnmanagedType.Interface)] ILoadVariation pOtherInterface);

	[DispId(57)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	[return: MarshalAs(UnmanagedType.BStr)]
	public virtual extern string getBSTRRepresentation([In] int iUnitSystem);

	/// <summary>
	/// This and getEnumLocaleValue convert between eLoadVariationType and a BSTR in opposite
	/// directions. The text returned by one is what the other is given to parse back.
	/// </summary>
	[DispId(58)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	[return: MarshalAs(UnmanagedType.BStr)]
	public virtual extern string getEnumLocaleString([In] Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationType eVal);

	[DispId(59)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationType getEnumLocaleValue([In][MarshalAs(UnmanagedType.BStr)] string pVal);

	[DispId(60)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern double getInterpolatedValue([In] Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType eVarType, [In][MarshalAs(UnmanagedType.Struct)] object pVarSys, [In] double PrimaryIndVal, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl Values);

	/// <summary>
	/// Independent variables are named by an int collection of enum values and their values are
	/// given as a VARIANT collection. The two collections are separate COM objects, and any match
	/// between their lengths is checked only by the COM side, if at all.
	/// </summary>
	[DispId(61)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	[return: MarshalAs(UnmanagedType.Interface)]
	public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl getInterpolatedValues([In] Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType enumDependentVarType, [In][MarshalAs(UnmanagedType.Struct)] object vtUnitSystem, [In] bool vbUseVariation, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl enumIndependentVarColl, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsVARIANTColl vtIndependentVarColl);

	[DispId(62)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	[return: MarshalAs(UnmanagedType.Interface)]
	public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl getDependentValues([In] Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType enumDependentVarType, [In][MarshalAs(UnmanagedType.Struct)] object vtUnitSystem, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl enumIndependentVarColl, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsVARIANTColl vtIndependentVarColl);

	[DispId(63)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	[return: MarshalAs(UnmanagedType.Interface)]
	public virtual extern ILoadVariationVariable getVariable([MarshalAs(UnmanagedType.Struct)] object vVariableID);

	/// <summary>
	/// The bool result comes with an out interface pointer. The marshaler wraps whatever pointer is
	/// returned, and a null pointer arrives as null, so callers should test the out value before
	/// use.
	/// </summary>
	[DispId(64)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern bool isFunction([MarshalAs(UnmanagedType.Interface)] out ILoadVariationVariable ppILVVar);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(65)]
	public virtual extern void putInterpolatedValue([In] Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType eVarType, [In][MarshalAs(UnmanagedType.Struct)] object pVarSys, [In] double PrimaryIndVal, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl Values, [In] double pVal);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(66)]
	public virtual extern void ReadMatML([In][MarshalAs(UnmanagedType.Struct)] object vXML);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(67)]
	public virtual extern void Refresh();

	[DispId(68)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void RemoveFromIsLockedBy([In][MarshalAs(UnmanagedType.BStr)] string _BIDL_NAME_0000);

	[DispId(69)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void RemoveFromIsUsedBy([In][MarshalAs(UnmanagedType.BStr)] string _BIDL_NAME_0000);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(70)]
	public virtual extern void removeVariable([MarshalAs(UnmanagedType.Interface)] ILoadVariationVariable pVal);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(71)]
	public virtual extern void WriteMatML([In][MarshalAs(UnmanagedType.Struct)] object vXML);

	[DispId(72)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern bool isConstant();

	/// <summary>
	/// Passed by ref, so the COM side receives the caller's object and may write back a different
	/// one. The caller's variable can therefore point to another object after the call.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(73)]
	public virtual extern void MatchInProjectLibrary([MarshalAs(UnmanagedType.Interface)] ref ILoadVariation ppILV);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(74)]
	public virtual extern void FireEvents([In] Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType eType);

	/// <summary>
	/// The getter and the setter both exchange a double collection interface. Assigning hands the
	/// COM object a reference to the caller's collection rather than a marshaled copy of its
	/// values.
	/// </summary>
	[DispId(75)]
	public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl GoodnessOfFit
	{
		[DispId(75)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
		[DispId(75)]
		[param: In]
		[param: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		set;
	}

	/// <summary>
	/// Same shape as get_Validation: a bool result plus an out BSTR message that the marshaler
	/// converts and frees.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(76)]
	public virtual extern bool get_IsGoodFit([MarshalAs(UnmanagedType.BStr)] out string bsMessage);

	[DispId(77)]
	public virtual extern ILoadVariation PSDGraphObject
	{
		[DispId(77)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
	}

	[DispId(78)]
	public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl AdaptPSDIndex
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(78)]
		[return: MarshalAs(UnmanagedType.Interface)]
		get;
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(78)]
		[param: In]
		[param: MarshalAs(UnmanagedType.Interface)]
		set;
	}

	/// <summary>
	/// Getter-only: callers receive the delegate object and cannot replace it through this wrapper.
	/// </summary>
	[DispId(79)]
	public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnNotifyChange
	{
		[DispId(79)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
	}

	/// <summary>
	/// The node is passed as IDispatch, so any object exposing IDispatch can be handed over. The
	/// wrapper does not check what kind of node it is.
	/// </summary>
	[DispId(80)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void resume([In][MarshalAs(UnmanagedType.IDispatch)] object pDispXMLDOMNode);

	[DispId(81)]
	public virtual extern bool isImproved
	{
		[DispId(81)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
		[DispId(81)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[param: In]
		set;
	}

	/// <summary>
	/// As in ReadMatML and WriteMatML, the XML argument is a VARIANT, so its managed runtime type
	/// decides the VARIANT type that is sent, for example a string becomes VT_BSTR.
	/// </summary>
	[DispId(82)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void ProcessMatMLUsingSAX([In][MarshalAs(UnmanagedType.Struct)] object vXML);

	[DispId(83)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void InitializeForExternalLoadType([In][MarshalAs(UnmanagedType.BStr)] string pVal);

	/// <summary>
	/// The IntPtr is passed through unchanged with no marshaling. The caller must keep the memory
	/// it points to valid, pinned or unmanaged, for the whole call, and sizeArray must not exceed
	/// the number of doubles there, because nothing here checks it.
	/// </summary>
	[DispId(84)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void getDependentValueAddSearch([In] Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType enumVariableType, [In] int sizeArray, [In] IntPtr doubleArray);

	/// <summary>
	/// sizeArray is sent in and read back after the call, and pVal receives a raw pointer. The
	/// marshaler neither copies nor frees the memory behind that pointer, so who frees it is
	/// settled by the COM side.
	/// </summary>
	[DispId(85)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void getDependentValueArray([In] Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType eDependentVarType, [In][MarshalAs(UnmanagedType.Struct)] object vtUnitSystem, [In] bool vbUseVariation, [In] double dblUndefinedValue, [In][Out] ref int sizeArray, out IntPtr pVal);

	/// <summary>
	/// This and ResumeFromStream both take the same stream interface. What SaveToStream writes is
	/// the form ResumeFromStream reads.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(86)]
	public virtual extern void SaveToStream([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream piStream);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(87)]
	public virtual extern void ResumeFromStream([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream piStream);

	/// <summary>
	/// Same out-pointer pattern as getDependentValueArray, with dblUndefinedValue passed in as a
	/// double and sizeArray updated in place.
	/// </summary>
	[DispId(88)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void getVariableDataArray([In][MarshalAs(UnmanagedType.IDispatch)] object pVariable, [In][MarshalAs(UnmanagedType.Struct)] object pVarSys, [In] bool vbUseVariation, [In] double dblUndefinedValue, [In][Out] ref int sizeArray, out IntPtr pVal);

	/// <summary>
	/// ref double passes the address of one double. To send an array, pass ref values[0], which
	/// pins the array for the call. For example, with a 10-element array pass 10u and ref
	/// values[0]; a larger count would let the native side read past the array.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(89)]
	public virtual extern void putVariableDataArray([In][MarshalAs(UnmanagedType.IDispatch)] object pVariable, [In][MarshalAs(UnmanagedType.Struct)] object pVarSys, [In] uint sizeArray, [In] ref double pVal, [In] bool vbAppend);

	/// <summary>
	/// Both ref parameters are addresses of first elements. With indices {0, 4, 7}, pass nIndices
	/// 3, ref indices[0] and ref results[0], where results holds at least three doubles for the
	/// values written back.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(90)]
	public virtual extern void getVariableDataAtIndices([In][MarshalAs(UnmanagedType.IDispatch)] object pVariable, [In] int nIndices, [In] ref uint ulIndices, [In][Out] ref double pVal, [In][MarshalAs(UnmanagedType.Struct)] object vtUnitSystem, [In] bool vbUseVariation);

	/// <summary>
	/// The ...New members replace the eLoadVariationVariableType argument with a
	/// LoadVariationVariableKey struct passed by value, and otherwise keep the same parameter lists
	/// as their older counterparts.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern double getInterpolatedValueNew([In] Melmedex.Common.Interop.LoadVariationEnums.LoadVariationVariableKey varType, [In][MarshalAs(UnmanagedType.Struct)] object pVarSys, [In] double PrimaryIndVal, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl Values);

	/// <summary>
	/// Unlike getInterpolatedValues, both collections here are VARIANT collections, so independent
	/// variables are identified by VARIANT values instead of int enum codes.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[return: MarshalAs(UnmanagedType.Interface)]
	public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl getInterpolatedValuesNew([In] Melmedex.Common.Interop.LoadVariationEnums.LoadVariationVariableKey varType, [In][MarshalAs(UnmanagedType.Struct)] object vtUnitSystem, [In] bool vbUseVariation, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsVARIANTColl independentVarColl, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsVARIANTColl vtIndependentVarColl);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[return: MarshalAs(UnmanagedType.Interface)]
	public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl getDependentValuesNew([In] Melmedex.Common.Interop.LoadVariationEnums.LoadVariationVariableKey varType, [In][MarshalAs(UnmanagedType.Struct)] object vtUnitSystem, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsVARIANTColl independentVarColl, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsVARIANTColl vtIndependentVarColl);

	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void putInterpolatedValueNew([In] Melmedex.Common.Interop.LoadVariationEnums.LoadVariationVariableKey varType, [In][MarshalAs(UnmanagedType.Struct)] object pVarSys, [In] double PrimaryIndVal, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl Values, [In] double pVal);

	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void FireEventsNew([In] Melmedex.Common.Interop.LoadVariationEnums.LoadVariationVariableKey eType);

	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void getDependentValueAddSearchNew([In] Melmedex.Common.Interop.LoadVariationEnums.LoadVariationVariableKey variableIdentifier, [In] int sizeArray, [In] IntPtr doubleArray);

	/// <summary>
	/// Keyed form of getDependentValueArray. The same in/out size and the same raw-pointer
	/// ownership rules apply.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void getDependentValueArrayNew([In] Melmedex.Common.Interop.LoadVariationEnums.LoadVariationVariableKey variableIdentifier, [In][MarshalAs(UnmanagedType.Struct)] object vtUnitSystem, [In] bool vbUseVariation, [In] double dblUndefinedValue, [In][Out] ref int sizeArray, out IntPtr pVal);

	/// <summary>
	/// Returns an IDispatch collection, so each element has to be cast or late-bound by the caller
	/// to reach a typed interface.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[return: MarshalAs(UnmanagedType.Interface)]
	public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl getVariables([In] Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType eVar);
}
