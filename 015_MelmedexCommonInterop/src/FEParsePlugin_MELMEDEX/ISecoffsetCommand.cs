/*
 * Declares a COM dual interface for a command with a name, an index, a Location string and a list
 * of doubles. The doubles are read one at a time through ValueCount and GetValue.
 */
namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
    using global::Melmedex.Common.Interop.FECommandsModel;

    [Guid("353DAF62-DC14-44DA-8976-B30EDF6E2BC0")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISecoffsetCommand : ICommand
    {
        [DispId(100)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
[return: MarshalAs(UnmanagedType.BStr)] get; }
[DispId(101)]
        uint Index { [MethodImpl(MethodImplOptions.InternalCall), DispId(101)] get; }
[DispId(1)]
string Location { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
[return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(2)]
        int ValueCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        /// <summary>
        /// Here GetValue has dispatch ID 3, whereas ISecdataCommand uses 2, because Location takes
        /// ID 1. Late-bound callers must use the IDs of this interface.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double GetValue([In] int index);
    }
}
