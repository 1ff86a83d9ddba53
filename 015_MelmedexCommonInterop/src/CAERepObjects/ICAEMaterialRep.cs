/*
 * Declares the managed view of a COM material. It holds a unit-system code, a material name, and a
 * reference temperature that is read and written in a named unit. Members map to IUnknown vtable
 * slots in declaration order.
 */
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.CAERepObjects
{
    [ComImport]
    [Guid("e71ee1c1-4b91-4103-a40e-2b544b1cce23")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAEMaterialRep
    {
        /// <summary>
        /// UnitSystem is a raw int. This declaration does not define what each value means.
        /// </summary>
        [DispId(1)]
        int UnitSystem
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            set;
        }

        /// <summary>
        /// The reference temperature takes a units string, which a C# property cannot accept, so
        /// its put and get are declared as two methods that share DispId 2. Their order here fixes
        /// their vtable slots, so they must not be swapped.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(2)]
        void set_ReferenceTemperature([In, MarshalAs(UnmanagedType.BStr)] string bsUnits, [In] double dReferenceTemperature);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(2)]
        double get_ReferenceTemperature([In, MarshalAs(UnmanagedType.BStr)] string bsUnits);

        [DispId(3)]
        string MaterialName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
