/*
 * Declares a COM-imported class: creating it with new makes the runtime activate the COM class
 * registered under the GUID on the type, and every member is extern, so each access is forwarded
 * to that COM object. Strings cross the boundary as BSTRs. DefaultFile, DefaultDirectory, Filter,
 * ForOpen, ForSave and Mode have only setters, so a value written to them cannot be read back
 * through this class; SelectedFile can only be read, and FilterIndex can be read and written.
 */
namespace Melmedex.Common.Interop.WBControls;

using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[Guid("bb224eb7-5164-485b-94bc-3412c4bb3c54")]
[ClassInterface(ClassInterfaceType.None)]
[ComImport()]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]

public class _WBFileDialogClass : IWBFileDialog
{
  [DispId(1)]
  public virtual extern string SelectedFile
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    [return: MarshalAs(UnmanagedType.BStr)]
    get;
  }

  [DispId(2)]
  public virtual extern string DefaultFile
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    [param: In]
    [param: MarshalAs(UnmanagedType.BStr)]
    set;
  }

  [DispId(3)]
  public virtual extern string DefaultDirectory
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    [param: In]
    [param: MarshalAs(UnmanagedType.BStr)]
    set;
  }

  [DispId(4)]
  public virtual extern string Filter
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    [param: In]
    [param: MarshalAs(UnmanagedType.BStr)]
    set;
  }

  [DispId(5)]
  public virtual extern int ForOpen
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    [param: In]
    set;
  }

  [DispId(6)]
  public virtual extern int ForSave
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(6)]
    [param: In]
    set;
  }

  /// <summary>
  /// The window handle goes to the COM object unchanged as a pointer-sized value, and the COM
  /// object alone decides what the bool result means.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(7)]
  public virtual extern bool Popup([In] IntPtr hWnd);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(8)]
  public virtual extern void CloseUp();

  [DispId(9)]
  public virtual extern int FilterIndex
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(9)]
    get;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(9)]
    [param: In]
    set;
  }

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(10)]
  public virtual extern void ForSelect();

  [DispId(11)]
  public virtual extern IntPtr Mode
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(11)]
    set;
  }
}
