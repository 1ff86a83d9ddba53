/*
 * Runtime-callable view of a COM co-class that is found by its GUID and holds IVariable items
 * through IVariables and ITemplatedCollection. All members are extern, so each call runs in the
 * native object. It has the same Count, Clear, get_Item, LastItem, Add and Remove members as the
 * sub-option collection. It adds Insert at DispId 7, which takes a UInt32 position along with the
 * item. With ClassInterface None, no class interface is generated.
 */
namespace Melmedex.Common.Interop.ValteFen;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[
    ComImport,
    Guid("ddf59dc9-3c94-46ec-b503-14da2bd4541a"),
    TypeLibType(2),
    ClassInterface(ClassInterfaceType.None),
]
public class _VariablesClass :
    // interfaces which this co-class implements
    IVariables,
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

    [
        DispId(3)
    ]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IVariable
    get_Item(uint Index);

    // Helper function:    Last item in COM collection
    [
        DispId(4)
    ]
    public virtual extern IVariable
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
    Add([MarshalAs(UnmanagedType.Interface)] IVariable newVal);

    /// <summary>
    /// Takes the item itself rather than a position.
    /// </summary>
    [
        DispId(6)
    ]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void
    Remove([MarshalAs(UnmanagedType.Interface)] IVariable newVal);

    /// <summary>
    /// Insert is the only member here that takes both a position and an item.
    /// </summary>
    [
        DispId(7)
    ]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void
    Insert([In] UInt32 index, [MarshalAs(UnmanagedType.Interface)] IVariable pVal);
}
