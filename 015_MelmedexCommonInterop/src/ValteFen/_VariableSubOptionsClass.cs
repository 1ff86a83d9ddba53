/*
 * Runtime-callable view of a COM co-class that is found by its GUID and holds IVariableSubOption
 * items. Every member is extern, so each call runs in the native object through
 * IVariableSubOptions or ITemplatedCollection. Items are read by unsigned index or as the last
 * item, and Add, Remove and Clear change the contents. ClassInterface None means no class
 * interface is generated, so callers see only the two implemented interfaces.
 */
namespace Melmedex.Common.Interop.ValteFen;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[
    ComImport,
    Guid("dbcedbad-4903-4c01-a306-c9b2aa2629cb"),
    TypeLibType(2),
    ClassInterface(ClassInterfaceType.None),
]
public class _VariableSubOptionsClass :
    // interfaces which this co-class implements
    IVariableSubOptions,
    ITemplatedCollection
{
    // The co-class does not implement any event interfaces.

    [
        DispId(1)
    ]
    public virtual extern uint
             Count
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        get;
    }

    [
        DispId(2)
    ]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void
    Clear();

    /// <summary>
    /// Index is a uint, so a negative int must be cast explicitly and would wrap to a large value.
    /// </summary>
    [
        DispId(3)
    ]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IVariableSubOption
    get_Item(uint Index);

    // Helper function:    Last item in COM collection
    [
        DispId(4)
    ]
    public virtual extern IVariableSubOption
             LastItem
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }

    [
        DispId(5)
    ]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void
    Add([MarshalAs(UnmanagedType.Interface)] IVariableSubOption newVal);

    /// <summary>
    /// Takes the item itself rather than a position.
    /// </summary>
    [
        DispId(6)
    ]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void
    Remove([MarshalAs(UnmanagedType.Interface)] IVariableSubOption newVal);
}
