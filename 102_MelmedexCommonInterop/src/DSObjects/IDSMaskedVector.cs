/*
 * Reads and writes a native three-component vector together with an int mask over COM. Each
 * direction moves all four values in a single call, so the components and mask stay paired.
 */
namespace Melmedex.Common.Interop.DSObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("637b26d7-0382-4633-91c8-9e1bb9fe0849"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSMaskedVector
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getValue(out double v1, out double v2, out double v3, out int mask);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setValue([In] double v1, [In] double v2, [In] double v3, [In] int mask);
    }
}
