/*
 * Declares the managed face of a dual COM interface on a native object, whose members read and
 * write variables, data sets of doubles, values tied to a unit system, interpolation results and
 * enum string lookups. Every member is supplied by the runtime's COM wrapper, so each call goes
 * into the native object, and a failing HRESULT comes back as a managed exception. Declaration
 * order fixes the vtable slots that early-bound calls use, and DispId numbers serve late-bound
 * IDispatch callers, so both must match the native type library. Collections cross as
 * IAnsDoubleColl, IAnsIntColl, IAnsUINTColl or IAnsVARIANTColl pointers, and unit systems cross as
 * VARIANTs.
 */
namespace Melmedex.Common.Interop.ValteFen
{
    using System;
    using System.ComponentModel;
    using System.Reflection.Emit;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Diagnostics.CodeAnalysis;
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.WBUtils;
    
    
    /// <summary>
    /// The GUID is the IID the runtime passes to QueryInterface when a COM object is cast to
    /// IBeamData, so changing it makes such casts throw InvalidCastException. InterfaceIsDual
    /// exposes the members both through vtable slots and through IDispatch.
    /// </summary>
    [ComImport]
    [GuidAttribute("5fd28aed-80d4-4204-86c7-abac85a8d037")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IBeamData : IIVariableData
    {
        
        /// <summary>
        /// The property and both its accessors carry DispId 1, so a late-bound get or put of
        /// AllowSort reaches the same dispatch member.
        /// </summary>
        [DispIdAttribute(1)]
        bool AllowSort
        {
            // InternalCall means there is no managed body: the runtime wrapper forwards the call
            // to the matching native vtable slot. In COM interop the bool crosses as a
            // VARIANT_BOOL, so any nonzero native value reads as true.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Has only a getter, so a managed assignment to CanParameterize does not compile.
        /// </summary>
        [DispIdAttribute(2)]
        bool CanParameterize
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(2)]
            get;
        }
        
        [DispIdAttribute(3)]
        bool DataAdded
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(3)]
            get;
        }
        
        [DispIdAttribute(4)]
        string Description
        {
            // The marshaler turns the returned BSTR into a managed string and frees the BSTR, so
            // the caller owns no native memory.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(4)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(4)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispIdAttribute(5)]
        string Name
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(5)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispIdAttribute(6)]
        int NumData
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(6)]
            get;
        }
        
        [DispIdAttribute(7)]
        object Parent
        {
            // The getter returns a runtime wrapper for the native IDispatch pointer, or null when
            // that pointer is null.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(7)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(7)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        [DispIdAttribute(8)]
        object UnitSystem
        {
            // The value comes back as a VARIANT and is unpacked by its type tag: for example VT_I4
            // becomes a boxed int and VT_BSTR becomes a string.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(8)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        
        /// <summary>
        /// pVal must be IDispatch-capable, pVarSys is wrapped into a VARIANT, and pDblColl crosses
        /// as an interface pointer. vbAppend is a VARIANT_BOOL on the native side.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(9)]
        void putVariableData([In()] [MarshalAs(UnmanagedType.IDispatch)] object pVal, [In()] [MarshalAs(UnmanagedType.Struct)] object pVarSys, [In()] [MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl pDblColl, [In()] bool vbAppend);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(10)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsDoubleColl getVariableData([In()] [MarshalAs(UnmanagedType.IDispatch)] object pVal, [In()] [MarshalAs(UnmanagedType.Struct)] object pVarSys, [In()] bool vbUseVariation);
        
        /// <summary>
        /// ulIndex is unsigned, so a negative int needs an explicit cast: for example
        /// unchecked((uint)-1) arrives as 4294967295.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(11)]
        double getVariableValue([In()] [MarshalAs(UnmanagedType.IDispatch)] object pVariable, [In()] uint ulIndex, [In()] [MarshalAs(UnmanagedType.Struct)] object vtUnitSystem, [In()] bool vbUseVariation);
        
        /// <summary>
        /// This takes the same argument shapes as getVariableValue, with the value to store passed
        /// as a plain double instead of returned.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(12)]
        void putVariableValue([In()] [MarshalAs(UnmanagedType.IDispatch)] object pVariable, [In()] uint ulIndex, [In()] [MarshalAs(UnmanagedType.Struct)] object vtUnitSystem, [In()] double newVal);
        
        /// <summary>
        /// lUniqueSet is a 32-bit unsigned value. The bool result is converted from a VARIANT_BOOL
        /// after the call.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(13)]
        bool VariableValueExists([In()] [MarshalAs(UnmanagedType.IDispatch)] object pVariable, [In()] double pVal, [In()] [MarshalAs(UnmanagedType.Struct)] object pVarSys, [In()] uint lUniqueSet);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(14)]
        void addDataSet([In()] [MarshalAs(UnmanagedType.Struct)] object pVarSys, [In()] [MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl Values);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(15)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsDoubleColl getDataSet([In()] uint ulIndex, [In()] [MarshalAs(UnmanagedType.Struct)] object pVarSys, [In()] bool useVariation);
        
        /// <summary>
        /// Both bounds are VARIANTs, so a boxed C# int arrives as VT_I4 and a null reference
        /// arrives as VT_EMPTY.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(16)]
        void removeDataSets([In()] [MarshalAs(UnmanagedType.Struct)] object vBegin, [In()] [MarshalAs(UnmanagedType.Struct)] object vEnd);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(17)]
        void IndependentValuesRemoveDataSet([In()] [MarshalAs(UnmanagedType.Struct)] object vtUnitSystem, [In()] double PrimaryIndVal, [In()] [MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl Values);
        
        /// <summary>
        /// The getter hands back the native pointer wrapped and typed as IUniqueSets, and casting
        /// it to any other interface triggers a fresh QueryInterface.
        /// </summary>
        [DispIdAttribute(18)]
        IUniqueSets UniqueSets
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(18)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Takes no arguments. Its HRESULT is still checked, so a native failure surfaces as an
        /// exception here.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(19)]
        void addRowStart();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(20)]
        void addRowFinish();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(21)]
        bool IsUnderdefined();
        
        /// <summary>
        /// lPoints and iActiveUnitSystem are 32-bit signed ints, and dBegin and dEnd are passed by
        /// value as doubles.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(22)]
        void setGraphInformation([In()] double dBegin, [In()] double dEnd, [In()] int lPoints, [In()] int iActiveUnitSystem);
        
        /// <summary>
        /// Despite the get_ prefix this is declared as a method, so C# callers invoke it as
        /// get_GraphInformation(lType) and not through property syntax.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(23)]
        double get_GraphInformation([In()] int lType);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(24)]
        bool VariableValueDuplicated([In()] [MarshalAs(UnmanagedType.IDispatch)] object pVariable, [In()] double pVal, [In()] [MarshalAs(UnmanagedType.Struct)] object pVarSys, [In()] uint lUniqueSet);
        
        [DispIdAttribute(25)]
        IFunction Function
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(25)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Here the independent variables cross as an IAnsUINTColl. setFunctionIndependentValuesNew
        /// takes an IAnsVARIANTColl in that position instead.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(26)]
        void setFunctionIndependentValues([In()] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl enumIndependentVarColl, [In()] [MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl vtIndependentVarColl);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(27)]
        void ResetUnitSystems();
        
        /// <summary>
        /// Readable and writable, unlike the get-only Validation property further down.
        /// </summary>
        [DispIdAttribute(28)]
        bool DataValidated
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(28)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(28)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Has no DispId attribute. Its early-bound slot comes only from where it sits, after the
        /// DataValidated accessors and before Dependents, so moving it shifts every later slot.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setFunctionIndependentValuesNew([In()] [MarshalAs(UnmanagedType.Interface)] IAnsVARIANTColl independentVarColl, [In()] [MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl vtIndependentVarColl);
        
        /// <summary>
        /// Dependents, Independents and Variables all return the same wrapper interface,
        /// IBeamVariables.
        /// </summary>
        [DispIdAttribute(29)]
        IBeamVariables Dependents
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(29)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispIdAttribute(30)]
        IBeamVariables Independents
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(30)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispIdAttribute(31)]
        IBeamOptions Options
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(31)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispIdAttribute(32)]
        IBeamVariable PrimaryIndependent
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(32)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            // The assigned IBeamVariable crosses as an interface pointer. A value that is not a
            // COM-visible implementation of it makes the marshaler throw.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(32)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// The enum crosses as its underlying integer value, so a number with no named member still
        /// passes through unchanged.
        /// </summary>
        [DispIdAttribute(33)]
        Melmedex.Common.Interop.BeamEnums.eBeamDataType Type
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(33)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(33)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(34)]
        bool Validation
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(34)]
            get;
        }
        
        [DispIdAttribute(35)]
        IBeamVariables Variables
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(35)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// This parameter lacks [In()], but by-value parameters are marshaled in-only by default,
        /// so it behaves like the attributed ones.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(36)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IBeamVariable addVariable([MarshalAs(UnmanagedType.Struct)] object vVariableID, bool bDependent);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(37)]
        void Clear();
        
        /// <summary>
        /// Returns nothing. Any result can only show up through pVal or the receiving object.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(38)]
        void Clone([In()] [MarshalAs(UnmanagedType.Interface)] IBeamData pVal);
        
        /// <summary>
        /// With an IBeamData-typed argument, overload resolution picks this COM method over
        /// object.Equals(object) because its parameter type is more specific.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(39)]
        bool Equals([In()] [MarshalAs(UnmanagedType.Interface)] IBeamData pOtherInterface);
        
        /// <summary>
        /// Takes the string table as an interface pointer. Calling it has no effect on the
        /// non-locale getEnumString and getEnumValue declared below.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(40)]
        void InitializeEnumLocaleStrings([In()] [MarshalAs(UnmanagedType.Interface)] IWBStringTable pVal);
        
        /// <summary>
        /// This and getEnumValue form one pair and the two locale methods form another, each
        /// mapping between an enum value and a BSTR in opposite directions.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(41)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getEnumString([In()] Melmedex.Common.Interop.BeamEnums.eBeamDataType eVal);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(42)]
        Melmedex.Common.Interop.BeamEnums.eBeamDataType getEnumValue([In()] [MarshalAs(UnmanagedType.BStr)] string pVal);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(43)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getEnumLocaleString([In()] Melmedex.Common.Interop.BeamEnums.eBeamDataType eVal);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(44)]
        Melmedex.Common.Interop.BeamEnums.eBeamDataType getEnumLocaleValue([In()] [MarshalAs(UnmanagedType.BStr)] string pVal);
        
        /// <summary>
        /// Returns a single double, while getInterpolatedValues returns a whole IAnsDoubleColl.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(45)]
        double getInterpolatedValue([In()] Melmedex.Common.Interop.BeamEnums.eBeamVarType eVarType, [In()] [MarshalAs(UnmanagedType.Struct)] object pVarSys, [In()] double PrimaryIndVal, [In()] [MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl Values);
        
        /// <summary>
        /// Here the independent variable kinds travel as an IAnsIntColl and their values as an
        /// IAnsVARIANTColl. The New variant below uses VARIANT collections for both.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(46)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsDoubleColl getInterpolatedValues([In()] Melmedex.Common.Interop.BeamEnums.eBeamVarType enumDependentVarType, [In()] [MarshalAs(UnmanagedType.Struct)] object vtUnitSystem, [In()] bool vbUseVariation, [In()] [MarshalAs(UnmanagedType.Interface)] IAnsIntColl enumIndependentVarColl, [In()] [MarshalAs(UnmanagedType.Interface)] IAnsVARIANTColl vtIndependentVarColl);
        
        /// <summary>
        /// Takes the same arguments as getInterpolatedValues except that there is no vbUseVariation
        /// flag.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(47)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsDoubleColl getDependentValues([In()] Melmedex.Common.Interop.BeamEnums.eBeamVarType enumDependentVarType, [In()] [MarshalAs(UnmanagedType.Struct)] object vtUnitSystem, [In()] [MarshalAs(UnmanagedType.Interface)] IAnsIntColl enumIndependentVarColl, [In()] [MarshalAs(UnmanagedType.Interface)] IAnsVARIANTColl vtIndependentVarColl);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(48)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IBeamVariable getVariable([MarshalAs(UnmanagedType.Struct)] object vVariableID);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(49)]
        void removeVariable([MarshalAs(UnmanagedType.Interface)] IBeamVariable pVal);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(50)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IBeamOption AddOption([In()] Melmedex.Common.Interop.BeamEnums.eBeamOption eOptType);
        
        /// <summary>
        /// Like setFunctionIndependentValuesNew it carries no DispId, and its declaration order
        /// alone places it near the end of the vtable.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsDoubleColl getInterpolatedValuesNew([In()] Melmedex.Common.Interop.BeamEnums.eBeamVarType enumDependentVarType, [In()] [MarshalAs(UnmanagedType.Struct)] object vtUnitSystem, [In()] bool vbUseVariation, [In()] [MarshalAs(UnmanagedType.Interface)] IAnsVARIANTColl independentVarColl, [In()] [MarshalAs(UnmanagedType.Interface)] IAnsVARIANTColl vtIndependentVarColl);
        
        /// <summary>
        /// This is the last declared member and so holds the last vtable slot. Adding a member
        /// before it moves that slot.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsDoubleColl getDependentValuesNew([In()] Melmedex.Common.Interop.BeamEnums.eBeamVarType enumDependentVarType, [In()] [MarshalAs(UnmanagedType.Struct)] object vtUnitSystem, [In()] [MarshalAs(UnmanagedType.Interface)] IAnsVARIANTColl independentVarColl, [In()] [MarshalAs(UnmanagedType.Interface)] IAnsVARIANTColl vtIndependentVarColl);
    }
}
