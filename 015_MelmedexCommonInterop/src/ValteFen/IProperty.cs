using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ValteFen
{
	/// <summary>
	/// Material Property object.
	/// </summary>
	[Guid("ba597913-36b4-46a6-a6e6-723b8bd61907")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComImport]
	public interface IProperty : IIVariableData
	{
		/// <summary>
		/// Specifies whether to sort independent varaibles in an experiment.
		/// </summary>
		/// <value>
		/// True if the independent variables in an experiment will be sorted,
		/// otherwise false.
		/// </value>
		[DispId(1)]
		bool AllowSort
		{
			// The getter and setter share DispId 1 because IDispatch sees them as one property,
			// split only by invoke kind. Giving the accessor a different id than the property
			// would break late-bound callers that look the property up by name.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
			// Because the interface is ComImport and dual, its vtable slots follow the order of
			// the members. Moving or inserting an accessor shifts every later slot and sends
			// early-bound calls to the wrong native method.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[DispId(1)]
			set;
		}

		/// <summary>
		/// True if property supports parameterization, otherwise false.
		/// </summary>
		[DispId(2)]
		bool CanParameterize
		{
			// CanParameterize is read-only and reports a capability of the property. It cannot be
			// switched on from managed code.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
		}

		/// <summary>
		/// Describes whether data was input or not.
		/// </summary>
		/// <value>
		/// True if data has been inuput since last reset of material, otherwise false.
		/// </value>
		[DispId(3)]
		bool DataAdded
		{
			// DataAdded is read-only here. Its value changes only through the native object.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
		}

		/// <summary>
		/// Property description.
		/// </summary>
		/// <value>Property description.</value>
		[DispId(4)]
		string Description
		{
			// The string comes back as a BSTR that the interop marshaler turns into a managed
			// string. Changing the MarshalAs type would make the runtime read native memory in a
			// different layout.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			// The value is sent as a BSTR. A null string crosses as a null BSTR, which the native
			// side receives as a null pointer.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			[DispId(4)]
			set;
		}

		/// <summary>
		/// Property name.
		/// </summary>
		/// <value>Property name.</value>
		[DispId(5)]
		string Name
		{
			// Name is read as a BSTR, in the same way as Description.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			// Name is written as a BSTR, in the same way as Description.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			[DispId(5)]
			set;
		}

		/// <summary>
		/// Returns number of experiments.
		/// </summary>
		/// <value>Returns number of experiments contained in object.</value>
		[DispId(6)]
		int NumData
		{
			// NumData is a signed int because COM long maps to Int32. Indexes passed to the data
			// methods are uint, so callers must convert between the two.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			get;
		}

		/// <summary>
		/// Parent of property object.
		/// </summary>
		/// <value>Material object that contains the property.</value>
		[DispId(7)]
		object Parent
		{
			// Parent crosses as IDispatch, so any object assigned to it or read from it must be
			// usable through late binding. A managed object the marshaler cannot expose as
			// IDispatch fails at the call.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
			// The setter has the same IDispatch marshaling as the getter so that a value read from
			// Parent can be written back unchanged.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(7)]
			set;
		}

		/// <summary>
		/// Returns the unit system in which dependent and independent values are stored.
		/// </summary>
		[DispId(8)]
		object UnitSystem
		{
			// Struct marshaling means the unit system crosses as a VARIANT. The object received
			// can be any VARIANT-compatible type, so callers should inspect it before casting. The
			// same VARIANT form is what the pVarSys and vtUnitSystem parameters of the data
			// methods expect.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(8)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
		}

		/// <summary>
		/// Adds data to Main or Sub Collection.
		/// </summary>
		/// <param name="pVarSys">Unit system of values in collection.</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		void putVariableData(
			[In][MarshalAs(UnmanagedType.IDispatch)] object pVal,
			[In][MarshalAs(UnmanagedType.Struct)] object pVarSys,
			[In][MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsDoubleColl pDblColl,
			[In] bool vbAppend);

		/// <summary>
		/// Retrieve data from Main or Sub Collection.
		/// </summary>
		/// <returns>Sub Collection data retrieved.</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		[return: MarshalAs(UnmanagedType.Interface)]
		AnsCoreObjects.IAnsDoubleColl getVariableData(
			[In][MarshalAs(UnmanagedType.IDispatch)] object pVal,
			[In][MarshalAs(UnmanagedType.Struct)] object pVarSys,
			[In] bool vbUseVariation);

		/// <summary>
		/// Returns a sub-values in : given experiment (Main collection and Sub collection) . - the experiment set is derived from the independent var in the main collection. - sub variable value is derived from the total sub-collection. - the sub variable is identified by its position in the sub-collection.
		/// </summary>
		/// <param name="vtUnitSystem">Unit System.</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		double getVariableValue(
			[In][MarshalAs(UnmanagedType.IDispatch)] object pVariable,
			[In] uint ulIndex,
			[In][MarshalAs(UnmanagedType.Struct)] object vtUnitSystem,
			[In] bool vbUseVariation);

		/// <summary>
		/// putValueInDataColl.
		/// </summary>
		/// <param name="vtUnitSystem">Unit System.</param>
		/// <param name="newVal">Dependent Value.</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		void putVariableValue(
			[In][MarshalAs(UnmanagedType.IDispatch)] object pVariable,
			[In] uint ulIndex,
			[In][MarshalAs(UnmanagedType.Struct)] object vtUnitSystem,
			[In] double newVal);

		/// <summary>
		/// Checks if a particular independent value passed exists in the collection.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		bool VariableValueExists(
			[In][MarshalAs(UnmanagedType.IDispatch)] object pVariable,
			[In] double pVal,
			[In][MarshalAs(UnmanagedType.Struct)] object pVarSys,
			[In] uint lUniqueSet);

		/// <summary>
		/// Adds a data set to sub collections.
		/// </summary>
		/// <param name="pVarSys">Unit system.</param>
		/// <param name="Values">Values to add at the end of sub collections.</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		void addDataSet(
			[In][MarshalAs(UnmanagedType.Struct)] object pVarSys,
			[In][MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsDoubleColl Values);

		/// <summary>
		/// Returns a Vector with all the Values of the sub collection Values for the graph all the rows are in the sub collections . No primary data is returned !.
		/// </summary>
		/// <param name="ulIndex">Valued sub collection index set to be returned.</param>
		/// <param name="pVarSys">Unit system.</param>
		/// <param name="useVariation">Flag for using variation.</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		[return: MarshalAs(UnmanagedType.Interface)]
		AnsCoreObjects.IAnsDoubleColl getDataSet(
			[In] uint ulIndex,
			[In][MarshalAs(UnmanagedType.Struct)] object pVarSys,
			[In] bool useVariation);

		/// <summary>
		/// removeDataSets.
		/// </summary>
		/// <param name="vBegin">Begin index.</param>
		/// <param name="vEnd">End index.</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		void removeDataSets(
			[In][MarshalAs(UnmanagedType.Struct)] object vBegin,
			[In][MarshalAs(UnmanagedType.Struct)] object vEnd);

		/// <summary>
		/// Remove a data set based on the Independant variable value at which the data set needs to be removed.
		/// </summary>
		/// <param name="vtUnitSystem">Unit System.</param>
		/// <param name="PrimaryIndVal">Primary Index Value.</param>
		/// <param name="Values">Values.</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(17)]
		void IndependentValuesRemoveDataSet(
			[In][MarshalAs(UnmanagedType.Struct)] object vtUnitSystem,
			[In] double PrimaryIndVal,
			[In][MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsDoubleColl Values);

		/// <summary>
		/// Returns collection of unique sets specified in Main Collection . Provides collection interface to get unique sets from the main collection. Get unique sets based on specific independent variables. Get all unique sets based on wild card ? the resualt contains distinct vector of independent variable indexes (index relative to total independent variables defined in the material, as specified with ChangeIndependents ) plus an index to unique set in the Main collection.
		/// </summary>
		[DispId(18)]
		IUniqueSets UniqueSets
		{
			// The collection is marshaled as a specific COM interface, not IDispatch, so only
			// early binding through IUniqueSets reaches it.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(18)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Starts adding Rows to subcollections A call to AddRowStart must be paired with AddRowFinish.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(19)]
		void addRowStart();

		/// <summary>
		/// Ends the addition of Rows to subcollections AddRowFinish must be called after a call to AddRowStart.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(20)]
		void addRowFinish();

		/// <summary>
		/// Determines whether property is underdefined or not.
		/// </summary>
		/// <returns>True if property is underdefined, otherwise false.</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		bool IsUnderdefined();

		/// <summary>
		/// Sets Graph Info.
		/// </summary>
		/// <param name="dBegin">Beginning of graph range.</param>
		/// <param name="dEnd">End of graph range</param>
		/// <param name="lPoints">Number of points for graph.</param>
		/// <param name="iActiveUnitSystem">Active unit system.</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		void setGraphInformation(
			[In] double dBegin,
			[In] double dEnd,
			[In] int lPoints,
			[In] int iActiveUnitSystem);

		/// <summary>
		/// GetGraphInfo.
		/// </summary>
		/// <param name="lType">Graph information type.</param>
		/// <returns>Graph range.</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(23)]
		double get_GraphInformation([In] int lType);

		/// <summary>
		/// Checks if a key exists in a table.
		/// </summary>
		/// <param name="pVariable">Independent variable.</param>
		/// <param name="pVal">Value corresponding to independent variable.</param>
		/// <param name="pVarSys">Unit system.</param>
		/// <param name="lUniqueSet">Key to verify.</param>
		/// <returns>True if a key already exists, otherwise false.</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(24)]
		bool VariableValueDuplicated(
			[In][MarshalAs(UnmanagedType.IDispatch)] object pVariable,
			[In] double pVal,
			[In][MarshalAs(UnmanagedType.Struct)] object pVarSys,
			[In] uint lUniqueSet);

		/// <summary>
		/// Returns underlying function.
		/// </summary>
		/// <value>External function.</value>
		[DispId(25)]
		IFunction Function
		{
			// Function is read-only in this interface. It is obtained through this getter and
			// cannot be replaced here.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(25)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// setFunctionIndependentValues.
		/// </summary>
		/// <param name="enumIndependentVarColl">Independent Variable collection.</param>
		/// <param name="vtIndependentVarColl">Independent Value collection.</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(26)]
		void setFunctionIndependentValues(
			[In][MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl enumIndependentVarColl,
			[In][MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsDoubleColl
				vtIndependentVarColl);

		/// <summary>
		/// ResetUnitSystems.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(27)]
		void ResetUnitSystems();

		/// <summary>
		/// Returns the Validated Boolean.
		/// </summary>
		[DispId(28)]
		bool DataValidated
		{
			// DataValidated is a stored flag that callers can set directly. It is a separate
			// member from the read-only Validation property at DispId 52.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(28)]
			get;
			// Writing this flag goes straight to the native object. Nothing in this interface
			// re-checks the data when it is set.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[DispId(28)]
			set;
		}

		/// <summary>
		/// setFunctionIndependentValuesNew.
		/// </summary>
		/// <param name="independentVarColl">independentVarColl.</param>
		/// <param name="vtIndependentVarColl">vtIndependentVarColl.</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void setFunctionIndependentValuesNew(
			[In][MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsVARIANTColl
				independentVarColl,
			[In][MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsDoubleColl
				vtIndependentVarColl);

		/// <summary>
		/// Returns Melmedex Representation formatted string for material property.
		/// </summary>
		/// <param name="MatId">Material ID.</param>
		/// <param name="pVarSys">Independent Variable Collection.</param>
		/// <returns>Melmedex Representation formatted string for material property.</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(29)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_MelmedexRepresentation(
			int MatId,
			[In][MarshalAs(UnmanagedType.Struct)] object pVarSys);

		/// <summary>
		/// Suppresses or unsuppresses property.
		/// </summary>
		/// <value>True if property is suppressed, otherwise false.</value>
		[DispId(30)]
		bool isSuppressed
		{
			// isSuppressed keeps its lowercase name because the managed member name is the name
			// late-bound callers resolve against the type library.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(30)]
			get;
			// This setter both suppresses and unsuppresses the property: true suppresses it and
			// false restores it.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[DispId(30)]
			set;
		}

		/// <summary>
		/// Property's parent, a Material object that contains the property.
		/// </summary>
		[DispId(31)]
		IMaterial Material
		{
			// Material returns the containing material as a typed interface. Parent at DispId 7
			// exposes a containing object as an untyped IDispatch and also allows it to be set.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(31)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Sets and gets the primary independent variable used for curve fitting.
		/// </summary>
		/// <value>Curve fit primary independent variable.</value>
		[DispId(32)]
		IVariable PrimaryIndependent
		{
			// PrimaryIndependent is the variable that curve fitting runs against. It is also the
			// variable whose value the PrimaryIndVal parameters of the interpolation and removal
			// methods refer to.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(32)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			// Only an object that implements IVariable can be assigned, because the setter
			// marshals it as that specific interface.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[DispId(32)]
			set;
		}

		/// <summary>
		/// True if the property data can be curve fit, otherwise false.
		/// </summary>
		/// <value>
		/// True if the property data can be curve fit, otherwise false.
		/// </value>
		[DispId(33)]
		bool CurveFit
		{
			// CurveFit is read-only. Callers can test it before calling FitToExperiments, which
			// opens the fitting dialog.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(33)]
			get;
		}

		/// <summary>
		/// Launches curve fitting dialog where graphs of experimental data and fit are displayed.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(34)]
		void FitToExperiments();

		/// <summary>
		/// Property Type.
		/// </summary>
		[DispId(35)]
		MaterialPropertyEnums.eMatlPropType Type
		{
			// Type uses the eMatlPropType enumeration. getEnumString and getEnumValue convert it
			// to and from its plain string, and the locale methods convert it to and from a
			// localized string.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(35)]
			get;
			// An enum value crosses COM as an integer. A value outside the defined members is
			// passed through without any managed-side check.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[DispId(35)]
			set;
		}

		/// <summary>
		/// Get string from property type enumeration.
		/// </summary>
		/// <param name="eVal">Property type enumeration.</param>
		/// <returns>Property type enumeration string.</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(36)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string getEnumString([In] MaterialPropertyEnums.eMatlPropType eVal);

		/// <summary>
		/// Get property type enumeration from string.
		/// </summary>
		/// <param name="pVal">Property type enumeration string.</param>
		/// <returns>Property type enumeration.</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(37)]
		MaterialPropertyEnums.eMatlPropType getEnumValue([In][MarshalAs(UnmanagedType.BStr)] string pVal);

		/// <summary>
		/// Get locale based string from property type enumeration.
		/// </summary>
		/// <param name="eVal">Property type enumeration.</param>
		/// <returns>Locale based property type enumeration string.</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(38)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string getEnumLocaleString([In] MaterialPropertyEnums.eMatlPropType eVal);

		/// <summary>
		/// Get property type enumeration from locale based string.
		/// </summary>
		/// <param name="pVal">Property type enumeration string.</param>
		/// <returns>Property type enumeration.</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(39)]
		MaterialPropertyEnums.eMatlPropType getEnumLocaleValue([In][MarshalAs(UnmanagedType.BStr)] string pVal);

		/// <summary>
		/// Adds variable with a specific name to the property.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(40)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IVariable addVariable([MarshalAs(UnmanagedType.Struct)] object vVariableID, bool bDependent);

		/// <summary>
		/// Gets a variable from the property.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(41)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IVariable getVariable([MarshalAs(UnmanagedType.Struct)] object vVariableID);

		/// <summary>
		/// Remove a variable (independent or dependent) from the property.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(42)]
		void removeVariable([MarshalAs(UnmanagedType.Interface)] IVariable pVal);

		/// <summary>
		/// Returns all the property's variables contained in a vector.
		/// </summary>
		[DispId(43)]
		IVariables Variables
		{
			// Variables returns all variables, both dependent and independent. Independents and
			// Dependents return the two subsets.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(43)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Returns the property's indepenedt variables contained in a vector.
		/// </summary>
		[DispId(44)]
		IVariables Independents
		{
			// Independents returns only the independent variables.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(44)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Returns all the property's dependent varaibles.
		/// </summary>
		[DispId(45)]
		IVariables Dependents
		{
			// Dependents returns only the dependent variables.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(45)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Returns the property's assoicate graphical representation.
		/// </summary>
		[DispId(46)]
		IProperty GraphObject
		{
			// GraphObject is typed as IProperty, so the graphical representation can be used
			// through this same contract.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(46)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Make a deep copy of the object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(47)]
		void Clone([MarshalAs(UnmanagedType.Interface)] IProperty pVal);

		/// <summary>
		/// Add all the options for this property as checked by the method H_AllowedOption.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(48)]
		void AddOptions();

		/// <summary>
		/// Method Add option by option type.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(49)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IPropertyOption AddOption([In] MaterialPropertyEnums.eMatlPropOption eOptType);

		/// <summary>
		/// Returns collection of all options for that property.
		/// </summary>
		[DispId(50)]
		IPropertyOptions Options
		{
			// Options is read-only. Options are added through AddOption or AddOptions, not by
			// assigning this collection.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(50)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Determines equality between two Properties instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(51)]
		void Equals([MarshalAs(UnmanagedType.Interface)] IProperty pOtherProp, ref bool pVal);

		/// <summary>
		/// Validates property data.
		/// </summary>
		[DispId(52)]
		bool Validation
		{
			// Validation is a read-only result. It is distinct from the settable DataValidated
			// flag.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(52)]
			get;
		}

		/// <summary>
		/// Returns an interpolated dependent value for an input set of independent values.
		/// </summary>
		/// <param name="eVarType">Specific dependent variable.</param>
		/// <param name="pVarSys">Unit system of independent variables.</param>
		/// <param name="PrimaryIndVal">Primary independent variable for interpolation.</param>
		/// <param name="Values">Collection of independent variable values.</param>
		/// <returns>Interpolated dependent value.</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(53)]
		double getInterpolatedValue(
			[In] Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType eVarType,
			[In][MarshalAs(UnmanagedType.Struct)] object pVarSys,
			[In] double PrimaryIndVal,
			[In][MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsDoubleColl Values);

		/// <summary>
		/// Gets dependent values for given independent values.
		/// </summary>
		/// <param name="enumDependentVarType">Type of dependent variable for which interpolated values need to be returned.</param>
		/// <param name="vtUnitSystem">Unit system.</param>
		/// <param name="vbUseVariation">If true, use variation of independent variables, otherwise false.</param>
		/// <param name="enumIndependentVarColl">Independent Variable types corresponding to vtIndependentVarColl.</param>
		/// <param name="vtIndependentVarColl">Independent variable values.</param>
		/// <returns>Dependent values.</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(54)]
		[return: MarshalAs(UnmanagedType.Interface)]
		AnsCoreObjects.IAnsDoubleColl getInterpolatedValues(
			[In] Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType enumDependentVarType,
			[In][MarshalAs(UnmanagedType.Struct)] object vtUnitSystem,
			[In] bool vbUseVariation,
			[In][MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsIntColl enumIndependentVarColl,
			[In][MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsVARIANTColl vtIndependentVarColl);

		/// <summary>
		/// Gets dependent values for given independent values.
		/// </summary>
		/// <param name="enumDependentVarType">Type of dependent variable for which interpolated values need to be returned.</param>
		/// <param name="vtUnitSystem">Unit system.</param>
		/// <param name="enumIndependentVarColl">Independent Variable types corresponding to vtIndependentVarColl.</param>
		/// <param name="vtIndependentVarColl">Independent variable values.</param>
		/// <returns>Dependent values.</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(55)]
		[return: MarshalAs(UnmanagedType.Interface)]
		AnsCoreObjects.IAnsDoubleColl getDependentValues(
			[In] Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType enumDependentVarType,
			[In][MarshalAs(UnmanagedType.Struct)] object vtUnitSystem,
			[In][MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsIntColl enumIndependentVarColl,
			[In][MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsVARIANTColl vtIndependentVarColl);

		/// <summary>
		/// HasTooManyTemperatures.
		/// </summary>
		/// <returns>Returns whether there are too many temperatures.</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(56)]
		bool HasTooManyTemperatures();

		/// <summary>
		/// isDataPointsValid.
		/// </summary>
		/// <returns>Whether data points are valid.</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(57)]
		bool isDataPointsValid();

		/// <summary>
		/// Clears the data.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(58)]
		void Clear();

		/// <summary>
		/// Returns an interpolated dependent value for an input set of independent values.
		/// </summary>
		/// <param name="enumDependentVarType">Type of dependent variable for which interpolated values need to be returned.</param>
		/// <param name="vtUnitSystem">Unit system.</param>
		/// <param name="vbUseVariation">If true, use variation of independent variables, otherwise false.</param>
		/// <param name="independentVarColl">Independent Variable types corresponding to vtIndependentVarColl.</param>
		/// <param name="vtIndependentVarColl">Independent variable values.</param>
		/// <returns>Dependent values.</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		AnsCoreObjects.IAnsDoubleColl getInterpolatedValuesNew(
			[In] Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType enumDependentVarType,
			[In][MarshalAs(UnmanagedType.Struct)] object vtUnitSystem,
			[In] bool vbUseVariation,
			[In][MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsVARIANTColl independentVarColl,
			[In][MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsVARIANTColl vtIndependentVarColl);

		/// <summary>
		/// Gets dependent values for given independent values.
		/// </summary>
		/// <param name="enumDependentVarType">Type of dependent variable for which interpolated values need to be returned.</param>
		/// <param name="vtUnitSystem">Unit system.</param>
		/// <param name="independentVarColl">Independent Variable types corresponding to vtIndependentVarColl.</param>
		/// <param name="vtIndependentVarColl">Independent variable values.</param>
		/// <returns>Dependent values.</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		AnsCoreObjects.IAnsDoubleColl getDependentValuesNew(
			[In] Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType enumDependentVarType,
			[In][MarshalAs(UnmanagedType.Struct)] object vtUnitSystem,
			[In][MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsVARIANTColl independentVarColl,
			[In][MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsVARIANTColl vtIndependentVarColl);
	}
}
