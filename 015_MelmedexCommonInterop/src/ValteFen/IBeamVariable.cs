/*
 * Declares the managed view of a COM object that represents a beam variable, so .NET code can call
 * into the native implementation. The object's data and per-row values are read and written
 * through collections of doubles or per-row accessors, each taking a unit-system argument passed
 * as a VARIANT. Several COM properties that take arguments appear here as get_/set_ method pairs
 * sharing one DispId. The remaining members cover metadata such as name, bounds, units and type,
 * plus conversions between eBeamVarType and display strings.
 */
namespace Melmedex.Common.Interop.ValteFen
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.BeamEnums;
    using Melmedex.Common.Interop.WBUtils;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this Guid binds the interface to an existing COM interface, and the dual type
    /// lets it be called through the vtable or through IDispatch. For vtable calls, members must
    /// stay in the declared order, because slot positions follow declaration order.
    /// </summary>
    [ComImport, Guid("151367f8-7765-46ef-8d12-65d75fb2412c"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IBeamVariable : IITVariable
    {
        /// <summary>
        /// InternalCall with no managed body routes every call to the COM object. The unit system
        /// is marshalled as a VARIANT, so any COM-compatible value the native side accepts can be
        /// passed. Callers may omit bUseVariation, which then defaults to false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsDoubleColl getData([In, MarshalAs(UnmanagedType.Struct)] object vpUnitSys, [In, Optional, DefaultParameterValue(false)] bool bUseVariation);
        /// <summary>
        /// bAppend defaults to false when omitted by the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void putData([In, MarshalAs(UnmanagedType.Struct)] object vpUnitSys, [In, MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl newVal, [In, Optional, DefaultParameterValue(false)] bool bAppend);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsDoubleColl getDataUnique([In, MarshalAs(UnmanagedType.Struct)] object vpUnitSys, [In, Optional, DefaultParameterValue(false)] bool bUseVariation);
        /// <summary>
        /// lUniqueSet defaults to 1 and vbAddingValue to false when the caller leaves them out. The
        /// same defaults apply to ValueDuplicated below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        bool ValueExists([In] double pVal, [In, MarshalAs(UnmanagedType.Struct)] object pUnitSys, [In, Optional, DefaultParameterValue(1)] int lUniqueSet, [In, Optional, DefaultParameterValue(false)] bool vbAddingValue);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        bool ValueDuplicated([In] double pVal, [In, MarshalAs(UnmanagedType.Struct)] object pUnitSys, [In, Optional, DefaultParameterValue(1)] int lUniqueSet, [In, Optional, DefaultParameterValue(false)] bool vbAddingValue);
        /// <summary>
        /// vtVal is passed as a VARIANT rather than a double, so the native side receives whatever
        /// COM type the caller supplies.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        void MultEqual([In, MarshalAs(UnmanagedType.Struct)] object vtVal, [In, MarshalAs(UnmanagedType.Struct)] object vpUnitSys);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        void PlusEqual([In, MarshalAs(UnmanagedType.Struct)] object vtVal, [In, MarshalAs(UnmanagedType.Struct)] object vpUnitSys);
        [DispId(8)]
        IFunction Function { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(9)]
        uint ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; }
        [DispId(10)]
        bool IsDependent { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [param: In] set; }
        [DispId(11)]
        double LowerBound { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        double get_MinValue([In, MarshalAs(UnmanagedType.Struct)] object pVarSys, [In, Optional, DefaultParameterValue(false)] bool vbUseVariation);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        double get_MaxValue([In, MarshalAs(UnmanagedType.Struct)] object pVarSys, [In, Optional, DefaultParameterValue(false)] bool vbUseVariation);
        [DispId(14)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(15)]
        uint DataSize { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; }
        /// <summary>
        /// Offset needs a unit-system argument, and C# properties cannot take one. It is therefore
        /// exposed as a get_/set_ pair that shares DispId 0x10, which late-bound callers see as a
        /// single property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        double get_Offset([In, MarshalAs(UnmanagedType.Struct)] object pVarSys);
        /// <summary>
        /// The new value comes last, after the index-like arguments, matching the COM property-put
        /// convention.
        /// </summary>
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)]
        void set_Offset([In, MarshalAs(UnmanagedType.Struct)] object pVarSys, [In] double newVal);
        /// <summary>
        /// Marshalled as IDispatch, so the parent is reachable only through late binding unless the
        /// caller casts it to a known interface.
        /// </summary>
        [DispId(0x11)]
        object Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(0x12)]
        double Scale { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] [param: In] set; }
        [DispId(0x13)]
        int UnitCategory { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] [param: In] set; }
        [DispId(20)]
        IUnits Units { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_UnitsRemark([MarshalAs(UnmanagedType.Struct)] object pVarSys);
        [DispId(0x16)]
        double UpperBound { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] get; }
        /// <summary>
        /// Value is a parameterized property split into get_ and set_ that share DispId 0x17. The
        /// row selects the entry, and pVarSys gives the unit system the double is expressed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)]
        double get_Value(int row, [In, MarshalAs(UnmanagedType.Struct)] object pVarSys, [In, Optional, DefaultParameterValue(false)] bool vbUseVariation);
        /// <summary>
        /// vbUseVariation is marked optional but comes before the required newVal. C# callers must
        /// therefore supply it positionally or set newVal by name.
        /// </summary>
        [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall)]
        void set_Value(int row, [In, MarshalAs(UnmanagedType.Struct)] object pVarSys, [In, Optional, DefaultParameterValue(false)] bool vbUseVariation, [In] double newVal);
        [DispId(0x18)]
        kEDDataType DataType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] get; }
        [DispId(0x19)]
        eBeamVarType Type { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] [param: In] set; }
        [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall)]
        void Clone([In, MarshalAs(UnmanagedType.Interface)] IBeamVariable pVal);
        /// <summary>
        /// This overload takes an IBeamVariable and is separate from object.Equals(object). A call
        /// with an IBeamVariable-typed argument therefore resolves to this COM method.
        /// </summary>
        [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall)]
        bool Equals([In, MarshalAs(UnmanagedType.Interface)] IBeamVariable pOtherInterface);
        /// <summary>
        /// The string table is handed to the native object for the locale variants of the enum
        /// string conversions declared below.
        /// </summary>
        [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall)]
        void InitializeEnumLocaleStrings([In, MarshalAs(UnmanagedType.Interface)] IWBStringTable pVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getEnumString([In] eBeamVarType eVal);
        [DispId(30), MethodImpl(MethodImplOptions.InternalCall)]
        eBeamVarType getEnumValue([In, MarshalAs(UnmanagedType.BStr)] string pVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getEnumLocaleString([In] eBeamVarType eVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)]
        eBeamVarType getEnumLocaleValue([In, MarshalAs(UnmanagedType.BStr)] string pVal);
        /// <summary>
        /// Takes an index and a candidate value and returns a bool from the native object, exposed
        /// as a getter because it has arguments.
        /// </summary>
        [DispId(0x21), MethodImpl(MethodImplOptions.InternalCall)]
        bool get_Validation(uint ulIndex, double Value);
    }
}
