/*
 * Declares a COM dual interface for reading one command from native code. It exposes a name and an
 * index, the integer and text properties Elem, LKey, Lab and Key, and a list of doubles. Every
 * getter is forwarded to the COM object, and nothing is cached on the managed side.
 */
namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
    using global::Melmedex.Common.Interop.FECommandsModel;

    [Guid("11874A86-D3AD-46A3-8178-22020A94FF89")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISFECommand : ICommand
    {
        [DispId(100)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
[return: MarshalAs(UnmanagedType.BStr)] get; }
[DispId(101)]
        uint Index { [MethodImpl(MethodImplOptions.InternalCall), DispId(101)] get; }
[DispId(1)]
uint Elem { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        [DispId(2)]
        uint LKey { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        [DispId(3)]
        string Lab { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
[return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(4)]
        uint Key { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }
        [DispId(5)]
        int ValueCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; }
        /// <summary>
        /// GetValue reads one double at a time. Take the index range from ValueCount. The COM
        /// object, not this declaration, decides what happens when the index falls outside that
        /// range.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double GetValue([In] int index);
    }
}
