/*
 * Declares a COM collection of IWBBaseUnit items, bound by GUID to a native object; callers read
 * it through get_Item and Count and change it through Add, Multiply and Clear.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ValteFen
{
  
  
  /// <summary>
  /// This interface declares no base interface, so its DispIds start with get_Item at 1 and Count
  /// at 2.
  /// </summary>
  [ComImport]
  [Guid("f9b46892-c21c-49bb-8cec-e15b852d37e8")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IWBBaseUnits
  {
    
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IWBBaseUnit get_Item([In] uint Index);

    
    [DispId(2)]
    uint Count
    {
       [DispId(2)]
       [MethodImpl(MethodImplOptions.InternalCall)]
       get;
    }

    
    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Add([MarshalAs(UnmanagedType.BStr)] string newVal);

    
    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Clear();

    
    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Multiply([MarshalAs(UnmanagedType.BStr)] string newVal);
  }
}
