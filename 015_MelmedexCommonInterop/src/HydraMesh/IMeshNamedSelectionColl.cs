/*
 * Declares the COM dual interface for a collection of IMeshNamedSelection objects. The collection
 * can be counted, added to, searched and cleared, and items can be removed by name or by index. It
 * can also be copied or merged from another collection and saved to or loaded from a multiplatform
 * stream. InitInstance and Find take a name and hand back an IMeshNamedSelection, while
 * ItemAtIndex takes a uint index. Member order and DispIds must stay as declared so that vtable
 * and dispatch calls reach the right native methods.
 */
namespace Melmedex.Common.Interop.HydraMesh
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;


  [ComImport, Guid("b1779590-b25b-41b9-a356-a3f2b84cac5c"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Interoperability", "CA1409:ComVisibleTypesShouldBeCreatable", Justification="native code manages lifetime of these objects")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IMeshNamedSelectionColl
  {
    /// <summary>
    /// Count delivers the number of items through an out parameter rather than a return value, so
    /// the caller declares a uint to receive it.
    /// </summary>
    [DispId(1)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void Count(
        out uint iNumItems);

    [DispId(2)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void Add(
            [In, MarshalAs(UnmanagedType.Interface)] IMeshNamedSelection pMeshNamedSel);

    [DispId(3)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void RemoveByName(
        [In, MarshalAs(UnmanagedType.BStr)] string iNSName);

    /// <summary>
    /// The index is unsigned, so a negative value cannot be passed from C#.
    /// </summary>
    [DispId(4)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void RemoveAtIndex(
        [In] uint index);

    [DispId(5)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void Clear();

    [DispId(6)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IMeshNamedSelection InitInstance(
        [In, MarshalAs(UnmanagedType.BStr)] string iNSName);

    [DispId(7)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IMeshNamedSelection Find(
        [In, MarshalAs(UnmanagedType.BStr)] string iNSName);

    [DispId(8)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IMeshNamedSelection ItemAtIndex(
        [In] uint index);

    /// <summary>
    /// Copy and Merge both receive the other collection as a plain input interface pointer, even
    /// though the parameter name carries a pp prefix.
    /// </summary>
    [DispId(9)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void Copy(
            [In, MarshalAs(UnmanagedType.Interface)] IMeshNamedSelectionColl ppNamedSelectionColl);

    [DispId(10)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void Merge(
            [In, MarshalAs(UnmanagedType.Interface)] IMeshNamedSelectionColl ppNamedSelectionColl);

    [DispId(11)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void SaveToStream(
            [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);

    [DispId(12)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void LoadFromStream(
            [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
  } // EO interface IMeshNamedSelectionColl
}// end namespace HydraMesh
