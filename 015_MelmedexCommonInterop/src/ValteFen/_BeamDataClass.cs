/*
 * Declares a runtime-callable wrapper for a COM class. Every member is extern with
 * MethodImplOptions.InternalCall, so none has a managed body and the runtime forwards each call to
 * the underlying COM object through the IBeamData or IIVariableData interface the class
 * implements. Creating an instance with new activates the COM class registered under the Guid on
 * the class. The wrapper declares no fields, so all state lives in the COM object. Arguments cross
 * the boundary by their MarshalAs attributes: strings as BSTR, object parameters as VARIANT or
 * IDispatch, and collections as COM interface pointers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.BeamEnums;

namespace Melmedex.Common.Interop.ValteFen {
    /// <summary>
    /// ClassInterfaceType.None (0) stops the runtime from generating a class interface, so callers
    /// reach the object only through its implemented interfaces; TypeLibTypeFlags value 2 is
    /// FCanCreate, marking the type as creatable.
    /// </summary>
    [ComImport][ClassInterface(
        (short)0)][Guid("de55fbd2-194a-4c99-9958-62e9f8e022f1")][TypeLibType(
        (short)2)]
    public class _BeamDataClass : IBeamData, IIVariableData {
        /// <summary>
        /// Each accessor repeats the property's DispId so that late-bound get and set resolve to
        /// the same dispatch member; in COM interop a bool crosses by default as a VARIANT_BOOL.
        /// </summary>
        [DispId(1)]
        public extern virtual bool AllowSort {
            [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)]
            [param: In]
            set;
        }
        /// <summary>
        /// Read-only: with no setter declared, assigning it from C# fails at compile time.
        /// </summary>
        [DispId(2)]
        public extern virtual bool CanParameterize {
            [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)]
            get;
        }
        [DispId(3)]
        public extern virtual bool DataAdded {
            [MethodImpl(MethodImplOptions.InternalCall)][DispId(3)]
            get;
        }
        /// <summary>
        /// Marshalled as a BSTR in both directions, with the runtime converting between BSTR and
        /// the managed string on each call.
        /// </summary>
        [DispId(4)]
        public extern virtual string Description {
            [MethodImpl(MethodImplOptions.InternalCall)][DispId(4)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)][DispId(4)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(5)]
        public extern virtual string Name {
            [MethodImpl(MethodImplOptions.InternalCall)][DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)][DispId(5)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(6)]
        public extern virtual int NumData {
            [MethodImpl(MethodImplOptions.InternalCall)][DispId(6)]
            get;
        }
        /// <summary>
        /// The setter needs an argument that exposes IDispatch, because it is marshalled as an
        /// IDispatch pointer; the getter gives back the dispatch object typed only as object, so
        /// callers must cast it.
        /// </summary>
        [DispId(7)]
        public extern virtual object Parent {
            [MethodImpl(MethodImplOptions.InternalCall)][DispId(7)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)][DispId(7)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        /// <summary>
        /// Returned as a VARIANT and unwrapped to a managed object, so its runtime type follows the
        /// variant type the COM side supplies: VT_I4 arrives as int and VT_BSTR as string.
        /// </summary>
        [DispId(8)]
        public extern virtual object UnitSystem {
            [MethodImpl(MethodImplOptions.InternalCall)][DispId(8)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        /// <summary>
        /// pVarSys travels as a VARIANT, so passing null sends VT_EMPTY, while a boxed int 1 sends
        /// VT_I4; pVal must expose IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(9)]
        public extern virtual void putVariableData(
            [In][MarshalAs(UnmanagedType.IDispatch)] Object pVal, 
            [In][MarshalAs(UnmanagedType.Struct)] Object pVarSys, 
            [In][MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl pDblColl, 
            [In] bool vbAppend);
        /// <summary>
        /// The returned interface pointer is wrapped as IAnsDoubleColl; the collection lives on the
        /// COM side, not in managed memory.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(10)]
        public extern virtual IAnsDoubleColl getVariableData(
            [In][MarshalAs(UnmanagedType.IDispatch)] Object pVal, 
            [In][MarshalAs(UnmanagedType.Struct)] Object pVarSys, 
            [In] bool vbUseVariation);
        /// <summary>
        /// ulIndex is unsigned, so an int index must be cast; an unchecked cast of -1 becomes
        /// 4294967295, not a negative index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(11)]
        public extern virtual double getVariableValue(
            [In][MarshalAs(UnmanagedType.IDispatch)] Object pVariable, 
            [In] uint ulIndex, 
            [In][MarshalAs(UnmanagedType.Struct)] Object vtUnitSystem, 
            [In] bool vbUseVariation);
        /// <summary>
        /// Same variable, index and unit-system arguments as getVariableValue, with the double to
        /// store in place of vbUseVariation.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(12)]
        public extern virtual void putVariableValue(
            [In][MarshalAs(UnmanagedType.IDispatch)] Object pVariable, 
            [In] uint ulIndex, 
            [In][MarshalAs(UnmanagedType.Struct)] Object vtUnitSystem, 
            [In] double newVal);
        /// <summary>
        /// Shares its exact signature with VariableValueDuplicated; only the DispId, 13 here and 24
        /// there, selects which COM member runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(13)]
        public extern virtual bool VariableValueExists(
            [In][MarshalAs(UnmanagedType.IDispatch)] Object pVariable, 
            [In] double pVal, 
            [In][MarshalAs(UnmanagedType.Struct)] Object pVarSys, 
            [In] uint lUniqueSet);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(14)]
        public extern virtual void addDataSet(
            [In][MarshalAs(UnmanagedType.Struct)] Object pVarSys, 
            [In][MarshalAs(UnmanagedType.Interface)] 
            IAnsDoubleColl Values);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(15)]
        public extern virtual IAnsDoubleColl getDataSet(
            [In] uint ulIndex, 
            [In][MarshalAs(UnmanagedType.Struct)] Object pVarSys, 
            [In] bool useVariation);
        /// <summary>
        /// Both bounds cross as VARIANTs, so their managed types decide the variant type sent, for
        /// example an int 0 arrives as VT_I4.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(16)]
        public extern virtual void removeDataSets(
            [In][MarshalAs(UnmanagedType.Struct)] 
            Object vBegin, [In][MarshalAs(UnmanagedType.Struct)] Object vEnd);
        /// <summary>
        /// Passes a unit system, a single primary independent value and a collection of doubles in
        /// one call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(17)]
        public extern virtual void IndependentValuesRemoveDataSet(
            [In][MarshalAs(UnmanagedType.Struct)] 
            Object vtUnitSystem, [In] double PrimaryIndVal, 
            [In][MarshalAs(UnmanagedType.Interface)] 
            IAnsDoubleColl Values);
        /// <summary>
        /// Returned as an interface pointer wrapped as IUniqueSets.
        /// </summary>
        [DispId(18)]
        public extern virtual IUniqueSets UniqueSets {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)][DispId(18)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(19)]
        public extern virtual void addRowStart();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(20)]
        public extern virtual void addRowFinish();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(21)]
        public extern virtual bool IsUnderdefined();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(22)]
        public extern virtual void setGraphInformation(
            [In] double dBegin, 
            [In] double dEnd, 
            [In] int lPoints, 
            [In] int iActiveUnitSystem);
        /// <summary>
        /// The lType argument is passed unchanged as a 32-bit signed integer and selects what the
        /// COM member returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(23)]
        public extern virtual double get_GraphInformation([In] int lType);
        /// <summary>
        /// Differs from VariableValueExists only by DispId 24; the arguments marshal identically.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(24)]
        public extern virtual bool VariableValueDuplicated(
            [In][MarshalAs(UnmanagedType.IDispatch)] Object pVariable, 
            [In] double pVal, 
            [In][MarshalAs(UnmanagedType.Struct)] Object pVarSys, 
            [In] uint lUniqueSet);
        [DispId(25)]
        public extern virtual IFunction Function {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)][DispId(25)]
            get;
        }
        /// <summary>
        /// Takes the independent variables as an IAnsUINTColl, while
        /// setFunctionIndependentValuesNew takes them as an IAnsVARIANTColl; both pair them with a
        /// double collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(26)]
        public extern virtual void setFunctionIndependentValues(
            [In][MarshalAs(UnmanagedType.Interface)] 
            IAnsUINTColl enumIndependentVarColl, 
            [In][MarshalAs(UnmanagedType.Interface)] 
            IAnsDoubleColl vtIndependentVarColl);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(27)]
        public extern virtual void ResetUnitSystems();
        [DispId(28)]
        public extern virtual bool DataValidated {
            [MethodImpl(MethodImplOptions.InternalCall)][DispId(28)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)][DispId(28)]
            [param: In]
            set;
        }
        /// <summary>
        /// Unlike most members here it carries no DispId attribute, so no fixed dispatch identifier
        /// is declared for it in this wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void setFunctionIndependentValuesNew(
            [In][MarshalAs(UnmanagedType.Interface)] 
            IAnsVARIANTColl independentVarColl, [In][MarshalAs(UnmanagedType.Interface)] 
            IAnsDoubleColl vtIndependentVarColl);
        /// <summary>
        /// Dependents, Independents and Variables all come back as IBeamVariables wrappers around
        /// COM collections.
        /// </summary>
        [DispId(29)]
        public extern virtual IBeamVariables Dependents {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)][DispId(29)]
            get;
        }
        [DispId(30)]
        public extern virtual IBeamVariables Independents {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)][DispId(30)]
            get;
        }
        [DispId(31)]
        public extern virtual IBeamOptions Options {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)][DispId(31)]
            get;
        }
        [DispId(32)]
        public extern virtual IBeamVariable PrimaryIndependent {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)][DispId(32)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)][DispId(32)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        /// <summary>
        /// Typed by the eBeamDataType enum, which crosses as its underlying integer value.
        /// </summary>
        [DispId(33)]
        public extern virtual eBeamDataType Type {
            [MethodImpl(MethodImplOptions.InternalCall)][DispId(33)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)][DispId(33)]
            [param: In]
            set;
        }
        [DispId(34)]
        public extern virtual bool Validation {
            [MethodImpl(MethodImplOptions.InternalCall)][DispId(34)]
            get;
        }
        [DispId(35)]
        public extern virtual IBeamVariables Variables {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)][DispId(35)]
            get;
        }
        /// <summary>
        /// vVariableID has no [In] attribute, but a by-value parameter is marshalled in only by
        /// default, so it behaves like the [In] parameters elsewhere; an int or string ID becomes
        /// VT_I4 or VT_BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(36)]
        public extern virtual IBeamVariable addVariable(
            [MarshalAs(UnmanagedType.Struct)] 
            Object vVariableID, bool bDependent);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(37)]
        public extern virtual void Clear();
        /// <summary>
        /// Returns nothing: any effect of the call is through the object passed as pVal or the COM
        /// object itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(38)]
        public extern virtual void Clone([In][MarshalAs(UnmanagedType.Interface)] IBeamData pVal);
        /// <summary>
        /// This declares a new overload taking IBeamData, not an override of Object.Equals(object);
        /// a call with an argument typed as object still binds to the inherited Object.Equals.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(39)]
        public extern virtual bool Equals([In][MarshalAs(UnmanagedType.Interface)] IBeamData pOtherInterface);
        /// <summary>
        /// The string table is passed as a COM interface pointer from the WBUtils interop types.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(40)]
        public extern virtual void InitializeEnumLocaleStrings(
            [In][MarshalAs(UnmanagedType.Interface)] 
            WBUtils.IWBStringTable pVal);
        /// <summary>
        /// getEnumString and getEnumValue map eBeamDataType to a BSTR and back; the Locale pair
        /// below does the same mapping under separate DispIds.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(41)]
        public extern virtual string getEnumString([In] eBeamDataType eVal);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(42)]
        public extern virtual eBeamDataType getEnumValue(
            [In][MarshalAs(UnmanagedType.BStr)] string 
            pVal);
        /// <summary>
        /// The Locale variants sit beside InitializeEnumLocaleStrings, which is the only member
        /// here that hands the object a string table.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(43)]
        public extern virtual string getEnumLocaleString([In] eBeamDataType eVal);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(44)]
        public extern virtual eBeamDataType getEnumLocaleValue(
            [In][MarshalAs(UnmanagedType.BStr)] string 
            pVal);
        /// <summary>
        /// Returns one double for a dependent variable type, a unit system VARIANT, one primary
        /// independent value and a double collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(45)]
        public extern virtual double getInterpolatedValue(
            [In] eBeamVarType eVarType, 
            [In][MarshalAs(UnmanagedType.Struct)] 
            Object pVarSys, 
            [In] double PrimaryIndVal, 
            [In][MarshalAs(UnmanagedType.Interface)] 
            IAnsDoubleColl Values);
        /// <summary>
        /// Identifies the independent variables with an IAnsIntColl of signed integers, unlike the
        /// IAnsUINTColl taken by setFunctionIndependentValues.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(46)]
        public extern virtual IAnsDoubleColl getInterpolatedValues(
            [In] eBeamVarType enumDependentVarType, 
            [In][MarshalAs(UnmanagedType.Struct)] 
            Object vtUnitSystem, [In] bool vbUseVariation, 
            [In][MarshalAs(UnmanagedType.Interface)] 
            IAnsIntColl enumIndependentVarColl, 
            [In][MarshalAs(UnmanagedType.Interface)] 
            IAnsVARIANTColl vtIndependentVarColl);
        /// <summary>
        /// Matches getInterpolatedValues except that it has no vbUseVariation argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(47)]
        public extern virtual IAnsDoubleColl getDependentValues(
            [In] eBeamVarType enumDependentVarType, 
            [In][MarshalAs(UnmanagedType.Struct)] 
            Object vtUnitSystem, 
            [In][MarshalAs(UnmanagedType.Interface)] 
            IAnsIntColl enumIndependentVarColl, 
            [In][MarshalAs(UnmanagedType.Interface)] 
            IAnsVARIANTColl vtIndependentVarColl);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(48)]
        public extern virtual IBeamVariable getVariable(
            [MarshalAs(UnmanagedType.Struct)] Object vVariableID);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(49)]
        public extern virtual void removeVariable([MarshalAs(UnmanagedType.Interface)] IBeamVariable pVal);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(50)]
        public extern virtual IBeamOption AddOption([In] eBeamOption eOptType);
        /// <summary>
        /// Replaces the IAnsIntColl of getInterpolatedValues with an IAnsVARIANTColl and declares
        /// no DispId.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual IAnsDoubleColl getInterpolatedValuesNew(
            [In] eBeamVarType enumDependentVarType, 
            [In][MarshalAs(UnmanagedType.Struct)] 
            Object vtUnitSystem, [In] bool vbUseVariation, 
            [In][MarshalAs(UnmanagedType.Interface)] 
            IAnsVARIANTColl independentVarColl, 
            [In][MarshalAs(UnmanagedType.Interface)] 
            IAnsVARIANTColl vtIndependentVarColl);
        /// <summary>
        /// The VARIANT-collection counterpart of getDependentValues; like it, it takes no
        /// vbUseVariation flag, and it declares no DispId.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual IAnsDoubleColl getDependentValuesNew(
            [In] eBeamVarType enumDependentVarType, 
            [In][MarshalAs(UnmanagedType.Struct)] 
            Object vtUnitSystem, 
            [In][MarshalAs(UnmanagedType.Interface)] 
            IAnsVARIANTColl independentVarColl, 
            [In][MarshalAs(UnmanagedType.Interface)] 
            IAnsVARIANTColl vtIndependentVarColl);
    }
}
