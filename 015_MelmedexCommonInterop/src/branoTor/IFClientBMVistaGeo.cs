/*
 * Declares a second COM dual interface with the same plumbing: settable string, bool and int
 * properties, read-only descriptors, and accessors that return native objects as IDispatch. One
 * method returns a string and updates a status code in a single call. Two others each take an
 * object passed in as IDispatch. Dispatch IDs 1, 0x65 and 0x66 reuse the names from the throat
 * interface, but each interface is resolved separately through its own Guid.
 */
namespace Melmedex.Common.Interop.branoTor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Keep the Guid and member order matched to the native interface, because the vtable layout
    /// follows declaration order.
    /// </summary>
    [ComImport, Guid("d287f45b-4f37-46ff-a8a9-a26aa37a2d13"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFClientBMVistaGeo
    {
        [DispId(1)]
        string Name
        {
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(2)]
        string BladeSelection
        {
            [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// Both accessors use VARIANT_BOOL marshaling by default, since no MarshalAs is given.
        /// </summary>
        [DispId(3)]
        bool ExportToFile
        {
            [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        /// <summary>
        /// Both accessors marshal as BSTR, and a null managed string is passed as a null BSTR.
        /// </summary>
        [DispId(4)]
        string GeoFileName
        {
            [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// It is a plain int with no check here, so zero or negative values reach the native setter
        /// unchanged.
        /// </summary>
        [DispId(5)]
        int StreamwiseMeshCount
        {
            [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        [DispId(6)]
        int SpanwiseMeshCount
        {
            [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        [DispId(0x65)]
        int FeatureType
        {
            [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(0x66)]
        object Host
        {
            [DispId(0x66), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// The value comes back as a late-bound IDispatch object that callers must cast or call
        /// dynamically.
        /// </summary>
        [DispId(0x67)]
        object VistaBodyDetails
        {
            [DispId(0x67), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(0x68)]
        string DefaultDir
        {
            [DispId(0x68), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// pBSTR is an out parameter, so the native side allocates the BSTR and the marshaler
        /// converts it to a managed string. vStatus is in-out, so the caller must initialize it
        /// before the call and read the new value afterward. A failing HRESULT surfaces as a COM
        /// exception rather than through vStatus.
        /// </summary>
        [DispId(0xc9), MethodImpl(MethodImplOptions.InternalCall)]
        void GetGeoString([MarshalAs(UnmanagedType.BStr)] out string pBSTR, [In, Out] ref int vStatus);
        [DispId(0xca)]
        string MachineType
        {
            [DispId(0xca), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// It is read-only through this interface, and no setter exists to change the count
        /// directly.
        /// </summary>
        [DispId(0xcb)]
        int NumSelBladeRow
        {
            [DispId(0xcb), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// This method and the next pass their argument in only, as IDispatch. Neither returns a
        /// value, so a caller cannot tell from the call whether the object was already present or
        /// absent.
        /// </summary>
        [DispId(0xcc), MethodImpl(MethodImplOptions.InternalCall)]
        void AddBladeToSelection([In, MarshalAs(UnmanagedType.IDispatch)] object pIFCBlade);
        [DispId(0xcd), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveBladeFrmSelection([In, MarshalAs(UnmanagedType.IDispatch)] object pIFCBlade);
    }
}
