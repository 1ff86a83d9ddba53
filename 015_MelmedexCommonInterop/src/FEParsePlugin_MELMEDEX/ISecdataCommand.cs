/*
 * Declares a COM dual interface for a command with a name, an index and a list of doubles. A
 * caller reads ValueCount first, then calls GetValue for each index in that range.
 */
namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
    using global::Melmedex.Common.Interop.FECommandsModel;

    [Guid("55AED1B6-0D74-445D-AA55-71D1E241B45C")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISecdataCommand : ICommand
    {
        /// <summary>
        /// Name comes back as a BSTR, which the interop marshaller converts into a managed string.
        /// </summary>
        [DispId(100)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
[return: MarshalAs(UnmanagedType.BStr)] get; }
[DispId(101)]
        uint Index { [MethodImpl(MethodImplOptions.InternalCall), DispId(101)] get; }
[DispId(1)]
int ValueCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double GetValue([In] int index);
    }
}
