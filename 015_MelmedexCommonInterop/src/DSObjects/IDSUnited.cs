/*
 * Declares a COM interface, bound through IUnknown, for a unit object that holds a unit system and
 * a unit category and converts values between systems. Callers set or read the system and
 * category, convert single values or arrays, look up unit names by category or index, and map
 * category strings to category values. Native code calls members by vtable slot, so they must keep
 * their declared order. A failing HRESULT from a void method surfaces as an exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
    /// <summary>
    /// The GUID must match the interface identifier the native object answers QueryInterface with,
    /// or casting to this interface fails.
    /// </summary>
    [Guid("1f2ad56b-d146-41e4-b3dc-77036fefed10")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSUnited
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSystem(WBUnitTypes.WBUnitSystemType unitSystem);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSystem(ref WBUnitTypes.WBUnitSystemType pUnitSystem);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getType(ref WBUnitTypes.WBUnitCategoryType pUnitType);

        /// <summary>
        /// Converts from the object's current system into outputSystem, so it depends on state set
        /// earlier with setSystem and setType.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void convert(
          double inputValue,
          WBUnitTypes.WBUnitSystemType outputSystem,
          ref double pOutputValue);

        /// <summary>
        /// Takes category and input system as arguments, so the result does not depend on the
        /// object's stored system or category.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void convertUtility(
          WBUnitTypes.WBUnitCategoryType systemType,
          WBUnitTypes.WBUnitSystemType inputSystem,
          double inputValue,
          WBUnitTypes.WBUnitSystemType outputSystem,
          ref double pOutputValue);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSystemReadOnly(sbyte bReadOnly);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSystemReadOnly(ref sbyte pbReadOnly);

        /// <summary>
        /// These take plain int where setSystem, getSystem and getType take the enum types, and
        /// each holds its own vtable slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSystem_old(int unitSystem);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSystem_old(ref int pUnitSystem);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getType_old(ref int pUnitType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getString([MarshalAs(UnmanagedType.BStr)] ref string name, WBUnitTypes.WBUnitCategoryType UnitType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getStringByIndex(int index, [MarshalAs(UnmanagedType.BStr)] ref string name);

        /// <summary>
        /// The double return stands for the native method's trailing retval out-parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        double convertToUserUnits([In] double inputValue);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBSTR([MarshalAs(UnmanagedType.BStr)] ref string name, WBUnitTypes.WBUnitCategoryType UnitType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBSTRByIndex(int index, [MarshalAs(UnmanagedType.BStr)] ref string name);

        [MethodImpl(MethodImplOptions.InternalCall)]
        double convertToUserUnitsByIndex([In] int index, [In] double inputValue);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getUserSystem(ref WBUnitTypes.WBUnitSystemType pUnitSystem);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setType(WBUnitTypes.WBUnitCategoryType unitType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setType_old(int unitType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getTypeFromString([MarshalAs(UnmanagedType.BStr)] string bsCategoryType, ref WBUnitTypes.WBUnitCategoryType unitCategory);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getUnitCategoryFromCUnitString([MarshalAs(UnmanagedType.BStr)] string bsCUnitCategory, [MarshalAs(UnmanagedType.BStr)] ref string bsUnitCategory, ref WBUnitTypes.WBUnitCategoryType unitCategoryType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        double convertNumberFromRpmToCurrentAngularVelocityUnits([In] double inputValue);

        /// <summary>
        /// Each array goes across as a ref to one double, the address of its first element.
        /// arrayLength is the only size the native side receives, so both buffers should hold at
        /// least that many elements.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void convertUtilityArray(
          WBUnitTypes.WBUnitCategoryType systemType,
          WBUnitTypes.WBUnitSystemType inputSystem,
          int arrayLength,
          ref double inputValueArray,
          WBUnitTypes.WBUnitSystemType outputSystem,
          ref double outputValueArray);
    }
}
