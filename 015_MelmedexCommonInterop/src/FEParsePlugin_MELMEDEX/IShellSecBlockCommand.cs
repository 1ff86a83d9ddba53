/*
 * Declares a COM dual interface for a command with a Type string and a list of layers. A caller
 * reads LayerCount, then fetches each layer as an ILayer through GetLayer.
 */
namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
    using global::Melmedex.Common.Interop.FECommandsModel;

    [Guid("B6E7A365-5EA4-4FEB-A9D5-8EA9C5369D4B")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IShellSecBlockCommand : ICommand
    {
        [DispId(100)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
[return: MarshalAs(UnmanagedType.BStr)] get; }
[DispId(101)]
        uint Index { [MethodImpl(MethodImplOptions.InternalCall), DispId(101)] get; }
        [DispId(1)]
        string Type { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
[return: MarshalAs(UnmanagedType.BStr)] get; }
[DispId(2)]
int LayerCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        /// <summary>
        /// The returned layer is a COM interface pointer wrapped in a runtime callable wrapper, so
        /// it stays alive while that wrapper is referenced.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayer GetLayer([In] int index);
    }
}
