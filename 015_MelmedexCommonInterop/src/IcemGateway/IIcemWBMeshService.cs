/*
 * Declares the managed view of a native COM mesh service so that .NET code can call it through
 * vtable or IDispatch binding, with every member forwarded by the runtime to the COM object
 * instead of running managed code. Its members fall into groups: setters that hand collaborator
 * objects to the service, element-size and flag properties, meshing and dump calls that take a
 * part manager, ids and a MeshInputs structure by reference, error state read through LastError,
 * and calls about a blocking server and named blocking shares.
 */
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.DSMesher;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.IcemGateway
{
  /// <summary>
  /// Because this is a dual interface, early-bound callers reach the native vtable in member
  /// declaration order and late-bound callers use the DispIds. Reordering members or changing
  /// DispIds therefore breaks calls into the native code.
  /// </summary>
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [Guid("d4cf8fd5-005a-4068-8bdc-71eb672b5d76")]
  public interface IIcemWBMeshService
  {
    /// <summary>
    /// MeshInputs is passed by ref, so the native side receives its address and any changes it
    /// makes are visible to the caller after return. The output file name is marshaled as a BSTR.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    void MeshPartMgrByPart(
      [MarshalAs(UnmanagedType.IDispatch)] object pm,
      [MarshalAs(UnmanagedType.IDispatch)] object translator,
      uint assemblyId,
      int partId,
      eIcemMesherType mesherType,
      ref MeshInputs meshInputs,
      [MarshalAs(UnmanagedType.BStr)] string outDomFile,
      [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl pFullyDefeaturedRefIds);

    /// <summary>
    /// This property is read-only, and the error struct is marshaled back as a value on each get.
    /// </summary>
    [DispId(2)]
    IcemInputs._sIcemError LastError { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// This setter and the other setters take IUnknown, so the native side receives only a base
    /// pointer and has to query it for the interface it needs.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    void SetProgressCB(
      [MarshalAs(UnmanagedType.IUnknown)] object progressCB);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    void SetAnsMeshControlList(
      [MarshalAs(UnmanagedType.IUnknown)] object piMeshControlList);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    void SetTransform(
      [MarshalAs(UnmanagedType.IUnknown)] object piTransform);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(6)]
    void SetAnsInformationCollection(
      [MarshalAs(UnmanagedType.IUnknown)] object piInformationCollection);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(7)]
    void SetFieldMesherInterface(
      [MarshalAs(UnmanagedType.IUnknown)] object pIFieldMesher);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(8)]
    void AnsProjectPointInit();

    [DispId(9)]
    double MinElementSize { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(10)]
    double MaxElementSize { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(11)]
    int UseSizeFunctions { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    /// <summary>
    /// Unlike the size properties around it, this property has only a getter, so managed code can
    /// read the flag but cannot set it through this interface.
    /// </summary>
    [DispId(12)]
    int CreateOgrid { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] get; }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(13)]
    void DumpData(
      [MarshalAs(UnmanagedType.IDispatch)] object piPartMgr,
      uint assemblyId,
      int partId,
      [MarshalAs(UnmanagedType.IDispatch)] object piInputMesh,
      ref MeshInputs psMesherInputs,
      [MarshalAs(UnmanagedType.IDispatch)] object piMeshControls);

    /// <summary>
    /// IntPtr arguments are passed as raw addresses without marshaling, so the caller must allocate
    /// these buffers in unmanaged memory and keep them valid for the whole call. The ref arguments
    /// let the native side write values back.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DispId(14)]
    void AutoGroupCells(
      [MarshalAs(UnmanagedType.IDispatch)] object p_piPart,
      ref uint p_actives,
      uint n_p_actives,
      IntPtr p_protected,
      uint n_p_protected,
      ref uint n_n_p_protected,
      ref int iVTPar,
      ref double dVTPar,
      IntPtr p_faces,
      ref uint n_p_faces,
      IntPtr n_n_p_faces,
      IntPtr p_edges,
      ref uint n_p_edges,
      IntPtr n_n_p_edges);

    /// <summary>
    /// This method takes the same kind of raw IntPtr buffers as AutoGroupCells, and the managed
    /// side does not free that memory.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(15)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void AutoVTCleanup(
      uint n_p_faces,
      IntPtr n_n_p_faces,
      IntPtr p_faces,
      uint n_p_edges,
      IntPtr n_n_p_edges,
      IntPtr p_edges);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(16)]
    void free_LastError(int which);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(17)]
    void reset_LastError();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(18)]
    void test_dummy();

    /// <summary>
    /// DispIds jump from 18 to 30 here. They must keep matching the native type library rather than
    /// being renumbered to close the gap.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(30)]
    void SetBlockingRemoteServer([MarshalAs(UnmanagedType.BStr)] string remServerName);

    /// <summary>
    /// Both results come back as out interface pointers wrapped by the runtime, so their lifetimes
    /// follow COM reference counting held by those wrappers.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(31)]
    void CreateIcemHexaBlocking(
      [In] uint clsctx,
      [MarshalAs(UnmanagedType.Interface)] out IIcemHexaBlocking piIcemHexaBlk,
      [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.DSPartMgr.IPmPartMgr piPartMgr);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(32)]
    void RegisterToBlockingShare([MarshalAs(UnmanagedType.BStr)] string sharedBlkName);

    /// <summary>
    /// This method returns its status as an int, whereas the blocking server class reports its
    /// same-named call through a ref parameter.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(33)]
    int ConnectToBlockingShare([MarshalAs(UnmanagedType.BStr)] string sharedBlkName);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(34)]
    void StartAnsBlockingServer();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(35)]
    void CloseAnsBlockingServer();

    /// <summary>
    /// This flag is exposed as explicit put_ and get_ methods rather than as a property.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(36)]
    void put_isAim([In] int newVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(37)]
    int get_isAim();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(38)]
    void add_PInfo([In, MarshalAs(UnmanagedType.IUnknown)] object pi_void);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(39)]
    void TerminateAnsBlockingServerRemote();
  }
}
