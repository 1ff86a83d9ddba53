/*
 * Declares a COM-imported class: creating it with new activates the COM class registered under the
 * GUID on the type, and its extern members forward each call to that COM object under dispatch IDs
 * 1 to 24. DoDialog carries the most data, taking a parent handle, a URL string and several
 * VARIANT arguments. The remaining members are simple properties and small methods, and some
 * getters return IDispatch objects that the caller uses through late binding.
 */
namespace Melmedex.Common.Interop.WBControls;

using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[Guid("b1223b75-e4f2-4aaa-b117-712356b757d9")]
[ClassInterface(ClassInterfaceType.None)]
[ComImport()]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]

public class _WBHTMLDialogClass : IWBHTMLDialog
{
  /// <summary>
  /// SolutionDlg has only a setter, so its current value cannot be read through this class.
  /// </summary>
  [DispId(1)]
  public virtual extern bool SolutionDlg
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    [param: In]
    set;
  }

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(2)]
  public virtual extern void SolutionReady();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(3)]
  public virtual extern void UpdateTray([In][MarshalAs(UnmanagedType.BStr)] string bsProgress);

  /// <summary>
  /// Object parameters marked Struct are sent as VARIANTs, so vtArg, vtCaption and moveToLeftCorner
  /// can each hold any VARIANT-compatible value, including null. The flags parameter is optional: a
  /// caller who leaves it out and names the later arguments sends 7. The int result is whatever the
  /// COM object returns.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(4)]
  public virtual extern int DoDialog([In] IntPtr hWndParent, [In][MarshalAs(UnmanagedType.BStr)] string bsUrl, [In][MarshalAs(UnmanagedType.Struct)] object vtArg, [In] bool bIsModeless, [In] int width, [In] int height, [In][Optional][DefaultParameterValue(7)] int flags, [In][MarshalAs(UnmanagedType.Struct)] object vtCaption, [In][MarshalAs(UnmanagedType.Struct)] object moveToLeftCorner);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(5)]
  public virtual extern void Quit();

  /// <summary>
  /// GetCoordinatesString returns a BSTR and RestoreWindowPosition below takes one, so their types
  /// match, while the layout of the string is set by the COM object.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(6)]
  [return: MarshalAs(UnmanagedType.BStr)]
  public virtual extern string GetCoordinatesString();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(7)]
  public virtual extern void RestoreWindowPosition([In][MarshalAs(UnmanagedType.BStr)] string coord);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(8)]
  public virtual extern void CloseDialog([In] int lResult);

  [DispId(9)]
  public virtual extern string InitialWindowPosition
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(9)]
    [return: MarshalAs(UnmanagedType.BStr)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(9)]
    [param: In]
    [param: MarshalAs(UnmanagedType.BStr)]
    set;
  }

  /// <summary>
  /// hWnd is read-only and comes back as a pointer-sized IntPtr in both 32-bit and 64-bit
  /// processes.
  /// </summary>
  [DispId(10)]
  public virtual extern IntPtr hWnd
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(10)]
    get;
  }

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(11)]
  public virtual extern void RefreshDlg();

  [DispId(12)]
  public virtual extern bool AllowResize
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(12)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(12)]
    [param: In]
    set;
  }

  [DispId(13)]
  public virtual extern int MinimumWidth
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(13)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(13)]
    [param: In]
    set;
  }

  [DispId(14)]
  public virtual extern int MinimumHeight
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(14)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(14)]
    [param: In]
    set;
  }

  /// <summary>
  /// Browser, OnOK, OnCancel, OnOK2 and OnCancel2 have only getters, and each returns an IDispatch
  /// pointer as object whose members are reached by late binding, for example through dynamic.
  /// </summary>
  [DispId(15)]
  public virtual extern object Browser
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(15)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    get;
  }

  [DispId(16)]
  public virtual extern object OnOK
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(16)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    get;
  }

  [DispId(17)]
  public virtual extern object OnCancel
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(17)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    get;
  }

  [DispId(18)]
  public virtual extern object OnOK2
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(18)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    get;
  }

  [DispId(19)]
  public virtual extern object OnCancel2
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(19)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    get;
  }

  [DispId(20)]
  public virtual extern bool ShowDlgByDefault
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(20)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(20)]
    [param: In]
    set;
  }

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(21)]
  public virtual extern void ShowModelessDlg();

  /// <summary>
  /// By default, bool results on these COM members are marshaled as VARIANT_BOOL.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(22)]
  public virtual extern bool IsVisible();

  /// <summary>
  /// These four int parameters have no [In] attribute, which makes no difference here because
  /// by-value ints are marshaled in only.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(23)]
  public virtual extern void SetWindowPosition(int leftPos, int topPos, int width, int height);

  [DispId(24)]
  public virtual extern bool ShowIconWithCaption
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(24)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(24)]
    [param: In]
    set;
  }
}
