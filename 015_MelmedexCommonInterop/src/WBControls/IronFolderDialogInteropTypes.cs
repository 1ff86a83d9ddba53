using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBControls
{
    /// <summary>
    /// For backwards compatibility: Do not touch the interfaces if the Iron FolderDialog
    /// is to be consumed by application that use the Iron shell that was released in 221.7x
    /// and still use folder dialog functions.
    /// Create new interfaces or crate newer version interfaces if needed.
    /// </summary>
    [ComImport, Guid("bd9326c3-d089-410f-8bc2-b2c6d1b07310"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBFolderDialog
	{
        /// <summary>
        /// Unlike the file dialog interfaces, these members carry no explicit MarshalAs, so the
        /// interop defaults for a dual interface apply (string as BSTR, bool as VARIANT_BOOL style
        /// conversion by the runtime).
        /// </summary>
        [DispId(1)] string Title
        {get; set;}
        [DispId(2)] string SelectedFolder
        {get; set;}
        /// <summary>
        /// Declared void, so any success or cancel result from the native side is not returned
        /// here; Popup2 below is the variant that reports a bool.
        /// </summary>
        [DispId(3)] void Popup(IntPtr hWndOwner);
        /// <summary>
        /// Takes an int rather than a bool, so the native side receives a 32-bit value; pass zero
        /// or nonzero, not a managed bool.
        /// </summary>
        [DispId(4)] void NewDialogStyle(int bNewDialogStyle);
        [DispId(5)] bool NoNewFolderButton
        {get; set;}
        /// <summary>
        /// Added after Popup with a new DispId instead of changing Popup's signature, keeping the
        /// existing slot and id unchanged for older callers.
        /// </summary>
        [DispId(6)] bool Popup2(IntPtr hWndOwner);
	}

    /// <summary>
    /// For backwards compatibility: Do not touch the interfaces if the Iron FolderDialog
    /// is to be consumed by application that use the Iron shell that was released in 221.7x
    /// and still use folder dialog functions.
    /// Create new interfaces or crate newer version interfaces if needed.
    /// </summary>
    [ComImport, Guid("82f72b08-399c-44d4-9d9b-77f2f4d24319"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBFolderSelectDialog
    {
        /// <summary>
        /// The getter-style name is the method's real vtable entry: with no DispIds on this
        /// interface, dispatch and vtable order follow declaration order, so members must stay in
        /// this sequence.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool get_Popup(IntPtr hWnd);

        /// <summary>
        /// Read-only from managed code; the native side fills it after the dialog closes.
        /// </summary>
        string SelectedFullFolderPath
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        string SelectedFolderName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Write-only: only a setter is declared, so the value cannot be read back through this
        /// interface.
        /// </summary>
        string DefaultDirectory
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        string InitialDirectory
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
