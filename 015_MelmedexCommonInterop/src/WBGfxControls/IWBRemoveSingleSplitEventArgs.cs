/*
 * Declares a dual COM interface, bound by its GUID, that lets managed code read one pointer-sized
 * HDC value from the native object; it has no setter.
 */
namespace Melmedex.Common.Interop.WBGfxControls
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Versioning;
    using System.Security;

    [ComImport, Guid("D29B8ABC-9B32-4900-86E9-6C46E7547F96"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBRemoveSingleSplitEventArgs
    {
        /// <summary>
        /// EditorBrowsable Never hides the property from IntelliSense, but code can still call it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        IntPtr HDC { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
