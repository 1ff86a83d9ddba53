/*
 * Exposes the two integer coordinates of a drop-down event as read-only properties of a dual COM
 * interface, under DispIds 1 and 2.
 */
namespace Melmedex.Common.Interop.WBControls
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("bf80fa19-7fc7-41e7-a93c-bf0c2959389e"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBDropDownEventArgs
    {
        [DispId(1)]
        int X { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        [DispId(2)]
        int Y { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
    }
}
