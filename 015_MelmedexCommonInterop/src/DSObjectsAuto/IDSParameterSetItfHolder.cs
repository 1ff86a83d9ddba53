/*
 * Declares a COM dual interface to a native parameter-set object whose contents can be read or
 * replaced as an XML string, written to or restored from a multiplatform stream, or emptied. Every
 * member is an InternalCall forwarded to the native object, and the declaration order must match
 * the native vtable.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.DSObjectTypes;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("9e18908b-32fd-4df3-b521-4c2ce878c4cf")]
    public interface IDSParameterSetItfHolder
    {
        [DispId(1)]
        int Version { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        [DispId(2)]
        string ParameterSetId { [DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Save and Resume take the stream as a plain COM interface pointer rather than IDispatch,
        /// so the stream object passed in must implement IAnsMultiplatformStream under its native
        /// IID.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void Save([MarshalAs(UnmanagedType.Interface), In] AnsCoreObjects.IAnsMultiplatformStream pMPStream);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Resume([In, MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsMultiplatformStream pMPStream);
        [DispId(5)]
        string ParameterSetXML { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        void Clear();
    }
}
