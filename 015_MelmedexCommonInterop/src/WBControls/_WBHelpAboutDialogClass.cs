/*
 * Declares a COM-imported class: creating it with new activates the COM class registered under the
 * GUID on the type, and its extern members forward to that COM object under dispatch IDs 1 to 9.
 * Its first seven members match _WBHTMLDialogClass in name, dispatch ID and types, except that
 * DoDialog takes no parent handle. OnOK and OnCancel use dispatch IDs 8 and 9 here, compared with
 * 16 and 17 there.
 */
namespace Melmedex.Common.Interop.WBControls;

using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[Guid("38e28e7a-10db-4375-8e3f-50fd2a73586d")]
[ClassInterface(ClassInterfaceType.None)]
[ComImport()]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]

public class _WBHelpAboutDialogClass : IWBHelpAboutDialog
{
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
  /// With no parent-handle parameter, the COM object receives only the URL and the VARIANT and size
  /// arguments. As in _WBHTMLDialogClass, flags is sent as 7 when a caller skips it by naming the
  /// later arguments.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(4)]
  public virtual extern int DoDialog([In][MarshalAs(UnmanagedType.BStr)] string bsUrl, [In][MarshalAs(UnmanagedType.Struct)] object vtArg, [In] bool bIsModeless, [In] int width, [In] int height, [In][Optional][DefaultParameterValue(7)] int flags, [In][MarshalAs(UnmanagedType.Struct)] object vtCaption, [In][MarshalAs(UnmanagedType.Struct)] object moveToLeftCorner);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(5)]
  public virtual extern void Quit();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(6)]
  [return: MarshalAs(UnmanagedType.BStr)]
  public virtual extern string GetCoordinatesString();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(7)]
  public virtual extern void RestoreWindowPosition([In][MarshalAs(UnmanagedType.BStr)] string coord);

  [DispId(8)]
  public virtual extern object OnOK
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(8)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    get;
  }

  [DispId(9)]
  public virtual extern object OnCancel
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(9)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    get;
  }
}
