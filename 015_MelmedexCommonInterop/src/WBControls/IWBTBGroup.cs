/*
 * Represents one native group as a COM dual interface. It has a fixed name, editable caption text,
 * an item collection, a caller-defined tag, read-only position and size, a selectable current item
 * and a bounding rectangle. Each accessor is an InternalCall stub that forwards to the native
 * object, so nothing is cached on the managed side and every read asks the native group again.
 * Groups come from IWBTBGroups.Add or Item, and their items are reached through the IWBTBItems
 * returned by Items.
 */
#pragma warning disable CS1591

namespace Melmedex.Common.Interop.WBControls;

/// <summary>
/// The Guid and member-order rules apply as elsewhere. Here each getter is declared before its
/// setter, the reverse of IWBStatusBarPane, and each property's accessor order must be left as
/// declared because it fixes the vtable slots.
/// </summary>
[System.Runtime.InteropServices.GuidAttribute("8d93684f-e91b-48ef-b405-05a967748270")]
[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
[global::System.Runtime.InteropServices.ComImport()]
public interface IWBTBGroup
{
    
    /// <summary>
    /// Name has only a getter, so it cannot be changed through this interface. It is supplied
    /// together with the initial text when the group is created through IWBTBGroups.Add.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    string Name
    {
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;
    }
    
    /// <summary>
    /// Unlike Name, Text can be rewritten after creation, and both values cross as BSTRs.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(2)]
    string Text
    {
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.InAttribute()]
        [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        set;
    }
    
    /// <summary>
    /// Returns the group's item collection as an interface pointer, and there is no setter, so the
    /// collection itself cannot be replaced from managed code.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(3)]
    IWBTBItems Items
    {
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// A VARIANT in both directions, so Tag can hold any value COM can carry in one. Nothing in
    /// this declaration gives it a meaning.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(4)]
    object Tag
    {
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        get;
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.InAttribute()]
        [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        set;
    }
    
    /// <summary>
    /// Left, Top, Width and Height have getters only, so a group cannot be moved or resized through
    /// this interface.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(5)]
    int Left
    {
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }
    
    [System.Runtime.InteropServices.DispIdAttribute(6)]
    int Top
    {
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    [System.Runtime.InteropServices.DispIdAttribute(7)]
    int Width
    {
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    [System.Runtime.InteropServices.DispIdAttribute(8)]
    int Height
    {
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }
    
    /// <summary>
    /// Can be read and assigned. The setter takes an IWBTBItem interface pointer, and a null
    /// reference goes across as a null pointer.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(9)]
    IWBTBItem SelectedItem
    {
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
        
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.InAttribute()]
        [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        set;
    }
    
    /// <summary>
    /// Comes back as an IWBRect interface pointer and, like the position properties, has no setter.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(10)]
    IWBRect Rect
    {
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }
}
#pragma warning restore CS1591
