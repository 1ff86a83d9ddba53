namespace Melmedex.Common.Interop.WBControls;

/// <summary>
/// Custom interface for passing event information to the client.
/// </summary>
[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("e1ec076c-acf2-459a-9287-97d32d471124")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
public interface IWBToolBoxEventArgs
{
    /// <summary>
    /// Gets the tool box group.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1)]
    IWBTBGroup Group { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

    /// <summary>
    /// Gets the tool box item.
    /// </summary>
    [System.Runtime.InteropServices.DispId(2)]
    IWBTBItem Item { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(2)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

    /// <summary>
    /// Gets the control instance.
    /// </summary>
    [System.Runtime.InteropServices.DispId(3)]
    object Control { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(3)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }

    /// <summary>
    /// Gets the name of the command.
    /// </summary>
    [System.Runtime.InteropServices.DispId(4)]
    string Name { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(4)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

    /// <summary>
    /// Gets the identifier of the client item.
    /// </summary>
    [System.Runtime.InteropServices.DispId(5)]
    int ID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(5)] get; }

    /// <summary>
    /// Gets the client code.
    /// </summary>
    [System.Runtime.InteropServices.DispId(6)]
    int Code { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(6)] get; }
}
