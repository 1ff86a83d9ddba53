/*
 * Declares a dual COM interface exposing one read-only string, TabName, which is marshalled from a
 * BSTR and has dispatch ID 1.
 */
namespace Melmedex.Common.Interop.WBGfxControls
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Versioning;
    using System.Security;

    [Guid("9C03665D-2A42-4415-8A17-1FFEBB853C8F"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport]
    public interface IWBTabbedWindowEventArgs
    {
        [DispId(1)]
        string TabName { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
