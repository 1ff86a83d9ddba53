/*
 * Declares an IUnknown-based COM interface with one method taking an eProductTypeString, which the
 * runtime forwards to the implementing COM object.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport, Guid("708d78aa-1c2b-4324-9dd2-8e8ba7492a6a")]
    public interface IAGOBJECTS_DUMMY
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DUMMY_ENUM_REFERENCES(eProductTypeString productTypeString);
    }
}
