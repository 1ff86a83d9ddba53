/*
 * Wraps a COM object that exposes IUnits, built from base units in a numerator and a denominator
 * together with a read-only double Factor and a text Remark. Base units are added one name at a
 * time as BSTRs. The Numerator and Denominator lists come back as IWBBaseUnits interfaces, and all
 * state stays in the native object.
 */
namespace Melmedex.Common.Interop.ValteFen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("f41B03D6-2FB9-4D68-9295-3D2FAA58DFBD"), ClassInterface(ClassInterfaceType.None), TypeLibType((short) 2), ComImport]
    public class _UnitsClass : IUnits
    {
        /// <summary>
        /// Each call passes one base-unit name as a BSTR. The Numerator and Denominator properties
        /// then expose the accumulated lists.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void AddOneBaseUnitToNumerator([MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void AddOneBaseUnitToDenominator([MarshalAs(UnmanagedType.BStr)] string newVal);

        [DispId(3)]
        public virtual extern double Factor { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(4)]
        public virtual extern IWBBaseUnits Numerator { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(5)]
        public virtual extern IWBBaseUnits Denominator { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; }

        /// <summary>
        /// get_InSystem passes its object argument as a VARIANT and returns another IUnits. Because
        /// it is a method, not a property, callers invoke get_InSystem(sys) directly.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IUnits get_InSystem([MarshalAs(UnmanagedType.Struct)] object pVarSys);

        [DispId(7)]
        public virtual extern string Remark { [return: MarshalAs(UnmanagedType.BStr)] [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
