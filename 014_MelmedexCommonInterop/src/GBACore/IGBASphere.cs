/*
 * Declares an unmanaged COM interface for a sphere given by a center point and a radius, as used
 * by IGBAWithinSphereQuery, with a read-only text form.
 */
namespace Melmedex.Common.Interop.GBACore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [Guid("7276ad1c-0dd0-4637-a02c-44cbd80bb8f0"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGBASphere
    {
        /// <summary>
        /// Center is passed as an IGBAPoint interface pointer, not as a value.
        /// </summary>
        [DispId(1)]
        IGBAPoint Center { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

        [DispId(2)]
        double Radius { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] [param: In] set; }

        /// <summary>
        /// Getter only, so it takes one slot; the returned BSTR becomes a managed string.
        /// </summary>
        [DispId(3)]
        string AsString { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
