/*
 * Declares a dual COM interface with four read-write properties that carry unit settings as enum
 * values from the unit types namespace. Because it is dual, callers can reach it through the
 * vtable or through IDispatch by DispId. Each DispId and the get-then-set order of the accessors
 * must therefore match the native type.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.WBUnitTypes;

namespace Melmedex.Common.Interop.WBPostServer
{
    [ComImport]
    [Guid("A3EBEC09-73AA-4881-9B6F-3CA5F4E62386")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBPostUnits
    {
        /// <summary>
        /// Enum values cross COM as their underlying integers, so these enum types must keep the
        /// same numbers as the native side.
        /// </summary>
        [DispId(1)]
        WBUnitCategoryType UnitCategory
        {
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(2)]
        WBUnitSystemType UnitSystem
        {
            [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(3)]
        WBTemperatureUnitType TemperatureUnits
        {
            [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(4)]
        WBAngleUnitType AngleUnits
        {
            [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
    }
}
