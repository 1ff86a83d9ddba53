/*
 * Exposes a COM coclass, identified by the Guid below, as a .NET class. Creating it with new asks
 * COM for an instance, and each member call is forwarded by the runtime to that unmanaged object
 * instead of running managed code. The class holds no managed state: every value lives in the COM
 * object, and the declarations only fix how arguments and results are marshalled across the
 * boundary. Its members cover reading and writing data through IAnsDoubleColl collections, scalar
 * properties, accessors that take a unit-system VARIANT, and conversions between eBeamVarType and
 * strings.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.BeamEnums;
using Melmedex.Common.Interop.WBUtils;

namespace Melmedex.Common.Interop.ValteFen
{
    /// <summary>
    /// ComImport requires every member to be extern. ClassInterfaceType.None stops an automatic
    /// class interface from being generated, so COM clients reach the object only through
    /// IBeamVariable and IITVariable. FCanCreate marks the coclass as directly creatable.
    /// </summary>
    [ComImport]
    [Guid("3931163d-5afe-4d9f-8a40-37346ef0ac4f")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _BeamVariableClass : IBeamVariable, IITVariable
    {
        /// <summary>
        /// UnmanagedType.Struct on an object parameter marshals it as a VARIANT, so the unit-system
        /// argument can be any value a VARIANT can carry. The returned collection comes back as an
        /// interface pointer.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsDoubleColl getData([In, MarshalAs(UnmanagedType.Struct)] object vpUnitSys, [In] bool bUseVariation = false);
        /// <summary>
        /// Default values such as bAppend = false are compiled into each caller, so changing a
        /// default here affects a call site only after that caller is recompiled.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void putData([In, MarshalAs(UnmanagedType.Struct)] object vpUnitSys, [In, MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl newVal, [In] bool bAppend = false);
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsDoubleColl getDataUnique([In, MarshalAs(UnmanagedType.Struct)] object vpUnitSys, [In] bool bUseVariation = false);
        /// <summary>
        /// ValueExists and ValueDuplicated have identical signatures and defaults: lUniqueSet is 1
        /// and vbAddingValue is false unless the caller passes them.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ValueExists([In] double pVal, [In, MarshalAs(UnmanagedType.Struct)] object pUnitSys, [In] int lUniqueSet = 1, [In] bool vbAddingValue = false);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ValueDuplicated([In] double pVal, [In, MarshalAs(UnmanagedType.Struct)] object pUnitSys, [In] int lUniqueSet = 1, [In] bool vbAddingValue = false);
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void MultEqual([In, MarshalAs(UnmanagedType.Struct)] object vtVal, [In, MarshalAs(UnmanagedType.Struct)] object vpUnitSys);
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PlusEqual([In, MarshalAs(UnmanagedType.Struct)] object vtVal, [In, MarshalAs(UnmanagedType.Struct)] object vpUnitSys);
        /// <summary>
        /// Attributes sit on both the property and its accessor, so the getter is bound to DispId 8
        /// and returns its result marshalled as a COM interface.
        /// </summary>
        [DispId(8)]
        public virtual extern IFunction Function
        {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(9)]
        public virtual extern uint ID
        {
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// IsDependent is readable and writable. The bool crosses the boundary with the runtime's
        /// default bool marshalling, because no MarshalAs is given.
        /// </summary>
        [DispId(10)]
        public virtual extern bool IsDependent
        {
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        [DispId(11)]
        public virtual extern double LowerBound
        {
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// A COM property that takes arguments cannot be written as a C# property, so it appears as
        /// a get_ accessor method. get_MaxValue follows the same pattern.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_MinValue([In, MarshalAs(UnmanagedType.Struct)] object pVarSys, [In] bool vbUseVariation = false);
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_MaxValue([In, MarshalAs(UnmanagedType.Struct)] object pVarSys, [In] bool vbUseVariation = false);
        /// <summary>
        /// The name travels as a BSTR in both directions.
        /// </summary>
        [DispId(14)]
        public virtual extern string Name
        {
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(15)]
        public virtual extern uint DataSize
        {
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// get_Offset and set_Offset share DispId 16 because they are the two halves of one
        /// parameterized COM property. The setter takes the new value last, as a COM property put
        /// does.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_Offset([In, MarshalAs(UnmanagedType.Struct)] object pVarSys);
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Offset([In, MarshalAs(UnmanagedType.Struct)] object pVarSys, [In] double newVal);
        /// <summary>
        /// Parent is marshalled as an IDispatch pointer and typed as object, so callers must cast
        /// it or use late binding to use it.
        /// </summary>
        [DispId(17)]
        public virtual extern object Parent
        {
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        [DispId(18)]
        public virtual extern double Scale
        {
            [DispId(18)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(18)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        [DispId(19)]
        public virtual extern int UnitCategory
        {
            [DispId(19)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(19)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        [DispId(20)]
        public virtual extern IUnits Units
        {
            [DispId(20)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// get_UnitsRemark has no In attribute on its VARIANT parameter, unlike most members here,
        /// but it still marshals that argument as a VARIANT.
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_UnitsRemark([MarshalAs(UnmanagedType.Struct)] object pVarSys);
        [DispId(22)]
        public virtual extern double UpperBound
        {
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// The row argument picks which stored value is read, and pVarSys supplies the unit system
        /// for the result.
        /// </summary>
        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_Value(int row, [In, MarshalAs(UnmanagedType.Struct)] object pVarSys, [In] bool vbUseVariation = false);
        /// <summary>
        /// The optional vbUseVariation comes before the required newVal because the COM put
        /// signature places the value last. C# callers therefore cannot skip it by position; they
        /// must pass it or name newVal.
        /// </summary>
        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Value(int row, [In, MarshalAs(UnmanagedType.Struct)] object pVarSys, [In, DefaultParameterValue(false), Optional] bool vbUseVariation, [In] double newVal);
        [DispId(24)]
        public virtual extern kEDDataType DataType
        {
            [DispId(24)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(25)]
        public virtual extern eBeamVarType Type
        {
            [DispId(25)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(25)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clone([In, MarshalAs(UnmanagedType.Interface)] IBeamVariable pVal);
        /// <summary>
        /// This overloads, rather than overrides, Object.Equals. A call with an IBeamVariable
        /// argument reaches the COM method, but an argument typed as object binds to the inherited
        /// managed Equals.
        /// </summary>
        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Equals([In, MarshalAs(UnmanagedType.Interface)] IBeamVariable pOtherInterface);
        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InitializeEnumLocaleStrings([In, MarshalAs(UnmanagedType.Interface)] IWBStringTable pVal);
        /// <summary>
        /// getEnumString and getEnumValue convert in opposite directions between eBeamVarType and a
        /// string. The Locale variants form a second pair of the same shape.
        /// </summary>
        [DispId(29)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getEnumString([In] eBeamVarType eVal);
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern eBeamVarType getEnumValue([In, MarshalAs(UnmanagedType.BStr)] string pVal);
        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getEnumLocaleString([In] eBeamVarType eVal);
        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern eBeamVarType getEnumLocaleValue([In, MarshalAs(UnmanagedType.BStr)] string pVal);
        /// <summary>
        /// Only a getter is declared for this parameterized property, so from .NET it can be read
        /// but not set.
        /// </summary>
        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_Validation(uint ulIndex, double Value);
    }
}
