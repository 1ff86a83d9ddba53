/*
 * Declares the managed view of a native COM meshing object, so each call goes straight to native
 * code and no logic runs on the managed side. Most edit operations take an IM_ZoneletArrays
 * selection. The Diagnose and Show queries take a selection and return a new one through an out
 * parameter, so their output can be passed into a later edit call. Label, count, metric and
 * undo/redo members act on the same native object.
 */
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.VelmeLia;
using Melmedex.Common.Interop.AnsSharedArrays;
using Melmedex.Common.Interop.DSObjectTypes;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBPrimeMesh;

/// <summary>
/// ComImport with InterfaceIsIUnknown maps the members, in declaration order, onto vtable slots
/// after the three IUnknown methods. Inserting, removing or reordering a member moves every later
/// call onto the wrong native function. No member uses PreserveSig, so a failing HRESULT becomes a
/// managed exception, and results come back through out parameters or the hidden retval slot.
/// </summary>
[ComImport()]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("7f838fa3-29b9-494d-9226-6b0b20b28232")]
public interface IWBPrimeMesh
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Reset();

    [MethodImpl(MethodImplOptions.InternalCall)]
    void MeshInit();

    /// <summary>
    /// piTranslator is typed object and marshaled as IUnknown, so the managed side accepts any COM
    /// object without a type check. OnStop takes the same loosely typed pSender and piTranslator
    /// pair.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetProgress(
      [MarshalAs(UnmanagedType.Interface), In] IAnsProgress piProgress,
      [MarshalAs(UnmanagedType.IUnknown), In] object piTranslator);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnStop(
      [MarshalAs(UnmanagedType.IUnknown), In] object pSender,
      [MarshalAs(UnmanagedType.IUnknown), In] object piTranslator);

    /// <summary>
    /// msgId is marshaled in as a BSTR for the call. index and percentage are not range-checked
    /// here, so a percentage outside 0 to 100 reaches native code unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void reportProgress(
      [In] int index,
      [In] int percentage,
      [MarshalAs(UnmanagedType.BStr), In] string msgId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void DeleteMesh([In] IM_ZoneletArrays inputZonelets);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void MergeFaces([In] IM_ZoneletArrays inputZonelets);

    /// <summary>
    /// Unlike the neighbouring edit methods, this one selects faces through an IAnsUINTColl of
    /// reference ids rather than an IM_ZoneletArrays selection.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void MergeFacesFromRefList(
      [MarshalAs(UnmanagedType.Interface), In] IAnsUINTColl faceRefList);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void RepairTopology(
      [In] IM_RepairTopologyInput input,
      [In] IM_ZoneletArrays inputZonelets);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void SplitEdge([In] IM_SplitEdgeInput input, [In] IM_ZoneletArrays inputZonelets);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void FillHole([In] IM_ZoneletArrays inputZonelets);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void Connect([In] IM_ConnectInput input, [In] IM_ZoneletArrays inputZonelets);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void GenerateMesh([In] IM_MeshInput input, [In] IM_ZoneletArrays inputZonelets);

    /// <summary>
    /// isUnsuppress has no MarshalAs, so in COM interop it is marshaled as a VARIANT_BOOL. One
    /// method serves both directions, and the flag chooses between them.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SuppressEdges([In] IM_ZoneletArrays inputZonelets, [In] bool isUnsuppress);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void AddMappedMeshControl(
      [In] double constantSize,
      [MarshalAs(UnmanagedType.BStr), In] string label);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void ClearMappedMeshControls();

    /// <summary>
    /// Begin, Add and End are separate calls with no handle linking them, so this interface
    /// enforces no bracketing order. Each AddLocalMeshSizeField call carries its own IM_MeshInput
    /// and label.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void BeginSettingMeshSizeField([In] IM_MeshInput input);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void AddLocalMeshSizeField(
      [In] IM_MeshInput meshParams,
      [MarshalAs(UnmanagedType.BStr), In] string label);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void EndSettingMeshSizeField();

    /// <summary>
    /// The input selection is passed in-only, and the matching zonelets come back as a separate
    /// IM_ZoneletArrays in zoneletsOut. The same pattern holds for the other Diagnose and Show
    /// methods.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void DiagnoseUnconnectedEdges(
      [In] double tolerance,
      [In] IM_ZoneletArrays inputZonelets,
      out IM_ZoneletArrays zoneletsOut);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void DiagnoseOverlappingBeams(
      [In] double tolerance,
      [In] IM_ZoneletArrays inputZonelets,
      out IM_ZoneletArrays zoneletsOut);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void DiagnoseOverlappingFaces(
      [In] double tolerance,
      [In] IM_ZoneletArrays inputZonelets,
      out IM_ZoneletArrays zoneletsOut);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void ShowUnmeshedFaces(
      [In] IM_ZoneletArrays inputZonelets,
      out IM_ZoneletArrays zoneletsOut);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void ShowShortEdges(
      [In] double tolerance,
      [In] IM_ZoneletArrays inputZonelets,
      out IM_ZoneletArrays zoneletsOut);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void UndoAction();

    [MethodImpl(MethodImplOptions.InternalCall)]
    void RedoAction();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsInformationCollection GetErrors();

    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetPrimeTopoIdsFromZoneletIds(
      [In] IM_ZoneletArrays inputZonelets,
      [MarshalAs(UnmanagedType.Interface)] out IAnsUINTColl topoIdsOut);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void DeleteLabelFromModel(
      [MarshalAs(UnmanagedType.BStr), In] string label);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void DeleteLabelFromZonelets(
      [MarshalAs(UnmanagedType.BStr), In] string label,
      [In] IM_ZoneletArrays inputZonelets);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void AddLabelToZonelets(
      [MarshalAs(UnmanagedType.BStr), In] string label,
      [In] IM_ZoneletArrays inputZonelets);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetLabelsOnZonelet(
      [In] int partId,
      [In] int zoneletId,
      [In] int zoneletType,
      [MarshalAs(UnmanagedType.Interface)] out IAnsBSTRColl labelColl);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetEntityCountsOfLabel(
      [MarshalAs(UnmanagedType.BStr), In] string label,
      out int numFaces,
      out int numEdges,
      out int numNodes);

    /// <summary>
    /// When entityDimension is omitted, -1 is filled in at the call site, so a caller can pass only
    /// label and the out argument. GetZoneletsOfBRepRefIds has the same parameter with no default,
    /// so callers must always supply it there.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetZoneletsOfLabel(
      [MarshalAs(UnmanagedType.BStr), In] string label,
      out IM_ZoneletArrays zoneletsOut,
      [In] int entityDimension = -1);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetZoneletsOfBRepRefIds(
      [MarshalAs(UnmanagedType.Interface), In] ISharedIntArray brepRefIds,
      [In] int entityDimension,
      out IM_ZoneletArrays zoneletsOut);

    /// <summary>
    /// Results arrive as three separate ISharedIntArray outputs for part ids, zonelet ids and
    /// types, not as one IM_ZoneletArrays. GetEdgeZoneletsConnectedToFaceZonelet has the same shape
    /// in the other direction. No zonelet type is passed in, unlike GetLabelsOnZonelet.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetFaceZoneletsConnectedToEdgeZonelet(
      [In] int edgeZoneletPartId,
      [In] int edgeZoneletId,
      [MarshalAs(UnmanagedType.Interface)] out ISharedIntArray ppFaceZoneletPartIds,
      [MarshalAs(UnmanagedType.Interface)] out ISharedIntArray ppFaceZoneletIds,
      [MarshalAs(UnmanagedType.Interface)] out ISharedIntArray ppFaceZoneletTypes);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetEdgeZoneletsConnectedToFaceZonelet(
      [In] int faceZoneletPartId,
      [In] int faceZoneletId,
      [MarshalAs(UnmanagedType.Interface)] out ISharedIntArray ppEdgeZoneletPartIds,
      [MarshalAs(UnmanagedType.Interface)] out ISharedIntArray ppEdgeZoneletIds,
      [MarshalAs(UnmanagedType.Interface)] out ISharedIntArray ppEdgeZoneletTypes);

    /// <summary>
    /// Each count comes back through an out int while the runtime consumes the HRESULT, so a native
    /// failure throws instead of returning a count.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void NumPrimeTopoFaces(out int numFaces);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void NumPrimeTopoEdges(out int numEdges);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void NumPrimeTopoBeams(out int numBeams);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void NumPrimeTopoNodes(out int numNodes);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void HasUnmeshedFacesOrBeams(out bool pVal);

    /// <summary>
    /// One call yields the minimum, maximum and average of the chosen DSMeshMetric, each written to
    /// an out double.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void CalculateMeshMetric(
      [In] DSMeshMetric metric,
      out double min,
      out double max,
      out double avg);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetErroringMeshZonelets([In] bool isAggressiveCheck, out IM_ZoneletArrays zoneletsOut);

    /// <summary>
    /// The bool return maps onto the native method's final retval parameter and, with no MarshalAs,
    /// is marshaled as VARIANT_BOOL.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool ListContainsNonBeamEdge([In] IM_ZoneletArrays inputZonelets);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetBodyRefIdsOfZonelets(
      [In] IM_ZoneletArrays inputZonelets,
      [MarshalAs(UnmanagedType.Interface)] out IAnsUINTColl bodyRefsOut);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetNumMeshNodes(out int numNodes);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetNumMeshFaceElements(out int numElements);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void Disconnect([In] IM_ZoneletArrays inputZonelets);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void SplitFaces(
      [In] IM_ZoneletArrays inputZonelets,
      [In] SplitFaceMethod selectedOptions);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetDrawSuppressedEdges([In] bool drawSuppressed);

    /// <summary>
    /// maxUndo is passed through with no range check, so zero or negative values reach native code
    /// unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetMaxUndo([In] int maxUndo);
}
