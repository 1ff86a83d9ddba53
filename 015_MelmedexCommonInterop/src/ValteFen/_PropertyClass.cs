/*
 * Wraps a creatable COM class, identified by the GUID below, as a managed runtime-callable wrapper
 * that implements IProperty and IIVariableData. No member has a managed body: each is an extern
 * declaration marked InternalCall, so the CLR routes every call to the COM object behind the
 * wrapper. Strings cross as BSTRs, plain object parameters as VARIANTs or IDispatch pointers, and
 * collections as COM interface pointers such as IAnsDoubleColl. The class declares no fields, so
 * all state lives in the COM object, and any call-order or validity rules are enforced there
 * rather than here.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.MaterialPropertyEnums;
using Melmedex.Common.Interop.MaterialVariableEnums;

namespace Melmedex.Common.Interop.ValteFen
{
    /// <summary>
    /// ComImport with this GUID makes new _PropertyClass() create the COM object with that CLSID.
    /// ClassInterfaceType.None means no class interface is generated, so COM clients reach the
    /// object only through the implemented interfaces, and FCanCreate marks the type as creatable.
    /// </summary>
    [ComImport]
    [Guid("44FB943B-8A11-4F5A-A7FC-AB62D8AB6436")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _PropertyClass : IProperty, IIVariableData
    {
        /// <summary>
        /// Each accessor repeats the property's DispId so the getter and setter resolve to the same
        /// member id for late-bound callers; [param: In] on setters marks the value as travelling
        /// into the COM object only.
        /// </summary>
        [DispId(1)]
        public virtual extern bool AllowSort { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: In] set; }

        /// <summary>
        /// Get-only properties like this one expose no managed setter, and each read is a separate
        /// call into the COM object rather than a cached value.
        /// </summary>
        [DispId(2)]
        public virtual extern bool CanParameterize { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; }

        [DispId(3)]
        public virtual extern bool DataAdded { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get; }

        /// <summary>
        /// BStr marshaling converts between .NET strings and COM BSTRs in both directions; a null
        /// managed string crosses as a null BSTR.
        /// </summary>
        [DispId(4)]
        public virtual extern string Description { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(5)]
        public virtual extern string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(6)]
        public virtual extern int NumData { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] get; }

        /// <summary>
        /// Parent crosses as an IDispatch pointer in both directions, so the value is handed to and
        /// received from COM as a late-bound automation object.
        /// </summary>
        [DispId(7)]
        public virtual extern object Parent { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] [param: In] [param: MarshalAs(UnmanagedType.IDispatch)] set; }

        /// <summary>
        /// UnmanagedType.Struct marshals object as a COM VARIANT, so the returned value is whatever
        /// the VARIANT held, boxed as a number, string or COM object, and callers must test its
        /// runtime type; every pVarSys and vtUnitSystem parameter below uses the same VARIANT form.
        /// </summary>
        [DispId(8)]
        public virtual extern object UnitSystem { [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)] get; }

        /// <summary>
        /// The bool argument uses default COM interop marshaling, which is a VARIANT_BOOL, not a
        /// 4-byte Win32 BOOL; the same applies to every bool parameter and return value in this
        /// class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void putVariableData([In] [MarshalAs(UnmanagedType.IDispatch)] object pVal, [In] [MarshalAs(UnmanagedType.Struct)] object pVarSys, [In] [MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl pDblColl, [In] bool vbAppend);

        /// <summary>
        /// The returned IAnsDoubleColl is a runtime-callable wrapper around a COM pointer; its COM
        /// reference is released only when the wrapper is collected or passed to
        /// Marshal.ReleaseComObject.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsDoubleColl getVariableData([In] [MarshalAs(UnmanagedType.IDispatch)] object pVal, [In] [MarshalAs(UnmanagedType.Struct)] object pVarSys, [In] bool vbUseVariation);

        /// <summary>
        /// ulIndex is a uint, so a negative int cannot be passed without an explicit cast; any
        /// range check on the index happens inside the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern double getVariableValue([In] [MarshalAs(UnmanagedType.IDispatch)] object pVariable, [In] uint ulIndex, [In] [MarshalAs(UnmanagedType.Struct)] object vtUnitSystem, [In] bool vbUseVariation);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern void putVariableValue([In] [MarshalAs(UnmanagedType.IDispatch)] object pVariable, [In] uint ulIndex, [In] [MarshalAs(UnmanagedType.Struct)] object vtUnitSystem, [In] double newVal);

        /// <summary>
        /// VariableValueDuplicated, declared further down, takes the same four arguments; both
        /// return their answer as a VARIANT_BOOL converted to bool, and a failing HRESULT from
        /// either surfaces as a COMException or a mapped .NET exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern bool VariableValueExists([In] [MarshalAs(UnmanagedType.IDispatch)] object pVariable, [In] double pVal, [In] [MarshalAs(UnmanagedType.Struct)] object pVarSys, [In] uint lUniqueSet);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern void addDataSet([In] [MarshalAs(UnmanagedType.Struct)] object pVarSys, [In] [MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl Values);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsDoubleColl getDataSet([In] uint ulIndex, [In] [MarshalAs(UnmanagedType.Struct)] object pVarSys, [In] bool useVariation);

        /// <summary>
        /// Both range bounds are VARIANTs, so the caller may pass any boxed value as a bound; the
        /// managed side does no type checking before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        public virtual extern void removeDataSets([In] [MarshalAs(UnmanagedType.Struct)] object vBegin, [In] [MarshalAs(UnmanagedType.Struct)] object vEnd);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        public virtual extern void IndependentValuesRemoveDataSet([In] [MarshalAs(UnmanagedType.Struct)] object vtUnitSystem, [In] double PrimaryIndVal, [In] [MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl Values);

        [DispId(18)]
        public virtual extern IUniqueSets UniqueSets { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(18)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        public virtual extern void addRowStart();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern void addRowFinish();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        public virtual extern bool IsUnderdefined();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        public virtual extern void setGraphInformation([In] double dBegin, [In] double dEnd, [In] int lPoints, [In] int iActiveUnitSystem);

        /// <summary>
        /// C# cannot declare named properties with parameters, so a value selected by an int
        /// argument is exposed here as an ordinary method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        public virtual extern double get_GraphInformation([In] int lType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        public virtual extern bool VariableValueDuplicated([In] [MarshalAs(UnmanagedType.IDispatch)] object pVariable, [In] double pVal, [In] [MarshalAs(UnmanagedType.Struct)] object pVarSys, [In] uint lUniqueSet);

        [DispId(25)]
        public virtual extern IFunction Function { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(25)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        public virtual extern void setFunctionIndependentValues([In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl enumIndependentVarColl, [In] [MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl vtIndependentVarColl);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        public virtual extern void ResetUnitSystems();

        [DispId(28)]
        public virtual extern bool DataValidated { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(28)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(28)] [param: In] set; }

        /// <summary>
        /// Unlike its neighbours it carries no DispId; it differs from setFunctionIndependentValues
        /// by taking the independent variables as an IAnsVARIANTColl instead of an IAnsUINTColl.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setFunctionIndependentValuesNew([In] [MarshalAs(UnmanagedType.Interface)] IAnsVARIANTColl independentVarColl, [In] [MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl vtIndependentVarColl);

        /// <summary>
        /// MatId has no In attribute, which for a by-value int changes nothing; the result arrives
        /// as a BSTR and is converted to a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_MelmedexRepresentation(int MatId, [In] [MarshalAs(UnmanagedType.Struct)] object pVarSys);

        [DispId(30)]
        public virtual extern bool isSuppressed { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(30)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(30)] [param: In] set; }

        [DispId(31)]
        public virtual extern IMaterial Material { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(31)] get; }

        [DispId(32)]
        public virtual extern IVariable PrimaryIndependent { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(32)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(32)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }

        [DispId(33)]
        public virtual extern bool CurveFit { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(33)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        public virtual extern void FitToExperiments();

        /// <summary>
        /// The eMatlPropType enum crosses as its underlying integer, so any integer cast to the
        /// enum is passed through unchecked on the managed side.
        /// </summary>
        [DispId(35)]
        public virtual extern eMatlPropType Type { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(35)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(35)] [param: In] set; }

        /// <summary>
        /// This method and the three below convert between eMatlPropType and text by calling into
        /// the COM object, so the result for an unknown value or string is whatever that object
        /// returns or raises.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getEnumString([In] eMatlPropType eVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(37)]
        public virtual extern eMatlPropType getEnumValue([In] [MarshalAs(UnmanagedType.BStr)] string pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(38)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getEnumLocaleString([In] eMatlPropType eVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(39)]
        public virtual extern eMatlPropType getEnumLocaleValue([In] [MarshalAs(UnmanagedType.BStr)] string pVal);

        /// <summary>
        /// addVariable's parameters have no In attribute, but both are by value, so they still only
        /// travel into the COM call; the new variable comes back as an IVariable interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IVariable addVariable([MarshalAs(UnmanagedType.Struct)] object vVariableID, bool bDependent);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(41)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IVariable getVariable([MarshalAs(UnmanagedType.Struct)] object vVariableID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(42)]
        public virtual extern void removeVariable([MarshalAs(UnmanagedType.Interface)] IVariable pVal);

        [DispId(43)]
        public virtual extern IVariables Variables { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(43)] get; }

        [DispId(44)]
        public virtual extern IVariables Independents { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(44)] get; }

        [DispId(45)]
        public virtual extern IVariables Dependents { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(45)] get; }

        [DispId(46)]
        public virtual extern IProperty GraphObject { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(46)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(47)]
        public virtual extern void Clone([MarshalAs(UnmanagedType.Interface)] IProperty pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(48)]
        public virtual extern void AddOptions();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(49)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IPropertyOption AddOption([In] eMatlPropOption eOptType);

        [DispId(50)]
        public virtual extern IPropertyOptions Options { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(50)] get; }

        /// <summary>
        /// This Equals is an overload, not an override of object.Equals(object): it returns void
        /// and yields its answer through the ref bool, which is marshaled both in and out, so the
        /// caller's variable must be assigned before the call and holds the result afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        public virtual extern void Equals([MarshalAs(UnmanagedType.Interface)] IProperty pOtherProp, ref bool pVal);

        [DispId(52)]
        public virtual extern bool Validation { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(52)] get; }

        /// <summary>
        /// getInterpolatedValue returns one double, while getInterpolatedValues below returns a
        /// collection and names the independent variables with an IAnsIntColl plus a matching
        /// IAnsVARIANTColl of values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(53)]
        public virtual extern double getInterpolatedValue([In] eMatlVarType eVarType, [In] [MarshalAs(UnmanagedType.Struct)] object pVarSys, [In] double PrimaryIndVal, [In] [MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl Values);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(54)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsDoubleColl getInterpolatedValues([In] eMatlVarType enumDependentVarType, [In] [MarshalAs(UnmanagedType.Struct)] object vtUnitSystem, [In] bool vbUseVariation, [In] [MarshalAs(UnmanagedType.Interface)] IAnsIntColl enumIndependentVarColl, [In] [MarshalAs(UnmanagedType.Interface)] IAnsVARIANTColl vtIndependentVarColl);

        /// <summary>
        /// getDependentValues takes the same independent-variable pair as getInterpolatedValues but
        /// has no vbUseVariation flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(55)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsDoubleColl getDependentValues([In] eMatlVarType enumDependentVarType, [In] [MarshalAs(UnmanagedType.Struct)] object vtUnitSystem, [In] [MarshalAs(UnmanagedType.Interface)] IAnsIntColl enumIndependentVarColl, [In] [MarshalAs(UnmanagedType.Interface)] IAnsVARIANTColl vtIndependentVarColl);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(56)]
        public virtual extern bool HasTooManyTemperatures();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(57)]
        public virtual extern bool isDataPointsValid();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(58)]
        public virtual extern void Clear();

        /// <summary>
        /// This variant swaps the IAnsIntColl of independent-variable types for an IAnsVARIANTColl
        /// and, like setFunctionIndependentValuesNew, declares no DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsDoubleColl getInterpolatedValuesNew([In] eMatlVarType enumDependentVarType, [In] [MarshalAs(UnmanagedType.Struct)] object vtUnitSystem, [In] bool vbUseVariation, [In] [MarshalAs(UnmanagedType.Interface)] IAnsVARIANTColl independentVarColl, [In] [MarshalAs(UnmanagedType.Interface)] IAnsVARIANTColl vtIndependentVarColl);

        /// <summary>
        /// getDependentValuesNew makes the same IAnsVARIANTColl change to getDependentValues and,
        /// like it, takes no vbUseVariation flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsDoubleColl getDependentValuesNew([In] eMatlVarType enumDependentVarType, [In] [MarshalAs(UnmanagedType.Struct)] object vtUnitSystem, [In] [MarshalAs(UnmanagedType.Interface)] IAnsVARIANTColl independentVarColl, [In] [MarshalAs(UnmanagedType.Interface)] IAnsVARIANTColl vtIndependentVarColl);
    }
}
