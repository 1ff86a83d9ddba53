/*
 * Declares a COM-imported class: creating it with new activates the COM class registered under the
 * GUID on the type, and every extern member is forwarded to that COM object. Each of its
 * properties can be both read and written, its methods take plain values, and strings are
 * marshaled as BSTRs.
 */
namespace Melmedex.Common.Interop.WBControls;

using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[Guid("ac508320-603c-4702-a70b-110983ef12b9")]
[ClassInterface(ClassInterfaceType.None)]
[ComImport()]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]

public class _WBFolderDialogClass : IWBFolderDialog
{
  [DispId(1)]
  public virtual extern string Title
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    [param: In]
    [param: MarshalAs(UnmanagedType.BStr)]
    set;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    [return: MarshalAs(UnmanagedType.BStr)]
    get;
  }

  [DispId(2)]
  public virtual extern string SelectedFolder
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    [param: In]
    [param: MarshalAs(UnmanagedType.BStr)]
    set;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    [return: MarshalAs(UnmanagedType.BStr)]
    get;
  }

  /// <summary>
  /// Popup returns nothing, while Popup2 below takes the same owner handle and returns a bool from
  /// the COM object.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(3)]
  public virtual extern void Popup([In] IntPtr hWndOwner);

  /// <summary>
  /// The parameter is an int rather than a bool, so the value reaches the COM object as a 32-bit
  /// integer with no bool conversion.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(4)]
  public virtual extern void NewDialogStyle([In] int bNewDialogStyle);

  [DispId(5)]
  public virtual extern bool NoNewFolderButton
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    [param: In]
    set;
  }

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(6)]
  public virtual extern bool Popup2([In] IntPtr hWndOwner);
}
