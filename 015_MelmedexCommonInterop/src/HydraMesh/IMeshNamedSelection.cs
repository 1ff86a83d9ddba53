/*
 * Declares the managed view of a COM dual interface for a named selection that carries a name, a
 * type value, two IAnsMINTColl lists and an attribute string. It also offers operations to
 * renumber, copy, clear, save and load the selection. Every call is forwarded to the COM object,
 * either by dispatch ID or by vtable slot. Strings cross the boundary as BSTRs, and collections
 * and streams cross as COM interface pointers. IMeshNamedSelectionColl in the same namespace hands
 * out and accepts these objects.
 */
namespace Melmedex.Common.Interop.HydraMesh
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;


  /// <summary>
  /// With ComImport and InterfaceIsDual, the runtime can call members through the vtable, whose
  /// slot order follows the declaration order here, or through IDispatch by DispId. Reordering
  /// members or changing their IDs therefore breaks binding to the native object.
  /// </summary>
  [ComImport, Guid("2cf0ef9e-acf7-41bf-b513-53f4f04f5a68")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Interoperability", "CA1409:ComVisibleTypesShouldBeCreatable", Justification="native code manages lifetime of these objects")]
  public interface IMeshNamedSelection
  {
    /// <summary>
    /// A property's getter and setter share one DispId because IDispatch tells them apart by
    /// property-get and property-put flags, not by ID.
    /// </summary>
    [DispId(1)]
    string Name
    {
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [DispId(1)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [DispId(1)]
      [param: In]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    [DispId(2)]
    MeshNSTypeEnum Type
    {
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [DispId(2)]
      get;
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [DispId(2)]
      [param: In]
      set;
    }

    [DispId(3)]
    IAnsMINTColl MeshIdList
    {
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [DispId(3)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [DispId(3)]
      [param: In]
      [param: MarshalAs(UnmanagedType.Interface)]
      set;
    }

    [DispId(4)]
    IAnsMINTColl SecondaryList
    {
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [DispId(4)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [DispId(4)]
      [param: In]
      [param: MarshalAs(UnmanagedType.Interface)]
      set;
    }

    [DispId(5)]
    string NSAttribute
    {
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [DispId(5)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [DispId(5)]
      [param: In]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    /// <summary>
    /// Both lists are passed as input interface pointers, so the caller keeps its own references to
    /// them.
    /// </summary>
    [DispId(6)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void RenumberIdList(
            [In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pOldMeshIdList, 
            [In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pNewMeshIdList);

    [DispId(7)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void Copy(
            [In, MarshalAs(UnmanagedType.Interface)] IMeshNamedSelection pMeshSelection);

    [DispId(8)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void Clear();

    [DispId(9)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void SaveToStream(
            [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);

    /// <summary>
    /// Unlike the collection's LoadFromStream, this overload needs the stream's file version passed
    /// in explicitly as iFileVersion.
    /// </summary>
    [DispId(10)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void LoadFromStream(
            [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream, 
            [In] uint iFileVersion);
  } // EO interface IMeshNamedSelection
}// end namespace HydraMesh
