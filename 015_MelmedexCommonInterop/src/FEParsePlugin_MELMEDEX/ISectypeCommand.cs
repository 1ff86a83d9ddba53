/*
 * Declares a COM dual interface for a command with the shared name and index plus Secid, Type,
 * Subtype, Secname and Refinekey. Every property is a read-only getter forwarded to the COM
 * object.
 */
namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
    using global::Melmedex.Common.Interop.FECommandsModel;

    [Guid("2673F15D-3A2A-4283-8DFE-5A84A8A80934")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISectypeCommand : ICommand
    {
        [DispId(100)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
[return: MarshalAs(UnmanagedType.BStr)] get; }
[DispId(101)]
        uint Index { [MethodImpl(MethodImplOptions.InternalCall), DispId(101)] get; }
/// <summary>
/// Secid is unsigned while Refinekey is signed, so only Refinekey can hold a negative value.
/// </summary>
[DispId(1)]
uint Secid { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        /// <summary>
        /// Type, Subtype and Secname each arrive as a BSTR, which the marshaller converts to a
        /// managed string.
        /// </summary>
        [DispId(2)]
        string Type { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
[return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(3)]
        string Subtype { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
[return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(4)]
        string Secname { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
[return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(5)]
        int Refinekey { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; }
    }
}
