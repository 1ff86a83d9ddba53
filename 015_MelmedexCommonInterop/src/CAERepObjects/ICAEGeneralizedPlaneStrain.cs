/*
 * Declares an IUnknown-based COM interface with four read/write properties: one unsigned
 * identifier and three strings passed as BSTRs. Calls go through the vtable, so each property's
 * getter and setter must stay in the order written to match the native layout.
 */
namespace Melmedex.Common.Interop.CAERepObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("91575805-1179-41e2-9a66-48eb9c9c9a68"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface ICAEGeneralizedPlaneStrain
    {
        /// <summary>
        /// A uint is blittable, so it needs no MarshalAs. Values above int.MaxValue arrive
        /// unchanged, and a cast to int would make them negative.
        /// </summary>
        [DispId(1)]
        uint RefCoordSysId { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In] set; }

        /// <summary>
        /// The string properties carry DispIds 2 to 4 on both accessors, but vtable calls through
        /// this IUnknown-based interface do not use them.
        /// </summary>
        [DispId(2)]
        string BoundaryConditionAlongFiber { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(3)]
        string BoundaryConditionRotationX { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(4)]
        string BoundaryConditionRotationY { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }
}
