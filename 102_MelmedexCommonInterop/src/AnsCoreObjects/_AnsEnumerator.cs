namespace Melmedex.Common.Interop.AnsCoreObjects
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;


  /// <summary>
  /// Definition of interface _AnsEnumerator
  /// </summary>
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [Guid("4bd0d0f3-77ce-4aa3-8684-2c965fa5dac0")]
  public interface IAnsEnumerator
  {
    /// <summary>
    /// Interface implementation of MoveNext
    /// </summary>
    /// <returns>Method return value is of type Boolean</returns>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(1)]
    bool MoveNext();

    /// <summary>
    /// Property Get implementation of Current
    /// </summary>
    /// <returns>get method return value is of type Object</returns>
    [DispId(2)]
    object Current
    {
      // Current is marshaled as IDispatch, so it can only hand back dispatch-capable COM objects,
      // each wrapped in a runtime callable wrapper. Plain numbers or strings come through the
      // typed enumerators instead, such as IAnsEnumDoubles or IAnsEnumBSTRs.
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      [DispId(2)][return:MarshalAs(UnmanagedType.IDispatch)]get;
    }

    /// <summary>
    /// Interface implementation of Reset
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(3)]
    void Reset();
  }
}
