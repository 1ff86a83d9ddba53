namespace Melmedex.Common.Interop.AnsCoreObjects
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;


  /// <summary>
  /// Definition of interface _AnsEnumIDisps
  /// </summary>
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("313cd3e2-2ea6-4bdd-8d1f-026dd55083bc")]
  public interface IAnsEnumIDisps
  {
    /// <summary>
    /// Interface implementation of Next
    /// </summary>
    /// <param name="ulNum">[in]  Parameter ulNum</param>
    /// <param name="pdVals">[out]  Parameter pdVals</param>
    /// <param name="pcFetched">[out]  Parameter pcFetched</param>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(1)]
    void Next(
    [In]UInt32 ulNum, 
    [MarshalAs(UnmanagedType.IDispatch), Out]out object pdVals, 
    [Out]out UInt32 pcFetched);

    /// <summary>
    /// Interface implementation of Skip
    /// </summary>
    /// <param name="ulNum">[in]  Parameter ulNum</param>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(2)]
    void Skip([In]UInt32 ulNum);

    /// <summary>
    /// Interface implementation of Reset
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(3)]
    void Reset();

    /// <summary>
    /// Interface implementation of Clone
    /// </summary>
    /// <param name="ppVals">[out]  Parameter ppVals</param>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(4)]
    void Clone(
    [MarshalAs(UnmanagedType.Interface), Out]out IAnsEnumIDisps ppVals);
  }
}
