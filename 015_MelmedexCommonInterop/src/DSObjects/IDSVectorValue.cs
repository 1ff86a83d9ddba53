/*
 * Declares a COM interface for a three-component vector value that can be read, written and asked
 * for its magnitude, with members bound by vtable order.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
    [Guid("0734c5de-9336-4f6e-b0bc-0b78af892aaf")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSVectorValue
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getValue(out double v1, out double v2, out double v3);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setValue([In] double v1, [In] double v2, [In] double v3);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMagnitude(out double mag);
    }
}
