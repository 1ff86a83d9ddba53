/*
 * Declares a COM dual interface for a command that adds only a name and an index to ICommand.
 * These use dispatch IDs 100 and 101, as in the other command interfaces, so late-bound callers
 * read them alike.
 */
namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
    using global::Melmedex.Common.Interop.FECommandsModel;

    [Guid("7EAD34FF-E717-48FE-8384-9FEFB880472D")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISecBlockCommand : ICommand
    {
        [DispId(100)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
[return: MarshalAs(UnmanagedType.BStr)] get; }
[DispId(101)]
        uint Index { [MethodImpl(MethodImplOptions.InternalCall), DispId(101)] get; }
    }
}
