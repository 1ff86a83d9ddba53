namespace Melmedex.Common.Interop.AnsCoreObjects
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;


  /// <summary>
  /// Definition of interface _AnsEnumerable
  /// </summary>
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [Guid("250e13d5-3d51-4a4c-82cc-6424c9702452")]
  public interface IAnsEnumerable
  {
    /// <summary>
    /// Interface implementation of GetEnumerator
    /// </summary>
    /// <returns>Method return value is of type _AnsEnumerator</returns>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(1)]
    [return:MarshalAs(UnmanagedType.Interface)]
    IAnsEnumerator GetEnumerator();
  }
}
