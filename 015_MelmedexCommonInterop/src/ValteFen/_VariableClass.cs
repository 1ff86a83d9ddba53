/*
 * Exposes a creatable COM variable class to .NET. Every member is an extern InternalCall stub, so
 * the runtime forwards each call to the COM object whose class ID is in the Guid attribute, and no
 * managed logic runs here. Dispatch IDs run from 1 to 0x26 in declaration order. A getter and a
 * setter share one ID when together they form a single COM property. Object parameters marshalled
 * as Struct cross as VARIANTs, strings as BSTRs, and interface results as COM interface pointers
 * that the runtime wraps.
 */
namespace Melmedex.Common.Interop.ValteFen
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// TypeLibType 2 marks the class creatable, and ClassInterface 0 (None) stops the runtime
    /// generating a class interface, so the COM surface is the one defined by IVariable and
    /// IITVariable.
    /// </summary>
    [TypeLibType((short) 2), Guid("216fb53e-3c2e-4fe9-88c7-e6edb53ca221"), ClassInterface((short) 0), ComImport]
    public class _VariableClass : IVariable, IITVariable
    {
        /// <summary>
        /// The unit system goes across as a VARIANT, so the COM side decides which values it
        /// accepts. Omitting bUseVariation sends false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsDoubleColl getData([In, MarshalAs(UnmanagedType.Struct)] object vpUnitSys, [In] bool bUseVariation = false);

        /// <summary>
        /// The collection is passed as an interface pointer. Omitting bAppend sends false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void putData([In, MarshalAs(UnmanagedType.Struct)] object vpUnitSys, [In, MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl newVal, [In] bool bAppend = false);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsDoubleColl getDataUnique([In, MarshalAs(UnmanagedType.Struct)] object vpUnitSys, [In] bool bUseVariation = false);

        /// <summary>
        /// Omitting the last two arguments sends lUniqueSet = 1 and vbAddingValue = false. For
        /// example, ValueExists(2.5, sys) crosses as (2.5, sys, 1, false).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern bool ValueExists([In] double pVal, [In, MarshalAs(UnmanagedType.Struct)] object pUnitSys, [In] int lUniqueSet = 1, [In] bool vbAddingValue = false);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern bool ValueDuplicated([In] double pVal, [In, MarshalAs(UnmanagedType.Struct)] object pUnitSys, [In] int lUniqueSet = 1, [In] bool vbAddingValue = false);

        /// <summary>
        /// vtVal is a VARIANT rather than a double, so the COM side decides what operand types it
        /// takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void MultEqual([In, MarshalAs(UnmanagedType.Struct)] object vtVal, [In, MarshalAs(UnmanagedType.Struct)] object vpUnitSys);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern void PlusEqual([In, MarshalAs(UnmanagedType.Struct)] object vtVal, [In, MarshalAs(UnmanagedType.Struct)] object vpUnitSys);

        /// <summary>
        /// Only a getter is declared, so .NET code cannot assign this property.
        /// </summary>
        [DispId(8)]
        public virtual extern IFunction Function { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(9)]
        public virtual extern uint ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; }

        /// <summary>
        /// The getter and setter share DispId 10, so COM sees one read-write property.
        /// </summary>
        [DispId(10)]
        public virtual extern bool IsDependent { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [param: In] set; }

        [DispId(11)]
        public virtual extern double LowerBound { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }

        /// <summary>
        /// This is a method, not a property, because it takes arguments, which C# properties
        /// cannot. The get_ prefix follows COM's naming for a parameterized getter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern double get_MinValue([In, MarshalAs(UnmanagedType.Struct)] object pVarSys, [In] bool vbUseVariation = false);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        public virtual extern double get_MaxValue([In, MarshalAs(UnmanagedType.Struct)] object pVarSys, [In] bool vbUseVariation = false);

        [DispId(14)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(15)]
        public virtual extern uint DataSize { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; }

        /// <summary>
        /// get_Offset and set_Offset share DispId 0x10 and together make one parameterized COM
        /// property. The setter takes the new value last, as COM property puts require.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        public virtual extern double get_Offset([In, MarshalAs(UnmanagedType.Struct)] object pVarSys);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        public virtual extern void set_Offset([In, MarshalAs(UnmanagedType.Struct)] object pVarSys, [In] double newVal);

        /// <summary>
        /// Parent crosses as IDispatch, so it is typed object and is reached late-bound.
        /// </summary>
        [DispId(0x11)]
        public virtual extern object Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] [param: In] [param: MarshalAs(UnmanagedType.IDispatch)] set; }

        [DispId(0x12)]
        public virtual extern double Scale { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] [param: In] set; }

        [DispId(0x13)]
        public virtual extern int UnitCategory { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] [param: In] set; }

        /// <summary>
        /// DispId 20 is decimal and equals 0x14, which continues the sequence after 0x13.
        /// </summary>
        [DispId(20)]
        public virtual extern IUnits Units { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_UnitsRemark([MarshalAs(UnmanagedType.Struct)] object pVarSys);

        [DispId(0x16)]
        public virtual extern double UpperBound { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] get; }

        /// <summary>
        /// row is a plain int, so the COM side handles any range check for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)]
        public virtual extern double get_Value(int row, [In, MarshalAs(UnmanagedType.Struct)] object pVarSys, [In] bool vbUseVariation = false);
        /// <summary>
        /// vbUseVariation is made optional through attributes, because C# forbids "= false" on a
        /// parameter that comes before the required newVal. newVal has to stay last to match the
        /// COM property-put order shared with get_Value under DispId 0x17. C# callers can skip
        /// vbUseVariation only by naming newVal.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)]
        public virtual extern void set_Value(int row, [In, MarshalAs(UnmanagedType.Struct)] object pVarSys, [In, Optional, DefaultParameterValue(false)] bool vbUseVariation, [In] double newVal);

        [DispId(0x18)]
        public virtual extern kEDDataType DataType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] get; }

        [DispId(0x19)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType Type { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] get; }

        [DispId(0x1a)]
        public virtual extern IProperty Property { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// The uint and double arguments are blittable, so they cross by value without MarshalAs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)]
        public virtual extern bool get_Validation(uint ulIndex, double Value);

        [DispId(0x1c)]
        public virtual extern IVariableOptions Options { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IVariableOption AddOption([In] Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarOption eOptType);

        /// <summary>
        /// DispId 30 is decimal and equals 0x1e.
        /// </summary>
        [DispId(30)]
        public virtual extern string MelmedexLabel { [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)]
        public virtual extern void Clone([In, MarshalAs(UnmanagedType.Interface)] IVariable pVal);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getEnumString([In] Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType eVal);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType getEnumValue([In, MarshalAs(UnmanagedType.BStr)] string pVal);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getEnumLocaleString([In] Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType eVal);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x23)]
        public virtual extern Melmedex.Common.Interop.MaterialVariableEnums.eMatlVarType getEnumLocaleValue([In, MarshalAs(UnmanagedType.BStr)] string pVal);

        /// <summary>
        /// The result comes back through the ref bool instead of a return value. Because the
        /// parameter is IVariable, this overloads object.Equals rather than overriding it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)]
        public virtual extern void Equals([MarshalAs(UnmanagedType.Interface)] IVariable pOtherVariable, ref bool pVal);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25)]
        public virtual extern bool isParameterChecked();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x26)]
        public virtual extern void RemoveParameter();
    }
}
