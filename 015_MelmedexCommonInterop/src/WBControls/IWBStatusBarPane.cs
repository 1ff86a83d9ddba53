/*
 * Describes one pane of a native status bar as a COM dual interface. It can read and write the
 * pane's position index, text, style, right edge, icon and progress value, and it can read the
 * pane's rectangle. Each write goes straight to the native object through an InternalCall
 * accessor, and strings cross the boundary as BSTRs. Instances come from IWBStatusBarPanes,
 * through its Add method, its enumerator or its indexer after a cast.
 */
#pragma warning disable CS1591

namespace Melmedex.Common.Interop.WBControls;

/// <summary>
/// The same Guid and member-order rules apply here. Within each writable property the setter is
/// declared ahead of the getter, and that order must be kept: accessor declaration order decides
/// which vtable slot each accessor takes, so swapping them would call the wrong native method.
/// </summary>
[System.Runtime.InteropServices.GuidAttribute("7b85d693-626c-488d-b2be-7d4c54b927db")]
[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
[global::System.Runtime.InteropServices.ComImport()]
public interface IWBStatusBarPane
{
    
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    int Index
    {
        // Setter and getter share DispId 1, the usual pairing for a COM property. Late-bound
        // callers tell them apart by the property-put or property-get flag, not by the number.
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.InAttribute()]
        set;
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }
    
    [System.Runtime.InteropServices.DispIdAttribute(2)]
    string Text
    {
        // BStr marshaling sends the text as a COM BSTR, and a null string goes across as a null
        // BSTR.
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.InAttribute()]
        [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        set;
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;
    }
    
    [System.Runtime.InteropServices.DispIdAttribute(3)]
    int Style
    {
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.InAttribute()]
        set;
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }
    
    /// <summary>
    /// This is a plain int in both directions and is not range-checked on the managed side, so any
    /// value written reaches the native object as given.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(4)]
    int RightEdgePercent
    {
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.InAttribute()]
        set;
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }
    
    /// <summary>
    /// Marshaled as a BSTR like Text. The string's content is passed through untouched, and nothing
    /// here interprets it.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(5)]
    string Icon
    {
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.InAttribute()]
        [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        set;
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;
    }
    
    /// <summary>
    /// Read-only here. The rectangle comes back as an IWBRect interface pointer wrapped for managed
    /// use.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(6)]
    IWBRect Rect
    {
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }
    
    /// <summary>
    /// Follows the same put and get pattern under DispId 7, and the value crosses as a plain int
    /// with no managed-side bounds.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(7)]
    int Progress
    {
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.InAttribute()]
        set;
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }
}
#pragma warning restore CS1591
