/*
 * Declares a COM-imported class: creating it with new activates the COM class registered under the
 * GUID on the type. It exposes only extern methods and no properties; each takes a path or file
 * name as a BSTR and returns whatever the COM object produces.
 */
namespace Melmedex.Common.Interop.WBControls;

using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[Guid("265976f0-29a7-49d8-80a8-766abd8f739b")]
[ClassInterface(ClassInterfaceType.None)]
[ComImport()]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]

public class _WBFilesHelperClass : IWBFilesHelper
{
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1)]
  [return: MarshalAs(UnmanagedType.BStr)]
  public virtual extern string GetFileNames([In][MarshalAs(UnmanagedType.BStr)] string bstrFolderName);

  /// <summary>
  /// Although text is passed by ref, it also carries [In], so the interop marshaler treats it as
  /// input only and a change the COM side makes to it is not expected to come back in text.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(2)]
  public virtual extern uint CreateFile([In][MarshalAs(UnmanagedType.BStr)] string path, [In][MarshalAs(UnmanagedType.BStr)] ref string text);

  /// <summary>
  /// The IDispatch result is wrapped as a plain object, so its members can be reached only through
  /// late binding or a cast to a COM interface.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(3)]
  [return: MarshalAs(UnmanagedType.IDispatch)]
  public virtual extern object LoadPicture([In][MarshalAs(UnmanagedType.BStr)] string bstrFileName);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(4)]
  [return: MarshalAs(UnmanagedType.Interface)]
  public virtual extern IWBCursor LoadCursor([In][MarshalAs(UnmanagedType.BStr)] string bstrFilePath);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(5)]
  public virtual extern bool FileExists([In][MarshalAs(UnmanagedType.BStr)] string bstrFilePath);

  /// <summary>
  /// Despite the get_ prefix this is an ordinary method, called with parentheses rather than used
  /// as a property.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(6)]
  [return: MarshalAs(UnmanagedType.BStr)]
  public virtual extern string get_TextFromFile([In][MarshalAs(UnmanagedType.BStr)] string filePath);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(7)]
  [return: MarshalAs(UnmanagedType.BStr)]
  public virtual extern string GetLastModifiedDate([In][MarshalAs(UnmanagedType.BStr)] string bstrFilePath);
}
