/*
 * Declares the COM collection of IVariable objects, bound by GUID to a native implementation;
 * besides counting, clearing, indexing, adding and removing items, it can insert an item at a
 * given index.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ValteFen
{
  
  
  /// <summary>
  /// Each inherited member is declared again so that this interface lists its own vtable slots, and
  /// the declaration order sets the slot order, so Insert must stay in the last position.
  /// </summary>
  [ComImport]
  [Guid("0a562b71-5fb0-4193-80c1-039372061ca8")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IVariables : ITemplatedCollection
  {
    
    // new uint is used to prevent shadowing
    
    [DispId(1)]
    new uint Count
    {
       [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] get;
    }

    
    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    new void Clear();

    
    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    new IVariable get_Item(uint Index);

    
    // new IVariable is used to prevent shadowing
    
    [DispId(4)]
    new IVariable LastItem
    {
       [DispId(4)]
       [MethodImpl(MethodImplOptions.InternalCall)]
       [return: MarshalAs(UnmanagedType.Interface)]
       get;
    }

    
    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    new void Add([MarshalAs(UnmanagedType.Interface)] IVariable newVal);

    
    [DispId(6)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    new void Remove([MarshalAs(UnmanagedType.Interface)] IVariable newVal);

    /// <summary>
    /// The item is passed as a COM interface pointer, and the index is unsigned, so a negative
    /// position cannot be passed.
    /// </summary>
    [DispId(7)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    new void Insert([In] uint index, [MarshalAs(UnmanagedType.Interface)] IVariable pVal);
  }
}
