/*
 * Declares a dual COM interface that the runtime forwards to an unmanaged object: it loads a menu
 * given a directory, shows or builds one for a focus value, and reports the current context.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSGUIState;

[Guid("62fc3c30-5207-45db-b570-09dfa957a466")]
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IDSContextMenu
{
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void LoadContextMenu([In][MarshalAs(UnmanagedType.BStr)] string installDir);

    /// <summary>
    /// Both coordinates are marshaled as VARIANTs, so any boxed value can be passed; nothing here
    /// checks their type before the call.
    /// </summary>
    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ShowContextMenu(
        [In] DSContextFocusType showType,
        [In][MarshalAs(UnmanagedType.Struct)] object i_vntXPos,
        [In][MarshalAs(UnmanagedType.Struct)] object i_vntYPos);

    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object GenerateContextMenu([In] DSContextFocusType showType);

    [DispId(10)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool IsTreeContext();

    [DispId(11)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool IsGraphicsContext();

    [DispId(12)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool IsSequencerContext();
}
