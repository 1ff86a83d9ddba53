/*
 * Declares the COM dual interface for bend property records held by the COM server. Id and OrigId
 * are integer read-write properties, and RadOuter, Thickness and RadCurvature are double
 * read-write properties. get_IsEqualTo compares this record with another IFEBendProperties on the
 * server side and returns the result as a bool.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEControllerObjects
{
    [Guid("31911e22-59ce-4814-bffb-648b96700895")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFEBendProperties
    {
        [DispIdAttribute(1)]
        int Id { [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(1)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(1)][param: In] set; }

        [DispIdAttribute(2)]
        double RadOuter { [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(2)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(2)][param: In] set; }

        [DispIdAttribute(3)]
        double Thickness { [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(3)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(3)][param: In] set; }

        [DispIdAttribute(4)]
        double RadCurvature { [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(4)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(4)][param: In] set; }

        /// <summary>
        /// It stays a method because it takes an argument. Its DispId of 5 sits among the property
        /// numbers, but vtable order follows declaration order, not DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        bool get_IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] IFEBendProperties pIFEBendProperties);

        [DispIdAttribute(6)]
        int OrigId { [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(6)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(6)][param: In] set; }
    }
}
