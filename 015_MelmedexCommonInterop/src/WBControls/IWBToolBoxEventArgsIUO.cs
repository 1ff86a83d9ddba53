namespace Melmedex.Common.Interop.WBControls;

/// <summary>
/// Custom interface for passing event information to the client with the properties being IUnknown pointers.
/// </summary>
[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("8c326328-ba36-4661-8019-0b4a7fce7c8b")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface IWBToolBoxEventArgsIUO
{
    /// <summary>
    /// Sets the tool box group.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1)]
    IWBTBGroup Group { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)] [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] set; }

    /// <summary>
    /// Sets the tool box item.
    /// </summary>
    [System.Runtime.InteropServices.DispId(2)]
    IWBTBItem Item { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(2)] [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] set; }

    /// <summary>
    /// Sets the control instance.
    /// </summary>
    [System.Runtime.InteropServices.DispId(3)]
    object Control { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(3)] [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] set; }

    /// <summary>
    /// Sets the name of the command.
    /// </summary>
    [System.Runtime.InteropServices.DispId(4)]
    string Name { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(4)] [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

    /// <summary>
    /// Sets the identifier of the client item.
    /// </summary>
    [System.Runtime.InteropServices.DispId(5)]
    int ID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(5)] [param: System.Runtime.InteropServices.In] set; }

    /// <summary>
    /// Sets the client code.
    /// </summary>
    [System.Runtime.InteropServices.DispId(6)]
    int Code { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(6)] [param: System.Runtime.InteropServices.In] set; }
}
