/*
 * Declares a COM-imported class: creating it with new activates the COM class registered under the
 * GUID on the type, and its extern members forward to that COM object. Unlike the other classes in
 * these files, none of its members carries a DispId attribute. Two string properties can only be
 * read and two can only be written.
 */
namespace Melmedex.Common.Interop.WBControls;

using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[Guid("2eb0bc62-17d4-4b46-a944-f51c4bebe874")]
[ClassInterface(ClassInterfaceType.None)]
[ComImport()]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]

public class _WBFolderSelectDialogClass : IWBFolderSelectDialog
{
  /// <summary>
  /// Despite the get_ prefix this is a method; it takes the handle as an IntPtr and returns a bool.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  public virtual extern bool get_Popup([In] IntPtr hWnd);

  public virtual extern string SelectedFullFolderPath
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    get;
  }

  public virtual extern string SelectedFolderName
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    get;
  }

  public virtual extern string DefaultDirectory
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [param: In]
    [param: MarshalAs(UnmanagedType.BStr)]
    set;
  }

  public virtual extern string InitialDirectory
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [param: In]
    [param: MarshalAs(UnmanagedType.BStr)]
    set;
  }
}
