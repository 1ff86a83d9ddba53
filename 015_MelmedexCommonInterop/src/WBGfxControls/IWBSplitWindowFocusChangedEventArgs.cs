/*
 * Declares a dual COM interface holding one read-write integer, WindowId, which late-bound callers
 * reach by dispatch ID 1 and early-bound callers reach through the vtable.
 */
namespace Melmedex.Common.Interop.WBGfxControls
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Versioning;
    using System.Security;

    [ComImport, Guid("07C0B24C-ABA6-4C15-9685-DE39F6A21918"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBSplitWindowFocusChangedEventArgs
    {
        [DispId(1)]
        int WindowId { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In] set; }
    }
}
