/*
 * Declares an IUnknown-based COM interface, so calls go only through the vtable and never through
 * IDispatch; its single HDC property is write-only and pointer-sized.
 */
namespace Melmedex.Common.Interop.WBGfxControls
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Versioning;
    using System.Security;

    [ComImport, Guid("E0FBE16D-321E-4381-BFD6-7CEAF6C0AC01"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWBRemoveSingleSplitEventArgsIUO
    {
        /// <summary>
        /// The setter is hidden from IntelliSense, and [In] marks the value as passed one way, into
        /// the native object.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        IntPtr HDC { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
    }
}
