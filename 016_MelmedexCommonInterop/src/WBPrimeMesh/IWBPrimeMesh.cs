/*
 * Declares how .NET code calls a native COM object that works on selections of zonelets, labels
 * and mesh counts. Calls go through a runtime-callable wrapper, and each method maps to one vtable
 * slot in the order it is declared. The interop marshaler converts the arguments: strings become
 * BSTRs, interface types become interface pointers, and bools become VARIANT_BOOLs. Failing
 * HRESULTs come back as exceptions. Most operations take an IM_ZoneletArrays selection, and
 * queries return their results through out parameters or return values. The interface holds no
 * managed state, so anything these calls share lives in the native object.
 */
namespace Melmedex.Common.Interop.WBPrimeMesh
{
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
    
    /// <summary>
    /// The runtime passes this Guid as the IID to QueryInterface when an object is cast to the
    /// interface, so the cast throws InvalidCastException if the native object does not expose it;
    /// InterfaceIsIUnknown makes every method an early-bound vtable slot after the three IUnknown
    /// slots, with no IDispatch.
    /// </summary>
    [Guid("7f838fa3-29b9-494d-9226-6b0b20b28232")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    public interface IWBPrimeMesh
    {
        /// <summary>
        /// Reset takes the first slot after IUnknown and each later member takes the next one, so
        /// inserting, removing or reordering members sends calls to the wrong native function;
        /// InternalCall leaves the body to the runtime, and because PreserveSig is not set a
        /// failing HRESULT is thrown as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Reset();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MeshInit();
        /// <summary>
        /// piProgress goes across as a pointer to its declared interface, while piTranslator is
        /// typed object and marshaled as IUnknown, so it accepts any COM-callable object; a null
        /// argument arrives as a null pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetProgress(
               [MarshalAs(UnmanagedType.Interface), In] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress, 
               [MarshalAs(UnmanagedType.IUnknown), In] object piTranslator);
        /// <summary>
        /// Both arguments cross as bare IUnknown pointers, so the native side has to query them for
        /// any other interface before using them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnStop(
               [MarshalAs(UnmanagedType.IUnknown), In] object pSender, 
               [MarshalAs(UnmanagedType.IUnknown), In] object piTranslator);
        /// <summary>
        /// msgId is copied into a BSTR that the marshaler allocates for this call and frees when it
        /// returns, so a callee that keeps the text must copy it; a null string arrives as a null
        /// BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void reportProgress(
               [In] int index, 
               [In] int percentage, 
               [MarshalAs(UnmanagedType.BStr), In] string msgId);
        /// <summary>
        /// [In] marshals the selection only toward the native side, so nothing the callee does to
        /// it is copied back into the caller's value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteMesh([In] IM_ZoneletArrays inputZonelets);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MergeFaces([In] IM_ZoneletArrays inputZonelets);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MergeFacesFromRefList(
               [MarshalAs(UnmanagedType.Interface), In] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl faceRefList);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RepairTopology(
               [In] IM_RepairTopologyInput input, 
               [In] IM_ZoneletArrays inputZonelets);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SplitEdge(
               [In] IM_SplitEdgeInput input, 
               [In] IM_ZoneletArrays inputZonelets);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FillHole([In] IM_ZoneletArrays inputZonelets);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Connect(
               [In] IM_ConnectInput input, 
               [In] IM_ZoneletArrays inputZonelets);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GenerateMesh(
               [In] IM_MeshInput input, 
               [In] IM_ZoneletArrays inputZonelets);
        /// <summary>
        /// isUnsuppress is marshaled by default as a 2-byte VARIANT_BOOL, so true reaches native
        /// code as -1 and false as 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SuppressEdges(
               [In] IM_ZoneletArrays inputZonelets, 
               [In] bool isUnsuppress);
        /// <summary>
        /// constantSize crosses as an 8-byte double and label as a BSTR freed after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddMappedMeshControl(
               [In] double constantSize, 
               [MarshalAs(UnmanagedType.BStr), In] string label);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClearMappedMeshControls();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void BeginSettingMeshSizeField([In] IM_MeshInput input);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddLocalMeshSizeField(
               [In] IM_MeshInput meshParams, 
               [MarshalAs(UnmanagedType.BStr), In] string label);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void EndSettingMeshSizeField();
        /// <summary>
        /// zoneletsOut is out-only, so the caller's earlier value is never sent and the result is
        /// whatever the native object writes; the three Diagnose methods and ShowShortEdges all
        /// share this tolerance, input, output shape.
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
        /// <summary>
        /// The managed return value fills the native signature's trailing [out, retval] slot; the
        /// returned pointer is wrapped in a runtime-callable wrapper, and a null pointer comes back
        /// as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        global::Melmedex.Common.Interop.VelmeLia.IAnsInformationCollection GetErrors();
        /// <summary>
        /// The out collection pointer is wrapped the same way as a return value, which keeps the
        /// native HRESULT free for error reporting.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPrimeTopoIdsFromZoneletIds(
               [In] IM_ZoneletArrays inputZonelets, 
               [MarshalAs(UnmanagedType.Interface)] out global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl topoIdsOut);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteLabelFromModel([MarshalAs(UnmanagedType.BStr), In] string label);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteLabelFromZonelets(
               [MarshalAs(UnmanagedType.BStr), In] string label, 
               [In] IM_ZoneletArrays inputZonelets);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddLabelToZonelets(
               [MarshalAs(UnmanagedType.BStr), In] string label, 
               [In] IM_ZoneletArrays inputZonelets);
        /// <summary>
        /// Three plain ints name a single zonelet here instead of an IM_ZoneletArrays selection, so
        /// each call inspects exactly one zonelet.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetLabelsOnZonelet(
               [In] int partId, 
               [In] int zoneletId, 
               [In] int zoneletType, 
               [MarshalAs(UnmanagedType.Interface)] out global::Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl labelColl);
        /// <summary>
        /// One call returns three independent counts through out ints, and the native method
        /// returns only its HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetEntityCountsOfLabel(
               [MarshalAs(UnmanagedType.BStr), In] string label, 
               out int numFaces, 
               out int numEdges, 
               out int numNodes);
        /// <summary>
        /// entityDimension carries Optional with DefaultParameterValue(-1), so a C# call written as
        /// GetZoneletsOfLabel(label, out z) sends -1 without naming it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetZoneletsOfLabel(
               [MarshalAs(UnmanagedType.BStr), In] string label, 
               out IM_ZoneletArrays zoneletsOut, 
               [In, Optional, DefaultParameterValue(-1)] int entityDimension);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetZoneletsOfBRepRefIds(
               [MarshalAs(UnmanagedType.Interface), In] global::Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray brepRefIds, 
               [In] int entityDimension, 
               out IM_ZoneletArrays zoneletsOut);
        /// <summary>
        /// Each of the three out arrays comes back as a separate interface pointer and is wrapped
        /// on its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetFaceZoneletsConnectedToEdgeZonelet(
               [In] int edgeZoneletPartId, 
               [In] int edgeZoneletId, 
               [MarshalAs(UnmanagedType.Interface)] out global::Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray ppFaceZoneletPartIds, 
               [MarshalAs(UnmanagedType.Interface)] out global::Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray ppFaceZoneletIds, 
               [MarshalAs(UnmanagedType.Interface)] out global::Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray ppFaceZoneletTypes);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetEdgeZoneletsConnectedToFaceZonelet(
               [In] int faceZoneletPartId, 
               [In] int faceZoneletId, 
               [MarshalAs(UnmanagedType.Interface)] out global::Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray ppEdgeZoneletPartIds, 
               [MarshalAs(UnmanagedType.Interface)] out global::Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray ppEdgeZoneletIds, 
               [MarshalAs(UnmanagedType.Interface)] out global::Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray ppEdgeZoneletTypes);
        /// <summary>
        /// These four counts use out ints rather than return values, so each native method returns
        /// only an HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void NumPrimeTopoFaces(out int numFaces);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void NumPrimeTopoEdges(out int numEdges);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void NumPrimeTopoBeams(out int numBeams);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void NumPrimeTopoNodes(out int numNodes);
        /// <summary>
        /// pVal is marshaled as a VARIANT_BOOL: any nonzero native value becomes true and zero
        /// becomes false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void HasUnmeshedFacesOrBeams(out bool pVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CalculateMeshMetric(
               [In] global::Melmedex.Common.Interop.DSObjectTypes.DSMeshMetric metric, 
               out double min, 
               out double max, 
               out double avg);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetErroringMeshZonelets(
               [In] bool isAggressiveCheck, 
               out IM_ZoneletArrays zoneletsOut);
        /// <summary>
        /// A bool return maps to a trailing [out, retval] VARIANT_BOOL in the native signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool ListContainsNonBeamEdge([In] IM_ZoneletArrays inputZonelets);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetBodyRefIdsOfZonelets(
               [In] IM_ZoneletArrays inputZonelets, 
               [MarshalAs(UnmanagedType.Interface)] out global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl bodyRefsOut);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetNumMeshNodes(out int numNodes);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetNumMeshFaceElements(out int numElements);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Disconnect([In] IM_ZoneletArrays inputZonelets);
        /// <summary>
        /// selectedOptions crosses as the enum's underlying 32-bit int, so
        /// SplitFaceMethodByCoordinates arrives as 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SplitFaces(
               [In] IM_ZoneletArrays inputZonelets, 
               [In] SplitFaceMethod selectedOptions);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetDrawSuppressedEdges([In] bool drawSuppressed);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetMaxUndo([In] int maxUndo);
        /// <summary>
        /// Leaving out primePartId sends -1; the two Fire methods below use the same optional
        /// default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FireRefreshGraphicsEvent([In, Optional, DefaultParameterValue(-1)] int primePartId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FireAddModifyGraphicsEvent([In, Optional, DefaultParameterValue(-1)] int primePartId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FireDeleteGraphicsEvent([In, Optional, DefaultParameterValue(-1)] int primePartId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetLabelSelection(
               [MarshalAs(UnmanagedType.BStr), In] string label, 
               out IM_ZoneletArrays zoneletsOut);
        /// <summary>
        /// Without [In], a by-value string is still marshaled in only, so filePrefix behaves like
        /// the other BStr inputs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void WriteIntermediateFiles([MarshalAs(UnmanagedType.BStr)] string filePrefix);
        /// <summary>
        /// GetWBMaestro holds the last vtable slot, so new members belong below it to keep the
        /// offsets of earlier slots unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBPrimeMaestro GetWBMaestro();
    }
}
