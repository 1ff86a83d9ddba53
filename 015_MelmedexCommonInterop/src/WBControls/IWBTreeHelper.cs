namespace Melmedex.Common.Interop.WBControls;

/// <summary>
/// The tree helper object.
/// </summary>
[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("61c12b34-f148-4642-a914-9f4c4c12783d")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
public interface IWBTreeHelper
{
    /// <summary>
    /// The treeview control cancels label editing if set.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1)]
    short CancelLabelEdit { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)] [param: System.Runtime.InteropServices.In] set; }

    /// <summary>
    /// The text to use instead of the label's existing text when editing is started.
    /// </summary>
    [System.Runtime.InteropServices.DispId(2)]
    string LabelEditString { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(2)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(2)] [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
}
