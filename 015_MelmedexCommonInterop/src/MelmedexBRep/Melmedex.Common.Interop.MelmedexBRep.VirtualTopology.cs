/*
 * Declares managed views of two native COM interfaces so that managed code can call a native
 * boundary-representation component through runtime-callable wrappers. Both interfaces are
 * IUnknown-based, so each call goes through the native vtable by the position at which the member
 * is declared. The declaration order, parameter order and parameter types must therefore match the
 * native side exactly, and DispId values play no part in which slot is invoked. Most methods pass
 * topology cells as uint ids, either as a count plus a ref to the first id or as a collection
 * interface, and many also return a domain error code through an out uint. No member opts out of
 * HRESULT translation, so a failing HRESULT surfaces as a COMException.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Operations on cells identified by uint topology ids: building faces, edges and skins from
    /// groups of ids, suppressing, deleting and splitting cells, placing hard vertices, and
    /// querying the cells related to a given id. The Guid must equal the native interface id,
    /// because casting a COM object to this interface is resolved by QueryInterface with that id;
    /// with a different value the cast fails with an InvalidCastException.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("399a7089-b798-4a95-b614-d94267acbd92")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IABrVirtualTopology
    {
        /// <summary>
        /// nFaces sets how many ids the native side reads, starting at the address of pulTopoIds,
        /// so callers pass ref ids[0] of an array holding at least nFaces entries. For example,
        /// with nFaces = 3 and ids = {7, 9, 12}, all three ids reach the native code even though
        /// only the first element is referenced. The face comes back as a wrapper in ppiVFace, and
        /// pulErr carries a domain error that is separate from any exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CreateFaceFromTopoIds([System.Runtime.InteropServices.InAttribute()] uint nFaces, [System.Runtime.InteropServices.InAttribute()] ref uint pulTopoIds, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.MelmedexBRep.IABrFace ppiVFace, out uint pulErr);
        
        /// <summary>
        /// Uses the same calling pattern as CreateFaceFromTopoIds: nEdges governs how many ids are
        /// read from pulTopoIds, and the edge wrapper is returned in ppiVEdge.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CreateEdgeFromTopoIds([System.Runtime.InteropServices.InAttribute()] uint nEdges, [System.Runtime.InteropServices.InAttribute()] ref uint pulTopoIds, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.MelmedexBRep.IABrEdge ppiVEdge, out uint pulErr);
        
        /// <summary>
        /// Takes a single id and has no error-code out parameter, so a failure can only show up as
        /// a COMException raised from the HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Delete([System.Runtime.InteropServices.InAttribute()] uint ulId);
        
        /// <summary>
        /// Like Delete, takes one id and reports failure only through the HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Suppress([System.Runtime.InteropServices.InAttribute()] uint ulId);
        
        /// <summary>
        /// Has the same signature as Suppress, and the two occupy adjacent vtable slots, so
        /// swapping their declarations would make each call run the other native method without any
        /// error.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Unsuppress([System.Runtime.InteropServices.InAttribute()] uint ulId);
        
        /// <summary>
        /// The count here is a signed int, not the uint used by the create methods, and it is
        /// passed unchanged; topoIds must still be the first of num ids.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SuppressVirtualCells([System.Runtime.InteropServices.InAttribute()] int num, [System.Runtime.InteropServices.InAttribute()] ref uint topoIds);
        
        /// <summary>
        /// Mirrors SuppressVirtualCells, with the same int count plus ref-to-first-id convention.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UnsuppressVirtualCells([System.Runtime.InteropServices.InAttribute()] int num, [System.Runtime.InteropServices.InAttribute()] ref uint topoIds);
        
        /// <summary>
        /// Takes the same argument types as CreateFaceFromTopoIds and also yields an IABrFace, so
        /// only its vtable position distinguishes the two calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CreateSkinFromTopoIds([System.Runtime.InteropServices.InAttribute()] uint nFaces, [System.Runtime.InteropServices.InAttribute()] ref uint pulTopoIds, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.MelmedexBRep.IABrFace ppiVFace, out uint pulErr);
        
        /// <summary>
        /// p_strategy is marshaled as a BSTR and piPart as an IDispatch pointer, so the object
        /// passed must expose IDispatch. iVTPar, dVTPar and customSettings are each sent as the
        /// address of the caller's variable with no accompanying count, so how many values the
        /// native side reads from them is set there, not by this signature. The call returns both a
        /// domain error in ulVTErr and the resulting cells in p_vcells, in that order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AutoMergeCells([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_strategy, [System.Runtime.InteropServices.InAttribute()] int iMethod, [System.Runtime.InteropServices.InAttribute()] ref int iVTPar, [System.Runtime.InteropServices.InAttribute()] ref double dVTPar, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piPart, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl p_actives, [System.Runtime.InteropServices.InAttribute()] ref double customSettings, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl namedCellUIntColl, out uint ulVTErr, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.MelmedexBRep.IABrTopoCellColl p_vcells);
        
        /// <summary>
        /// Read-only property whose getter takes one vtable slot at this position; each read makes
        /// a native call and returns a collection wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        Melmedex.Common.Interop.MelmedexBRep.IABrFaceColl Faces
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Same pattern as Faces, returning an edge collection from the getter's own vtable slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        Melmedex.Common.Interop.MelmedexBRep.IABrEdgeColl Edges
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(22)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Returns IABrTopoCellColl, the same collection type that AutoMergeCells and the
        /// relationship queries below produce.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        Melmedex.Common.Interop.MelmedexBRep.IABrTopoCellColl VirtualCells
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Takes one cell id and has no error-code parameter; failure surfaces only as a
        /// COMException.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DeleteCellAndDependents([System.Runtime.InteropServices.InAttribute()] uint cellId);
        
        /// <summary>
        /// Same shape as DeleteCellAndDependents, so again only the HRESULT signals failure.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SuppressCellAndDependents([System.Runtime.InteropServices.InAttribute()] uint cellId);
        
        /// <summary>
        /// Although it is named like a property getter, this is an ordinary method whose result
        /// arrives through ppiColl. sortDependents defaults to 0, so callers may omit it; the
        /// caller's code then supplies the 0, and the native side always receives an int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void get_Dependents([System.Runtime.InteropServices.InAttribute()] uint cellId, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.MelmedexBRep.IABrTopoCellColl ppiColl, [System.Runtime.InteropServices.InAttribute()] int sortDependents = 0);
        
        /// <summary>
        /// Unlike get_Dependents, the collection is the return value: the runtime maps the native
        /// trailing out parameter onto it and turns a failing HRESULT into an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.MelmedexBRep.IABrTopoCellColl get_Ancestors([System.Runtime.InteropServices.InAttribute()] uint cellId);
        
        /// <summary>
        /// Takes a single cell id and returns nothing, so any failure is reported only as a
        /// COMException.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ModifySelectionSet([System.Runtime.InteropServices.InAttribute()] uint cellId);
        
        /// <summary>
        /// EditorBrowsable(Never) hides this method from code completion, but it stays callable.
        /// splitParams is passed as the address of its first double, alongside numSplitParams.
        /// virtualEdges and commonVertices are raw pointers passed by value, so the marshaler
        /// allocates and frees nothing for them; the caller owns that memory and must keep it valid
        /// during the call. numVirtualEdges and numCommonVertices travel both in and out, so the
        /// caller sets each before the call and reads the native value afterwards.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        void SplitEdgeAtParams([System.Runtime.InteropServices.InAttribute()] uint edgeTopoId, [System.Runtime.InteropServices.InAttribute()] int numSplitParams, [System.Runtime.InteropServices.InAttribute()] ref double splitParams, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int numVirtualEdges, [System.Runtime.InteropServices.OutAttribute()] System.IntPtr virtualEdges, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int numCommonVertices, [System.Runtime.InteropServices.OutAttribute()] System.IntPtr commonVertices, out uint pulError);
        
        /// <summary>
        /// Ids go in as an int count plus a ref to the first id, and two id collections come out.
        /// createdEntityTopoIds is an optional ref parameter defaulting to null. C# lets callers
        /// omit ref arguments on COM interface methods; when it is omitted, a temporary holding
        /// null is passed, and whatever the native side writes back to it is discarded.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DeleteVirtualCells([System.Runtime.InteropServices.InAttribute()] int num, [System.Runtime.InteropServices.InAttribute()] ref uint topoIds, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl piUnsuccessfulTopoIDs, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl deletedEntityTopoIds, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(null)] ref Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl createdEntityTopoIds);
        
        /// <summary>
        /// Intermediate UV values arrive as a collection rather than an array. The call yields
        /// three new collections, each wrapped separately, and pulError carries domain errors that
        /// are not raised as HRESULTs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SplitFace([System.Runtime.InteropServices.InAttribute()] uint faceTopoId, [System.Runtime.InteropServices.InAttribute()] uint vertex1TopoId, [System.Runtime.InteropServices.InAttribute()] uint vertex2TopoId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl intermediateUVParams, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.MelmedexBRep.IABrFaceColl ppiNewFaceColl, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.MelmedexBRep.IABrEdgeColl ppiNewEdgeColl, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.MelmedexBRep.IABrVertexColl ppiNewVertexColl, out uint pulError);
        
        /// <summary>
        /// get_Hosts, get_Guests and get_Peers share one signature, one cell id in and a collection
        /// returned, so only their vtable positions tell them apart.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.MelmedexBRep.IABrTopoCellColl get_Hosts([System.Runtime.InteropServices.InAttribute()] uint cellId);
        
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.MelmedexBRep.IABrTopoCellColl get_Guests([System.Runtime.InteropServices.InAttribute()] uint cellId);
        
        [System.Runtime.InteropServices.DispIdAttribute(47)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.MelmedexBRep.IABrTopoCellColl get_Peers([System.Runtime.InteropServices.InAttribute()] uint cellId);
        
        /// <summary>
        /// Takes the part as an IDispatch object, like AutoMergeCells, and passes its doubles with
        /// the same count plus ref-to-first convention as SplitEdgeAtParams, but hands back no
        /// pointers or counts.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(48)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdateSplitEdgeParams([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piPart, [System.Runtime.InteropServices.InAttribute()] uint edgeTopoId, [System.Runtime.InteropServices.InAttribute()] int numSplitParams, [System.Runtime.InteropServices.InAttribute()] ref double splitParams, out uint pulError);
        
        /// <summary>
        /// numPointsPerSets, vdCoords and viDimParent are each passed as the address of their first
        /// element. The native side reads them according to numSets and the per-set counts, so each
        /// managed array must be at least as long as those counts imply.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(49)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SplitFaceByPoints([System.Runtime.InteropServices.InAttribute()] uint faceTopoId, [System.Runtime.InteropServices.InAttribute()] uint numSets, [System.Runtime.InteropServices.InAttribute()] ref uint numPointsPerSets, [System.Runtime.InteropServices.InAttribute()] ref double vdCoords, [System.Runtime.InteropServices.InAttribute()] ref int viDimParent, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.MelmedexBRep.IABrFaceColl ppiNewFaceColl, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.MelmedexBRep.IABrEdgeColl ppiNewEdgeColl, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.MelmedexBRep.IABrVertexColl ppiNewVertexColl, out uint pulError);
        
        /// <summary>
        /// xyz and uv are marshaled as C-style arrays with fixed sizes of 3 and 2, so the arrays
        /// passed should hold at least that many elements. uv is both In and Out, so values the
        /// native side writes into it are visible in the same managed array after the call, while
        /// xyz is input only.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void InsertHardVertexAtLocation([System.Runtime.InteropServices.InAttribute()] uint entityTopoId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=3)] double[] xyz, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=2)] double[] uv, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.MelmedexBRep.IABrVertex newHardVertex, out uint ulVTErr);
        
        /// <summary>
        /// Takes the new position as two doubles by value, unlike the uv array of
        /// InsertHardVertexAtLocation, so ulErr is the only thing written back to the caller.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdateHardVertexLocation([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piPart, [System.Runtime.InteropServices.InAttribute()] uint hostTopoId, [System.Runtime.InteropServices.InAttribute()] double newU, [System.Runtime.InteropServices.InAttribute()] double newV, out uint ulErr);
        
        /// <summary>
        /// Returns ids in an IAnsUINTColl through an out parameter, whereas get_Guests returns
        /// cells as an IABrTopoCellColl; the two results are different collection types.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void get_ActiveGuests([System.Runtime.InteropServices.InAttribute()] uint hostTopoId, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl piRefIds);
        
        /// <summary>
        /// Two ids go in and only an error code comes out; no new entity is handed back to the
        /// caller.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void InsertVertexInTessellation([System.Runtime.InteropServices.InAttribute()] uint faceTopoId, [System.Runtime.InteropServices.InAttribute()] uint vertex1TopoId, out uint pulError);
        
        /// <summary>
        /// Takes ids as a collection interface instead of a count plus ref, so the collection
        /// carries its own length; UndoVirtualFaceDelete takes the same kind of list.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void VirtualFaceDelete([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pTopoList, out uint pulErr);
        
        /// <summary>
        /// Also takes a collection of ids, and returns a single face wrapper together with a domain
        /// error code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void VirtualHardEntityRemoval([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pRefList, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.MelmedexBRep.IABrFace ppiVFace, out uint pulErr);
        
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UndoVirtualFaceDelete([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pTopoList, out uint pulErr);
        
        /// <summary>
        /// Has no error-code parameter: the face id goes in and ids come back in a collection, so
        /// failure appears only as a COMException.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetHardEntitiesOfFace([System.Runtime.InteropServices.InAttribute()] uint face, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pHardEntities);
        
        /// <summary>
        /// The only member that takes an IABrBRep. It has no In or Out attribute, so the interface
        /// pointer is marshaled as input by default.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Initialize([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.MelmedexBRep.IABrBRep pBRep);
        
        /// <summary>
        /// A bool returned from a COM interface marshals as VARIANT_BOOL by default, so the native
        /// getter must return that two-byte form for the value to read correctly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        bool IsEmpty
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(60)]
            get;
        }
    }

    /// <summary>
    /// A second IUnknown interface with its own Guid and a single method whose four by-value
    /// parameters are enum types from the types namespace. Enums cross the boundary as their
    /// underlying integer values, so each enum's underlying type must match the native declaration.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("e5649985-be8e-457b-9a3c-8e7b6e9e413a")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IANSYSBREP_DUMMY
    {
        /// <summary>
        /// The parameter names are kept as given; only the parameter types and their order affect
        /// the native call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DUMMY_ENUM_REFERENCES(Melmedex.Common.Interop.MelmedexBRepTypes.eABrCurveForm _BIDL_NAME_0000, Melmedex.Common.Interop.MelmedexBRepTypes.eABrSurfaceForm _BIDL_NAME_0001, Melmedex.Common.Interop.MelmedexBRepTypes.eABrVT_AGParam _BIDL_NAME_0002, Melmedex.Common.Interop.MelmedexBRepTypes.eVTError _BIDL_NAME_0003);
    }
}
