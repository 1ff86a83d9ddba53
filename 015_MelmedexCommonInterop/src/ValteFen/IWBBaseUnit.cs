/*
 * Declares a dual COM interface, bound by GUID to a native object, that exposes only a read-only
 * Name, marshalled from a BSTR.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ValteFen
{
  
  
  [ComImport]
  [Guid("1c6259b6-c9df-44c5-8d56-ef75f9d0a3be")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IWBBaseUnit
  {
    
    [DispId(1)]
    string Name
    {
       [DispId(1)]
       [MethodImpl(MethodImplOptions.InternalCall)]
       [return: MarshalAs(UnmanagedType.BStr)]
       get;
    }
  }
}
