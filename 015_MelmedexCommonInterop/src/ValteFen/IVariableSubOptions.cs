/*
 * Declares a COM collection of IVariableSubOption objects that the runtime binds by its GUID to a
 * native implementation; callers count, clear, index, add and remove items, and every call is
 * carried out by the native object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ValteFen
{
  
  
  /// <summary>
  /// Dual interface: it can be called by vtable slot or through IDispatch using the DispIds below,
  /// so both the declaration order and the DispIds must match the native type.
  /// </summary>
  [ComImport]
  [Guid("2ac19949-1c69-440e-8cf3-70d9801d5c62")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IVariableSubOptions : ITemplatedCollection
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
    new IVariableSubOption get_Item(uint Index);

    
    // new IVariableSubOption is used to prevent shadowing
    
    [DispId(4)]
    new IVariableSubOption LastItem
    {
       [DispId(4)]
       [MethodImpl(MethodImplOptions.InternalCall)]
       [return: MarshalAs(UnmanagedType.Interface)]
       get;
    }

    
    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    new void Add([MarshalAs(UnmanagedType.Interface)] IVariableSubOption newVal);

    
    [DispId(6)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    new void Remove([MarshalAs(UnmanagedType.Interface)] IVariableSubOption newVal);
  }
}
