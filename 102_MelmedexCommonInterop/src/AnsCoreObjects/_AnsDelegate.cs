namespace Melmedex.Common.Interop.AnsCoreObjects
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;


  /// <summary>
  /// Definition of interface _AnsDelegate
  /// </summary>
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [Guid("69931c92-a290-4db4-88f7-cd1700c93a53")]
  public interface IAnsDelegate
  {
    /// <summary>
    /// Interface implementation of Fire
    /// </summary>
    /// <param name="pSender">[in]  Parameter pSender</param>
    /// <param name="pArgs">[in]  Parameter pArgs</param>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(1)]
    void Fire(
    [MarshalAs(UnmanagedType.IUnknown)]
    object pSender, [MarshalAs(UnmanagedType.IUnknown)]object pArgs);

    /// <summary>
    /// Interface implementation of Add
    /// </summary>
    /// <param name="pVal">[in]  Parameter pVal</param>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(2)]
    void Add(
    [MarshalAs(UnmanagedType.Interface)]
    IAnsDelegate pVal);

    /// <summary>
    /// Interface implementation of Remove
    /// </summary>
    /// <param name="pVal">[in]  Parameter pVal</param>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(3)]
    void Remove(
    [MarshalAs(UnmanagedType.Interface)]
    IAnsDelegate pVal);

    /// <summary>
    /// Interface implementation of Clear
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(4)]
    void Clear();

    /// <summary>
    /// Interface implementation of Init
    /// </summary>
    /// <param name="pTarget">[in]  Parameter pTarget</param>
    /// <param name="bsMethodName">[in]  Parameter bsMethodName</param>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(20)]
    void Init(
    [MarshalAs(UnmanagedType.IDispatch)]
    object pTarget, 
    [MarshalAs(UnmanagedType.BStr)]
    String bsMethodName);

    /// <summary>
    /// Interface implementation of InitC
    /// </summary>
    /// <param name="fncPtr">[in]  Parameter fncPtr</param>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(21)]
    void InitC(
    IntPtr fncPtr);

    /// <summary>
    /// Interface implementation of InitCPP
    /// </summary>
    /// <param name="fncPtr">[in]  Parameter fncPtr</param>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(22)]
    void InitCPP(
    IntPtr fncPtr);

    /// <summary>
    /// Interface implementation of AddCOM
    /// </summary>
    /// <param name="pTarget">[in]  Parameter pTarget</param>
    /// <param name="bsMethodName">[in]  Parameter bsMethodName</param>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(23)]
    void AddCOM(
    [MarshalAs(UnmanagedType.IDispatch)]
    object pTarget, 
    [MarshalAs(UnmanagedType.BStr)]
    String bsMethodName);

    /// <summary>
    /// Interface implementation of AddC
    /// </summary>
    /// <param name="fncPtr">[in]  Parameter fncPtr</param>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(24)]
    void AddC(
    IntPtr fncPtr);

    /// <summary>
    /// Interface implementation of AddCPP
    /// </summary>
    /// <param name="fncPtr">[in]  Parameter fncPtr</param>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(25)]
    void AddCPP(
    IntPtr fncPtr);

    /// <summary>
    /// Interface implementation of RemoveCOM
    /// </summary>
    /// <param name="pTarget">[in]  Parameter pTarget</param>
    /// <param name="bsMethodName">[in]  Parameter bsMethodName</param>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(26)]
    void RemoveCOM(
    [MarshalAs(UnmanagedType.IDispatch)]
    object pTarget, 
    [MarshalAs(UnmanagedType.BStr)]
    String bsMethodName);

    /// <summary>
    /// Interface implementation of RemoveC
    /// </summary>
    /// <param name="fncPtr">[in]  Parameter fncPtr</param>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(27)]
    void RemoveC(
    IntPtr fncPtr);

    /// <summary>
    /// Interface implementation of RemoveCPP
    /// </summary>
    /// <param name="fncPtr">[in]  Parameter fncPtr</param>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(28)]
    void RemoveCPP(
    IntPtr fncPtr);
  }
}
