/*
 * Turns a coded BSTR into localized text. The result comes back through an out BSTR, which the
 * marshaler converts into a new managed string.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSAMKSAL
{
    [ComImport]
    [Guid("9fd1146e-92ed-4bbd-b4ef-ee5b0ad72794")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSStringTableServiceForAddIn
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LocalizeString([In] [MarshalAs(UnmanagedType.BStr)] string bsCodedString, [MarshalAs(UnmanagedType.BStr)] out string bsLocalizedString);
    }
}
