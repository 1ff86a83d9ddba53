/*
 * Wraps a COM class, identified by the GUID below, that exposes one variable's numeric data, its
 * bounds, scaling, units and type through the ILoadVariationVariable and IITVariable interfaces.
 * Every member is extern and forwards to the native object, so all behaviour lives in the COM
 * server. Most reads and writes take a unit-system argument typed as object and marshalled as a
 * VARIANT, and many take a flag choosing whether the variation is applied. Bulk data moves through
 * IAnsDoubleColl and IAnsBSTRColl collections, while single values go through row-indexed
 * accessors.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ValteFen
{ 
    [ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("deefa486-5c9d-4871-9de6-33cbcea82dc3")]
    public class _LoadVariationVariableClass : ILoadVariationVariable, IITVariable
    {

        /// <summary>
        /// The unit system travels as a VARIANT, so any COM-compatible value can be passed;
        /// bUseVariation defaults to false, and the C# compiler inserts that default at the call
        /// site.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual  Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl
 getData([In, MarshalAs(UnmanagedType.Struct)] object vpUnitSys, [In] bool bUseVariation = false);

        /// <summary>
        /// bAppend defaults to false, and the flag is passed to the native side together with the
        /// new collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public extern virtual void putData([In, MarshalAs(UnmanagedType.Struct)] object vpUnitSys, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl newVal, [In] bool bAppend = false);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual  Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl
 getDataUnique([In, MarshalAs(UnmanagedType.Struct)] object vpUnitSys, [In] bool bUseVariation = false);

        /// <summary>
        /// lUniqueSet defaults to 1 and vbAddingValue to false; the result is a plain bool returned
        /// by the COM call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public extern virtual bool ValueExists([In] double pVal, [In, MarshalAs(UnmanagedType.Struct)] object pUnitSys, [In] int lUniqueSet = 1, [In] bool vbAddingValue = false);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public extern virtual bool ValueDuplicated([In] double pVal, [In, MarshalAs(UnmanagedType.Struct)] object pUnitSys, [In] int lUniqueSet = 1, [In] bool vbAddingValue = false);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public extern virtual void MultEqual([In, MarshalAs(UnmanagedType.Struct)] object vtVal, [In, MarshalAs(UnmanagedType.Struct)] object vpUnitSys);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public extern virtual void PlusEqual([In, MarshalAs(UnmanagedType.Struct)] object vtVal, [In, MarshalAs(UnmanagedType.Struct)] object vpUnitSys);

        [DispId(8)]
        public extern virtual IFunction Function { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.Interface)]get;}

        [DispId(9)]
        public extern virtual uint ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get;}

        [DispId(10)]
        public extern virtual bool IsDependent { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [param: In]set;}

        [DispId(11)]
        public extern virtual double LowerBound { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get;}

        /// <summary>
        /// Minimum and maximum are read per unit system, with the same variation flag default as
        /// getData.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public extern virtual double get_MinValue([In, MarshalAs(UnmanagedType.Struct)] object pVarSys, [In] bool vbUseVariation = false);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        public extern virtual double get_MaxValue([In, MarshalAs(UnmanagedType.Struct)] object pVarSys, [In] bool vbUseVariation = false);

        [DispId(14)]
        public extern virtual string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [return: MarshalAs(UnmanagedType.BStr)]get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [param: In][param: MarshalAs(UnmanagedType.BStr)]set;}

        [DispId(15)]
        public extern virtual uint DataSize { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get;}

        /// <summary>
        /// The getter and setter share DispId 16 because IDispatch gives one ID to both halves of a
        /// property, here one parameterised by the unit system.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
        public extern virtual double get_Offset([In, MarshalAs(UnmanagedType.Struct)] object pVarSys);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
        public extern virtual void set_Offset([In, MarshalAs(UnmanagedType.Struct)] object pVarSys, [In] double newVal);

        /// <summary>
        /// Parent is typed as object and marshalled as IDispatch, so callers work with it
        /// late-bound unless they cast it to a known interface.
        /// </summary>
        [DispId(17)]
        public extern virtual object Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(17)] [return: MarshalAs(UnmanagedType.IDispatch)]get; [MethodImpl(MethodImplOptions.InternalCall), DispId(17)] [param: In]
        [param: MarshalAs(UnmanagedType.IDispatch)]set;}

        [DispId(18)]
        public extern virtual double Scale { [MethodImpl(MethodImplOptions.InternalCall), DispId(18)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(18)] [param: In]set;}

        [DispId(19)]
        public extern virtual int UnitCategory { [MethodImpl(MethodImplOptions.InternalCall), DispId(19)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(19)] [param: In]set;}

        [DispId(20)]
        public extern virtual IUnits Units { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] [return: MarshalAs(UnmanagedType.Interface)]get;}

        [MethodImpl(MethodImplOptions.InternalCall), DispId(21)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string get_UnitsRemark([MarshalAs(UnmanagedType.Struct)] object pVarSys);

        [DispId(22)]
        public extern virtual double UpperBound { [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] get;}

        [MethodImpl(MethodImplOptions.InternalCall), DispId(23)]
        public extern virtual double get_Value(int row, [In, MarshalAs(UnmanagedType.Struct)] object pVarSys, [In] bool vbUseVariation = false);

        /// <summary>
        /// COM puts a property's new value last, so newVal follows vbUseVariation; C# default
        /// values are only allowed after required parameters, so the flag is made optional through
        /// the Optional and DefaultParameterValue attributes instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(23)]
        public extern virtual void set_Value(int row, [In, MarshalAs(UnmanagedType.Struct)] object pVarSys, [In, Optional, DefaultParameterValue(false)] bool vbUseVariation, [In] double newVal);

        [DispId(24)]
        public extern virtual kEDDataType DataType { [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] get;}

        /// <summary>
        /// Type can be read and written, whereas DataType above is read-only.
        /// </summary>
        [DispId(25)]
        public extern virtual  Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType
Type { [MethodImpl(MethodImplOptions.InternalCall), DispId(25)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(25)] [param: In]set;}

        [MethodImpl(MethodImplOptions.InternalCall), DispId(26)]
        public extern virtual bool get_Validation(uint ulIndex, double Value);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(27)]
        public extern virtual void Clone([In, MarshalAs(UnmanagedType.Interface)] ILoadVariationVariable pVal);

        /// <summary>
        /// This overload takes a different signature from object.Equals and returns nothing; the
        /// comparison result comes back through the ref parameter, which C# requires the caller to
        /// initialise before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(28)]
        public extern virtual void Equals([MarshalAs(UnmanagedType.Interface)] ILoadVariationVariable pOtherLoadVariationVar, ref bool pVal);

        /// <summary>
        /// Together with the next method, this converts in both directions between the
        /// variable-type enum and a BSTR string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(29)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string getEnumLocaleString([In] Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType eVal);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
        public extern virtual Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType getEnumLocaleValue([In, MarshalAs(UnmanagedType.BStr)] string pVal);

        /// <summary>
        /// A double collection and a BSTR collection are passed together in one call, with bAppend
        /// again defaulting to false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(31)]
        public extern virtual void putIndexedData([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl newDoubleValue, [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl newVal, [In] bool bAppend = false);

        /// <summary>
        /// One call yields two results: the BSTR collection as the return value and a second double
        /// collection through the out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(32)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual  Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl
 getIndexedData([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl pDoubleVal, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl ppIndices);

        /// <summary>
        /// Unlike every other member, this property and its accessors carry no DispId attribute.
        /// </summary>
        public extern virtual Melmedex.Common.Interop.LoadVariationEnums.LoadVariationVariableKey TypeNew
        {

            [MethodImpl(MethodImplOptions.InternalCall)] get;

            [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
        }
        

    } 
} 
