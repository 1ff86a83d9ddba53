/*
 * Declares the managed view of a COM dual interface whose members read and write flags, strings
 * and counts, and pass collections of doubles in and out by index or by whole set. Each member is
 * InternalCall and has no managed body, so the runtime forwards every call to the COM object.
 * Strings marshal as BSTR, object parameters marked Struct as VARIANT, and parent or variable
 * objects as IDispatch pointers. Because the interface is ComImport and dual, the order of the
 * declarations fixes the vtable slots, and it must match the native interface exactly.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.ValteFen
{
    /// <summary>
    /// The Guid must equal the IID the COM object answers in QueryInterface, or casting a COM
    /// object to this interface throws InvalidCastException.
    /// </summary>
    [Guid("19239f5b-f0ea-4dfd-ad4f-57f2ce7e4043")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IIVariableData
    {
        // Properties
        [DispId(1)]
        bool AllowSort { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        get; [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [param: In]
        set; }
        /// <summary>
        /// CanParameterize is read-only, so it declares only a getter and gets no setter slot.
        /// </summary>
        [DispId(2)]
        bool CanParameterize { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        get; }
        [DispId(3)]
        bool DataAdded { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        get; }
        /// <summary>
        /// The getter and setter both carry DispId 4, and getter before setter is also the order of
        /// their vtable slots.
        /// </summary>
        [DispId(4)]
        string Description { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get; [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [param: In]
        [param: MarshalAs(UnmanagedType.BStr)]
        set; }
        [DispId(5)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get; [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [param: In]
        [param: MarshalAs(UnmanagedType.BStr)]
        set; }
        [DispId(6)]
        int NumData { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        get; }
        /// <summary>
        /// Parent travels as a raw IDispatch pointer in both directions, so any value assigned must
        /// be a COM-visible object.
        /// </summary>
        [DispId(7)]
        object Parent { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        get; [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [param: In]
        [param: MarshalAs(UnmanagedType.IDispatch)]
        set; }
        /// <summary>
        /// Struct on an object return means the unit system comes back as a VARIANT, so the managed
        /// value may be a number, a string or another VARIANT-convertible type.
        /// </summary>
        [DispId(8)]
        object UnitSystem { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Struct)]
        get; }

        // Methods
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        void putVariableData([In, MarshalAs(UnmanagedType.IDispatch)] object pVal, [In, MarshalAs(UnmanagedType.Struct)] object pVarSys, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl pDblColl, [In] bool vbAppend);
        /// <summary>
        /// The unit-system argument is a VARIANT, while the result is an interface pointer to a
        /// double collection rather than an array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl getVariableData([In, MarshalAs(UnmanagedType.IDispatch)] object pVal, [In, MarshalAs(UnmanagedType.Struct)] object pVarSys, [In] bool vbUseVariation);
        /// <summary>
        /// ulIndex is unsigned, so a negative managed index cannot be passed without an explicit
        /// cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        double getVariableValue([In, MarshalAs(UnmanagedType.IDispatch)] object pVariable, [In] uint ulIndex, [In, MarshalAs(UnmanagedType.Struct)] object vtUnitSystem, [In] bool vbUseVariation);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        void putVariableValue([In, MarshalAs(UnmanagedType.IDispatch)] object pVariable, [In] uint ulIndex, [In, MarshalAs(UnmanagedType.Struct)] object vtUnitSystem, [In] double newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        bool VariableValueExists([In, MarshalAs(UnmanagedType.IDispatch)] object pVariable, [In] double pVal, [In, MarshalAs(UnmanagedType.Struct)] object pVarSys, [In] uint lUniqueSet);
        /// <summary>
        /// addDataSet follows VariableValueExists in DispId order (13 then 14), matching its vtable
        /// position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        void addDataSet([In, MarshalAs(UnmanagedType.Struct)] object pVarSys, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl Values);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl getDataSet([In] uint ulIndex, [In, MarshalAs(UnmanagedType.Struct)] object pVarSys, [In] bool useVariation);
        /// <summary>
        /// The DispIds switch to hex here: 0x10 is 16, continuing directly after 15, so the
        /// numbering stays contiguous.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        void removeDataSets([In, MarshalAs(UnmanagedType.Struct)] object vBegin, [In, MarshalAs(UnmanagedType.Struct)] object vEnd);
        /// <summary>
        /// The primary independent value is passed as a plain double beside a VARIANT unit system
        /// and a collection of values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        void IndependentValuesRemoveDataSet([In, MarshalAs(UnmanagedType.Struct)] object vtUnitSystem, [In] double PrimaryIndVal, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl Values);
        /// <summary>
        /// A property declared between methods still takes its vtable slot at this position, so it
        /// must not be moved into the property block above.
        /// </summary>
        [DispId(0x12)]
        IUniqueSets UniqueSets { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        void addRowStart();
        /// <summary>
        /// DispId(20) is decimal and equals 0x14, sitting between 0x13 and 0x15.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        void addRowFinish();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)]
        bool IsUnderdefined();
        /// <summary>
        /// This takes four inputs, while get_GraphInformation at 0x17 reads one double back,
        /// selected by an integer type code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)]
        void setGraphInformation([In] double dBegin, [In] double dEnd, [In] int lPoints, [In] int iActiveUnitSystem);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)]
        double get_GraphInformation([In] int lType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)]
        bool VariableValueDuplicated([In, MarshalAs(UnmanagedType.IDispatch)] object pVariable, [In] double pVal, [In, MarshalAs(UnmanagedType.Struct)] object pVarSys, [In] uint lUniqueSet);
        [DispId(0x19)]
        IFunction Function { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get; }
        /// <summary>
        /// This takes an unsigned-integer collection next to a double collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)]
        void setFunctionIndependentValues([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl enumIndependentVarColl, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl vtIndependentVarColl);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)]
        void ResetUnitSystems();
        /// <summary>
        /// DataValidated is read-write, and its accessors sit at slot 0x1c, after the methods.
        /// </summary>
        [DispId(0x1c)]
        bool DataValidated { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)]
        get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)]
        [param: In]
        set; }
        /// <summary>
        /// This is the only member without a DispId, so late-bound callers cannot address it by a
        /// fixed dispatch number. Vtable callers reach it by being the last slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setFunctionIndependentValuesNew([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsVARIANTColl independentVarColl, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl vtIndependentVarColl);
    }
}
