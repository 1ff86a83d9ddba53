/*
 * Declares a dual COM interface for a command with a name, an index and a list of arguments. A
 * caller reads ArgumentCount and then fetches each argument by index through GetArgument.
 */
namespace Melmedex.Common.Interop.FEParsePlugin_NASTRAN
{
    using Melmedex.Common.Interop.FECommandsModel;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [Guid("12a3def2-63ef-4b94-bcc5-f9de5d371b25")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface INastranCommand : ICommand
    {
        [DispId(100)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(100)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x65)]
        uint Index { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x65)] get; }
        [DispId(1)]
        int ArgumentCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }
        /// <summary>
        /// The result is a VARIANT unmarshaled into object, so the caller must check the runtime
        /// type of each argument. The valid index range is set by the COM object, not by this
        /// declaration.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetArgument([In] int index);
    }
}
