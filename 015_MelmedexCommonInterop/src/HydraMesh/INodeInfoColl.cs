/*
 * Declares the COM dual interface for a collection of NodeInfo records addressed by ulong IDs and
 * indices, extending IBaseInfoColl. Records can be reached by ID, by index, or through a cursor
 * driven by IterReset, IterNext, IsIterValid and CurrentItem. IdList hands back an IAnsMINTColl
 * through an out parameter. Lookups come in two forms: hidden members that write into
 * caller-supplied memory through an IntPtr, and InfoAtIndex or InfoById, which return a NodeInfo
 * by value.
 */
namespace Melmedex.Common.Interop.HydraMesh
{
  using System;
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;


  [ComImport, Guid("8a18ed1e-81aa-4c1e-9ea5-001484e9ddc7"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Interoperability", "CA1409:ComVisibleTypesShouldBeCreatable", Justification="native code manages lifetime of these objects")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface INodeInfoColl : IBaseInfoColl
  {
    [DispId(1)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    ulong Count();

    [DispId(2)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void Remove(
            [In] ulong id);

    [DispId(3)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void Clear();

    [DispId(4)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void IterReset();

    [DispId(5)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void IterNext();

    /// <summary>
    /// isValid comes back as an int, not a bool, so the caller tests it as a number.
    /// </summary>
    [DispId(6)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void IsIterValid(
        out int isValid);

    [DispId(7)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void IdList(
        [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl idList);

    /// <summary>
    /// The IntPtr is passed by value, so the caller must supply memory that the native side can
    /// write into. EditorBrowsable(Never) only hides this member from IntelliSense and does not
    /// stop calls.
    /// </summary>
    [DispId(10)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void InitInstance(
        [In] ulong id,
        [Out] IntPtr ppNodeInfo);

    /// <summary>
    /// The NodeInfo is passed by reference as a pointer, and [In] marks it as input only for
    /// marshaling.
    /// </summary>
    [DispId(11)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void Insert(
        [In] ref NodeInfo pNodeInfo);

    [DispId(12)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void ItemById(
        [In] ulong id,
        [Out] IntPtr ppNodeInfo);

    [DispId(13)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void CurrentItem(
        [Out] IntPtr ppNodeInfo);

    [DispId(14)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void ItemAtIndex(
        [In] ulong index,
        [Out] IntPtr ppNodeInfo);

    [DispId(15)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    NodeInfo InfoAtIndex(
        [In] ulong index);

    [DispId(16)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    NodeInfo InfoById(
        [In] ulong id);
  } // EO interface INodeInfoColl
}// end namespace HydraMesh
