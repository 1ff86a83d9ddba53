/*
 * Declares two COM interfaces for a subdomain. The dual one exposes Mesh and Geometry objects, and
 * the IUnknown-based one exposes an integer ID, a name and an opaque internals pointer. Every
 * property in both has only a getter, so neither can be changed from managed code.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBPostServer
{
    [ComImport]
    [Guid("FBF5E853-65F2-4C36-96D4-65378337DF86")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBPostSubdomain
    {
        [DispId(1)]
        IWBPostSubdomainMesh Mesh
        {
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(2)]
        IWBPostSubdomainGeometry Geometry
        {
            [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    [ComImport]
    [Guid("A3958A55-CA9F-4658-ADED-D5C52D5EDAD8"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWBPostSubdomainData
    {
        [DispId(1)]
        int ID
        {
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(2)]
        string Name
        {
            [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Marshaled as a raw IUnknown, so the caller gets an untyped object and must cast it to a
        /// known COM interface before using it.
        /// </summary>
        [DispId(3)]
        object Internals
        {
            [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
        }
    }
}
