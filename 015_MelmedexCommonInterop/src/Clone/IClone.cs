using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.Clone
{
  /// <summary>
  /// Interface for copying the state of an object to another object
  /// </summary>
  [ComImport]
  [Guid("FCFCA6C3-6322-40a2-B81C-EA90DEEB54E2")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IClone
  {
    /// <summary>
    /// Copies "this" to the destination object
    /// </summary>
    void copyTo([In, MarshalAs(UnmanagedType.IUnknown)] Object pUnkDestination, [In] int level = 0);
  }
}    // namespace Melmedex.Common.Interop.Clone
