/*
 * Declares a COM-imported class: creating it with new activates the COM class registered under the
 * GUID on the type. Each of its four extern properties has both a setter and a getter that forward
 * to that COM object, so every value can be written and also read back through this class. Strings
 * travel as BSTRs, and FilterIndex and Mode are plain 32-bit ints.
 */
namespace Melmedex.Common.Interop.WBControls;

using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[Guid("3763353e-1365-4db2-87a1-f806739c7749")]
[ClassInterface(ClassInterfaceType.None)]
[ComImport()]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]

public class _WBFileDialogSettingsClass : IWBFileDialogSettings
{
  [DispId(1)]
  public virtual extern string DefaultDirectory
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
  public virtual extern string Filter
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

  [DispId(3)]
  public virtual extern int FilterIndex
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    [param: In]
    set;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    get;
  }

  /// <summary>
  /// Mode is an int here but a write-only IntPtr on _WBFileDialogClass, so passing a value between
  /// the two needs an explicit conversion.
  /// </summary>
  [DispId(4)]
  public virtual extern int Mode
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    [param: In]
    set;
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    get;
  }
}
