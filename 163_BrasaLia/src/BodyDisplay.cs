/*
 * Holds the tessellation of one body and turns it into GPU buffers shared by its part. Geometry
 * arrives through one of several readers: the three binary ReadBodyInfo versions, the text-based
 * ReadFacets, the vertex-array or ObjReader overloads, or AddFaceInfo. These fill the per-face and
 * per-edge dictionaries, the type counters and meshBox, then mark the faceting ready.
 * EnsureBodyMesh then packs every display in the scene's incomplete list into paged vertex and
 * index buffers on the shared PartDisplay, faces first and then edges grouped by type. Each
 * display records its own runs into those pages, which the Draw methods submit. Disposal frees the
 * shared pages and sets the part's mesh status back to Empty, so the next EnsureBodyMesh rebuilds
 * them.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using DxWrapper;
using Preview;
using OblaLio;
using OblaLio.Geometry;
using Box = OblaLio.Geometry.Box;
using EdgeByType = OblaLio.EdgeByType;
using static OblaLio.D3DHelper;
using D3DHelper = OblaLio.D3DHelper;
using TriangleIndexMesh = OblaLio.ConnectedMesh;
using ObjReader = DxWrapper.ObjReader;
using BinaryStreamReader = OblaLio.BinaryStreamReader;
using IFace = OblaLio.Modeler.IFace;
using IEdge = OblaLio.Modeler.IEdge;
using FacetsIndices = OblaLio.Modeler.FacetsIndices;
using FacetsVertices = OblaLio.Modeler.FacetsVertices;
using EdgesIndices = OblaLio.Modeler.EdgesIndices;
using EdgesRanges = OblaLio.Modeler.EdgesRanges;
using EdgeRange = OblaLio.Modeler.EdgeRange;
#pragma warning disable CS1591  // missing xmldoc
#pragma warning disable CS0436  // type conflicts with imported type
namespace BrasaLia {
    public class BodyDisplay : IDisposable {
        internal int refCount = 1;
        /// <summary>
        /// Raw text inputs for the parameterless ReadFacets, which sets all four back to null when
        /// it finishes, whether parsing succeeded or not.
        /// </summary>
        internal string bodyInfoString, positionsString, normalsString,
            indicesString;
        uint createMeshTime;
        bool trySheetMetalText = true;
        int tessellationQuality;
        /// <summary>
        /// Byte stride of the vertices in the shared face pages. It starts at the
        /// position-plus-normal layout, ValidateBodyMesh and EnsureBodyMesh move it to the textured
        /// layout, and BuildBodyMesh sets it on every display it packs.
        /// </summary>
        internal int strideSize = CustomVertex.PositionNormal.StrideSize;
        bool isInContext;
        protected bool buildEdgeRendering = false;
        internal bool isTransformPending = false;
        internal bool isBuildBodyWireReady = false;
        internal bool isUVReady;
        internal bool isMesh;
        /// <summary>
        /// Every reader sets this to true, including the finally blocks of the ReadFacets
        /// overloads, so it is also true after a failed parse. EnsureBodyFaceting and BuildBodyMesh
        /// test it to decide whether BuildBodyFaceting must run.
        /// </summary>
        internal bool isBuildBodyFacetingReady = false;
        internal PartDisplay partDisplay;
        /// <summary>
        /// Either the union of the per-face boxes added by ReadFaceInfo, the ReadFacets overloads
        /// and AddFaceInfo, or the bounding box of TriangleIndexMesh. IsEmpty and BuildBodyBoxMesh
        /// both depend on it.
        /// </summary>
        internal Box meshBox = Box.Empty;
        IDesignBody body;
        /// <summary>
        /// Vertex and facet totals. ReadFaceInfo and AddFaceInfo add to them, while the mesh-format
        /// branches and the ReadFacets overloads assign them outright.
        /// </summary>
        int meshVertexCount;
        int meshFacetCount;
        /// <summary>
        /// Per-type counts of distinct modeler edges, set by the binary readers. BuildBodyMesh uses
        /// them as bucket sizes when it sorts edges by type, so each must equal the number of
        /// perEdgeInfo entries of that type.
        /// </summary>
        int regularEdgesCount;
        int laminarEdgesCount;
        int tangentEdgesCount;
        int softEdgesCount;
        int otherEdgesCount;
        int meshEdgesCount;
        /// <summary>
        /// Wire data. ResetWire clears both arrays, and the text reader asserts that
        /// isBuildBodyWireReady agrees with vertex being non-null.
        /// </summary>
        internal Point3D[] vertex;
        internal int[] vertexIndex;
        /// <summary>
        /// Keyed by the modeler edge reference taken from EdgeRange.Key. The first face that
        /// mentions an edge owns its entry, and BuildBodyMesh later replaces each entry with one
        /// that carries the edge's rendering run.
        /// </summary>
        Dictionary<int, EdgeInfo> perEdgeInfo;
        /// <summary>
        /// Maps a modeler edge reference to the ObjectId stored after the face list in the binary
        /// formats.
        /// </summary>
        Dictionary<int, ObjectId> perEdgeInfoIncomplete;
        Dictionary<IFace, FaceInfo> perFaceInfo;
        /// <summary>
        /// Face info keyed by face ObjectId, filled by ReadFaceInfo, the ReadFacets overloads and
        /// AddFaceInfo. BuildBodyMesh walks it whenever TriangleIndexMesh is null.
        /// </summary>
        internal Dictionary<ObjectId, FaceInfo> perFaceInfoIncomplete;
        protected ObjectId updateState;
        /// <summary>
        /// Holds the 24 box vertices built by BuildBodyBoxMesh during BuildBodyMesh and bound by
        /// DrawBox.
        /// </summary>
        VertexBuffer boxVB;
        /// <summary>
        /// This body's runs into the shared pages in partDisplay.dxFaces. Each run names a page, a
        /// start index and a triangle count.
        /// </summary>
        MeshRenderingRun[] bodyRendering;
        /// <summary>
        /// Per-type runs into partDisplay.dxEdges. A type with no edges is left null by
        /// BuildBodyMesh, and DisposeBodyMesh sets all five back to null.
        /// </summary>
        MeshRenderingRun[] regularEdgesRange;
        MeshRenderingRun[] laminarEdgesRange;
        MeshRenderingRun[] tangentEdgesRange;
        MeshRenderingRun[] softEdgesRange;
        MeshRenderingRun[] otherEdgesRange;
        /// <summary>
        /// When a mesh-format reader sets this, BuildBodyMesh builds the face geometry from it
        /// instead of from perFaceInfoIncomplete.
        /// </summary>
        public TriangleIndexMesh TriangleIndexMesh;
        public string BodyInfoString {
            get { return this.bodyInfoString; }
            set { this.bodyInfoString = value; }
        }
        public string PositionsString {
            get { return this.positionsString; }
            set { this.positionsString = value; }
        }
        public string NormalsString {
            get { return this.normalsString; }
            set { this.normalsString = value; }
        }
        public string IndicesString {
            get { return this.indicesString; }
            set { this.indicesString = value; }
        }
        /// <summary>
        /// Strings shorter than 1000 characters come back unchanged. Longer ones keep their first
        /// and last 500 characters around a 17-character marker, so a 2500-character string becomes
        /// 1017 characters. Null or empty input gives an empty string.
        /// </summary>
        static string ShortenString(string theString) {
            if (string.IsNullOrEmpty(theString))
                return string.Empty;
            const int maxLength = 1000;
            if (theString.Length < maxLength)
                return theString;
            int halfLength = maxLength / 2;
            return theString.Substring(0, halfLength) + "...<truncated>..." + theString.Substring(theString.Length -
                halfLength);
        }
        #region Constructors
        protected BodyDisplay() {
        }
        #endregion
        /// <summary>
        /// Factory used inside the assembly. Derived classes reach the protected constructors
        /// directly.
        /// </summary>
        internal static BodyDisplay CreateBodyDisplay(PartDisplay pd, bool buildEdgeRendering = false) {
            return new BodyDisplay(pd, buildEdgeRendering);
        }
        /// <summary>
        /// Quality starts at 0 until a reader supplies the stored value. The part display is kept
        /// because every buffer this body draws from lives on it.
        /// </summary>
        protected BodyDisplay(PartDisplay pd, bool buildEdgeRendering) {
            tessellationQuality = 0;
            this.partDisplay = pd;
            this.buildEdgeRendering = buildEdgeRendering;
        }
        /// <summary>
        /// Always hands back this display itself and reports success.
        /// </summary>
        public bool TryGetActualBodyDisplay(out BodyDisplay actualDisplay) {
            actualDisplay = this;
            return true;
        }
        #region Public methods
        public int FacetCount { get { return meshFacetCount; } }
        public int VertexCount { get { return meshVertexCount; } }
        public int TessellationQuality { get { return tessellationQuality; } }
        public bool IsTransformPending { get { return isTransformPending; } }
        public virtual bool IsEmpty { get { return meshBox.IsEmpty; } }
        public virtual ObjectId UpdateState { get { return updateState; } }
        public Dictionary<IFace, FaceInfo> PerFaceInfo { get { return perFaceInfo; } }
        /// <summary>
        /// Builds the faceting first, then looks the face up in perFaceInfo. A null dictionary or
        /// an unknown face gives Box.Empty and false.
        /// </summary>
        public bool TryGetFaceMeshBox(IFace face, out Box box) {
            EnsureBodyFaceting();
            FaceInfo fi;
            if (perFaceInfo != null && perFaceInfo.TryGetValue(face, out fi)) {
                box = fi.MeshBox;
                return true;
            }
            box = Box.Empty;
            return false;
        }
        public Dictionary<ObjectId, FaceInfo> PerFaceInfoIncomplete { get { return perFaceInfoIncomplete; } }
        /// <summary>
        /// Prefers the dictionary filled by the readers over perFaceInfo, and returns null when
        /// neither exists.
        /// </summary>
        internal ICollection<FaceInfo> FaceInfoValues {
            get {
                if (perFaceInfoIncomplete != null)
                    return perFaceInfoIncomplete.Values;
                if (perFaceInfo != null)
                    return perFaceInfo.Values;
                return null;
            }
        }
        public bool IsUVReady { get { return isUVReady; } }
        /// <summary>
        /// When the part is set, this releases the part mesh and lowers the part's count before
        /// freeing this display's own graphics. DisposeGraphics then reaches DisposeBodyMesh, which
        /// calls DisposePartMesh again under the same condition.
        /// </summary>
        public void Dispose() {
            if (partDisplay.part != null) {
                partDisplay.DisposePartMesh();
                partDisplay.count--;
            }
            DisposeGraphics();
        }
        void DisposeBoxMesh() {
            if (boxVB != null) {
                boxVB.Dispose();
                boxVB = null;
            }
        }
        /// <summary>
        /// The face and edge pages live on the shared PartDisplay, so freeing them here drops the
        /// buffers for every body packed into them. Setting meshStatus to Empty makes the next
        /// EnsureBodyMesh rebuild the whole set. Nothing is freed while the status is already
        /// Empty.
        /// </summary>
        void DisposeBodyMesh() {
            if (partDisplay.part != null)
                partDisplay.DisposePartMesh();
            if (partDisplay.meshStatus != MeshStatus.Empty) {
                regularEdgesRange = null;
                laminarEdgesRange = null;
                tangentEdgesRange = null;
                softEdgesRange = null;
                otherEdgesRange = null;
                if (partDisplay.dxFaces.Vertices != null) {
                    foreach (VertexBuffer vb in partDisplay.dxFaces.Vertices)
                        vb.Dispose();
                    partDisplay.dxFaces.Vertices = null;
                }
                if (partDisplay.dxFaces.Indices != null) {
                    foreach (IndexBuffer ib in partDisplay.dxFaces.Indices)
                        ib.Dispose();
                    partDisplay.dxFaces.Indices = null;
                }
                if (partDisplay.dxEdges.Vertices != null) {
                    foreach (VertexBuffer vb in partDisplay.dxEdges.Vertices)
                        vb.Dispose();
                    partDisplay.dxEdges.Vertices = null;
                }
                if (partDisplay.dxEdges.Indices != null) {
                    foreach (IndexBuffer ib in partDisplay.dxEdges.Indices)
                        ib.Dispose();
                    partDisplay.dxEdges.Indices = null;
                }
                bodyRendering = null;
                partDisplay.meshStatus = MeshStatus.Empty;
            }
        }
        void DisposeBodyWire() {
        }
        /// <summary>
        /// Frees the box buffer, then the wire data, then the shared body and edge pages. The box
        /// buffer is nulled after disposal, and the body pages are freed only while meshStatus is
        /// not Empty.
        /// </summary>
        public void DisposeGraphics() {
            DisposeBoxMesh();
            DisposeBodyWire();
            DisposeBodyMesh();
        }
        /// <summary>
        /// Untextured drawing needs only the faceting flag. Textured drawing also needs UV
        /// coordinates, so a body read without UVs reports not ready.
        /// </summary>
        public bool IsBodyFacetingReady(bool textured) {
            if (!isBuildBodyFacetingReady)
                return false;
            if (!textured)
                return true;
            return isUVReady;
        }
        public bool IsBodyWireReady() {
            return isBuildBodyWireReady;
        }
        /// <summary>
        /// Lazy entry point: calls BuildBodyFaceting with quality -1 only while the ready flag is
        /// false. In this class BuildBodyFaceting does nothing, so readiness depends on a reader
        /// having set the flag.
        /// </summary>
        public void EnsureBodyFaceting() {
            if (!isBuildBodyFacetingReady)
                BuildBodyFaceting(false, -1);
        }
        /// <summary>
        /// Wraps one display as a one-element sequence.
        /// </summary>
        static IEnumerable<BodyDisplay> BodyDisplayEnumerator(BodyDisplay display) {
            yield return display;
        }
        /// <summary>
        /// Switches the stride in one direction only, from plain to textured. The old buffers are
        /// freed because their vertices no longer match the new stride. A plain request never
        /// switches back.
        /// </summary>
        public void ValidateBodyMesh(bool textured) {
            if (textured && strideSize != CustomVertex.PositionNormalTextured.StrideSize) {
                DisposeBodyMesh();
                strideSize = CustomVertex.PositionNormalTextured.StrideSize;
            }
        }
        /// <summary>
        /// The rebuild covers every display in scene.incompleteBodyDisplays, not only this one, and
        /// all the pages are stored on this display's PartDisplay. The status is set only after
        /// BuildBodyMesh returns, so an exception leaves it Empty and the next call tries again.
        /// </summary>
        public void EnsureBodyMesh(Scene scene, bool textured) {
            if (textured && strideSize != CustomVertex.PositionNormalTextured.StrideSize) {
                // Pending draws are flushed before disposal, because they may still reference the
                // buffers about to be freed.
                Gx.Device.FlushDrawPrimitives();
                DisposeBodyMesh();
                strideSize = CustomVertex.PositionNormalTextured.StrideSize;
            }
            if (partDisplay.meshStatus == MeshStatus.Empty) {
                IEnumerable<BodyDisplay> displays = scene.incompleteBodyDisplays.Values;
                int displayCount = scene.incompleteBodyDisplays.Values.Count;
                createMeshTime = BuildBodyMesh(scene, textured, displays, displayCount,
                    ref partDisplay.dxFaces, ref partDisplay.dxEdges);
                partDisplay.meshStatus = textured ? MeshStatus.TexturedMesh : MeshStatus.RegularMesh;
            }
        }
        /// <summary>
        /// Clears faceting and wire readiness and empties the update state, so the next Ensure call
        /// or reader starts over.
        /// </summary>
        protected virtual void Reset() {
            ResetFaceting();
            ResetWire();
            updateState = ObjectId.Empty;
        }
        void ResetFaceting() { isBuildBodyFacetingReady = false; }
        void ResetWire() {
            vertex = null;
            vertexIndex = null;
            isBuildBodyWireReady = false;
        }
        public virtual void Update() {
        }
        /// <summary>
        /// Builds the faceting first, then takes the box from GetMeshBox without vertex-level
        /// precision.
        /// </summary>
        public Box GetBoundingBox(Transform4 trans) {
            EnsureBodyFaceting();
            Box box = GetMeshBox(trans, false);
            System.Diagnostics.Debug.Assert(!box.IsEmpty);
            return box;

        }
        /// <summary>
        /// An empty mesh reports Box.Empty even if meshBox has been changed, because the test uses
        /// the vertex count.
        /// </summary>
        public Box BoundingBox {
            get {
                EnsureBodyFaceting();
                if (VertexCount > 0)
                    return meshBox;
                else
                    return Box.Empty;
            }
        }
        /// <summary>
        /// Binds the shared box index buffer and draws 12 triangles over the 24 vertices made by
        /// BuildBodyBoxMesh. The box buffer must already exist.
        /// </summary>
        public void DrawBox() {
            Gx.Device.SetIndexBuffer(GraphicsDevice.BoxIndices);
            Gx.Device.SetVertexBuffer(0, boxVB, 0, CustomVertex.PositionNormal.StrideSize);
            Gx.Device.DrawIndexedTriangleList(24, 0, 12);
        }
        /// <summary>
        /// Draws this body's runs from the shared face pages. EnsureBodyMesh must have run so that
        /// bodyRendering and the pages exist and match strideSize.
        /// </summary>
        public void DrawMesh() {
            Gx.Device.DrawFacets(ref partDisplay.dxFaces, bodyRendering, strideSize);
        }
        public void DrawFace(IFace face, Device device) {
        }
        /// <summary>
        /// Each flag comes from the counts set by the binary readers.
        /// </summary>
        public bool HasRegularEdges { get { return regularEdgesCount > 0; } }
        public bool HasLaminarEdges { get { return laminarEdgesCount > 0; } }
        public bool HasTangentEdges { get { return tangentEdgesCount > 0; } }
        public bool HasSoftEdges { get { return softEdgesCount > 0; } }
        public bool HasOtherEdges { get { return otherEdgesCount > 0; } }
        public bool HasMeshEdges { get { return meshEdgesCount > 0; } }
        /// <summary>
        /// Edge vertices carry only a position, so every edge draw uses the PositionOnly stride
        /// whatever the face stride is.
        /// </summary>
        public void DrawRegularEdges() {
            Gx.Device.DrawLines(ref partDisplay.dxEdges, regularEdgesRange, CustomVertex.PositionOnly.StrideSize);
        }
        public void DrawTangentEdges() {
            Gx.Device.DrawLines(ref partDisplay.dxEdges, tangentEdgesRange, CustomVertex.PositionOnly.StrideSize);
        }
        public void DrawLaminarEdges() {
            Gx.Device.DrawLines(ref partDisplay.dxEdges, laminarEdgesRange, CustomVertex.PositionOnly.StrideSize);
        }
        public void DrawSoftEdges() {
            Gx.Device.DrawLines(ref partDisplay.dxEdges, softEdgesRange, CustomVertex.PositionOnly.StrideSize);
        }
        public void DrawOtherEdges() {
            Gx.Device.DrawLines(ref partDisplay.dxEdges, otherEdgesRange, CustomVertex.PositionOnly.StrideSize);
        }
        /// <summary>
        /// Gives every edge the Regular type.
        /// </summary>
        static EdgeByType GetEdgeType(IEdge edge) {
            return EdgeByType.Regular;
        }
        /// <summary>
        /// Empty in this class. Derived classes override it to build faceting, where true asks for
        /// a full tessellation and -1 asks for the default quality.
        /// </summary>
        public virtual void BuildBodyFaceting(bool forceFullTessellation, int quality) {
        }
        /// <summary>
        /// Two passes over the same MeshBuildData. The first packs the faces of every display into
        /// pages and stores each body's runs. The second resets the counters and packs the edges of
        /// each display, sorted by type. displayCount must be at least the number of displays
        /// enumerated, or filling the array overflows. The method returns 0 in every path.
        /// </summary>
        static uint BuildBodyMesh(Scene scene, bool textured, IEnumerable<BodyDisplay> displays,
            int displayCount, ref MeshRenderingSet dxFaces, ref MeshRenderingSet dxEdges) {
            try {
                MeshBuildData bd = new MeshBuildData();
                MeshBuildInfo mbi = new MeshBuildInfo();
                // The stride is chosen once for the whole batch, and each display's strideSize is
                // overwritten with it below.
                bd.strideSize = textured ? CustomVertex.PositionNormalTextured.StrideSize : CustomVertex.PositionNormal.StrideSize;
                int displayIndex = 0;
                BodyDisplay[] dsps = new BodyDisplay[displayCount];
                // make sure tessellation is built
                foreach (BodyDisplay display in displays) {
                    // A textured build forces a full tessellation for bodies without UVs. A plain
                    // build only fills in faceting that is missing.
                    if (textured) {
                        if (!display.isBuildBodyFacetingReady || !display.isUVReady)
                            display.BuildBodyFaceting(!display.isUVReady, -1);
                    } else {
                        if (!display.isBuildBodyFacetingReady)
                            display.BuildBodyFaceting(false, -1);
                    }
                    dsps[displayIndex++] = display;
                }
                bd.vbPagesList = new List<VertexBuffer>(32);
                bd.ibPagesList = new List<IndexBuffer>(32);
                bd.bodyDxRenderingList = new List<MeshRenderingRun>(32);
                bd.faceDxRenderingList = new List<MeshRenderingRun>(32);
                bd.edgesDxRenderingList = new List<MeshRenderingRun>(32);
                // The temporary face buffers hold three fewer entries than the helper's shared
                // buffers.
                bd.tmpIndexBufferSize = D3DHelper.IndexBuffer.Length - 3; // no attributes for non-edges
                bd.tmpPositionBufferSize = D3DHelper.GraphicsBuffer.Size / bd.strideSize - 3; // no attributes for non-edges
                for (int index = 0; index < displayIndex; index++) {
                    BodyDisplay show = dsps[index];
                    show.strideSize = bd.strideSize;
                    bd.bodyDxRenderingList.Clear();
                    // Marks where this body starts: the current page count and the running vertex
                    // and index counts. The closing run below is measured from these marks.
                    bd.bpc = bd.ibPagesList.Count;
                    bd.bvo = bd.vc;
                    bd.bio = bd.ic;
                    // A body read in mesh format is built from its TriangleIndexMesh. Otherwise
                    // each face with vertices is built in turn and keeps a copy of the face runs
                    // produced at that moment.
                    if (show.TriangleIndexMesh != null) {
                        mbi.BuildMesh(show.TriangleIndexMesh, ref bd);
                    } else {
                        foreach (FaceInfo fi in show.perFaceInfoIncomplete.Values) {
                            if (fi.FacetsVerticesCount > 0) {
                                mbi.BuildMesh((FaceInfoInternal)fi, ref bd);
                                fi.FaceRendering = bd.faceDxRenderingList.ToArray();
                            }
                        }
                    }
                    // Closes the body with one run over the indices written since the start mark,
                    // counted three per triangle. For example, bio 300 and ic 900 give a run of
                    // 200 triangles.
                    if (bd.ic - bd.bio > 0) {
                        MeshRenderingRun rr = new MeshRenderingRun(bd.bpc, bd.bio, (bd.ic - bd.bio) / 3);
                        bd.bodyDxRenderingList.Add(rr);
                    }
                    show.bodyRendering = bd.bodyDxRenderingList.ToArray();
                    // The box mesh is built once per display and kept across rebuilds until
                    // DisposeBoxMesh.
                    if (show.boxVB == null)
                        show.BuildBodyBoxMesh(scene);
                }
                // Pushes the last partly filled page, which has not yet been added to the page
                // lists.
                if (bd.ic > 0) {
                    // add page
                    D3DHelper.AddPage(ref bd);
                }
                // ToArray copies the lists, so clearing them below for the edge pass does not
                // touch the arrays given to dxFaces.
                if (bd.vbPagesList.Count > 0) {
                    dxFaces.Vertices = bd.vbPagesList.ToArray();
                    dxFaces.Indices = bd.ibPagesList.ToArray();
                }
                // Counters and page lists start again from zero, so the edge pages are numbered
                // separately from the face pages.
                bd.vc = bd.ic = 0;
                bd.vbPagesList.Clear();
                bd.ibPagesList.Clear();

                //
                // 3. Edges
                //
                PagedArray<EdgeInfoTmp> tmpList = new PagedArray<EdgeInfoTmp>(32768);
                // Edge pass. Position-only vertices, and two fewer temporary slots than the
                // helper's buffers instead of three. Displays without perEdgeInfo are skipped, and
                // the readers only set it when at least one edge was found, so the loop below
                // always has an element at index 0.
                bd.strideSize = CustomVertex.PositionOnly.StrideSize;
                for (int i = 0; i < displayIndex; i++) {
                    BodyDisplay show = dsps[i];
                    if (show.perEdgeInfo == null)
                        continue;
                    bd.tmpIndexBufferSize = D3DHelper.IndexBuffer.Length - 2; // no attributes for edges
                    bd.tmpPositionBufferSize = D3DHelper.GraphicsBuffer.Size / bd.strideSize - 2; // no attributes for edges

                    int edgeCount = show.perEdgeInfo.Count;

                    // Start marks for the first type run of this display.
                    bd.pc2 = bd.ibPagesList.Count;
                    bd.vo2 = bd.vc;
                    bd.io2 = bd.ic;
                    tmpList.Reset(edgeCount);
                    // Bucket sort by type using prefix offsets. With 5 regular, 2 laminar and 1
                    // tangent edge, the first slots are Regular 0, Laminar 5, Tangent 7, and Soft
                    // and Other 8. Each edge goes to its type's next slot, so the temp list ends
                    // up grouped in type order. Wrong counts would make buckets overlap or leave
                    // gaps.
                    int[] indices = new int[16];
                    indices[0] = 0;
                    indices[(int)EdgeByType.Laminar] = show.regularEdgesCount;
                    indices[(int)EdgeByType.Tangent] = show.regularEdgesCount + show.laminarEdgesCount;
                    indices[(int)EdgeByType.Soft] = show.regularEdgesCount + show.laminarEdgesCount + show.tangentEdgesCount;
                    indices[(int)EdgeByType.Other] = show.regularEdgesCount + show.laminarEdgesCount + show.tangentEdgesCount + show.softEdgesCount;
                    MeshRenderingRun[][] ranges = new MeshRenderingRun[16][];
                    foreach (var ei in show.perEdgeInfo) {
                        EdgeInfo einfo = ei.Value;
                        EdgeInfoTmp eif = new EdgeInfoTmp(ei.Key, ref einfo);
                        EdgeByType type = einfo.type;
                        tmpList[indices[(int)type]++] = eif;
                    }
                    bd.lastFaceInfo = null;
                    bd.edgesDxRenderingList.Clear();
                    int index = 0;
                    EdgeInfoTmp eidata;
                    // Walks the sorted edges and appends each one's geometry to the current page.
                    // Whenever the type changes or the list ends, it closes a run covering the
                    // lines written since the marks, two indices per line, and stores the runs for
                    // that type.
                    for (; ; ) {
                        eidata = tmpList[index];
                        D3DHelper.BuildEdgeRendering(eidata.faceEdgeTableIndex, (FaceInfoInternal)eidata.faceInfo, ref bd);
                        // Builds a new EdgeInfo holding the edge's own rendering run and writes it
                        // back under the same key. This changes perEdgeInfo while only tmpList is
                        // being iterated.
                        EdgeInfo einf = new EdgeInfo(ref eidata, bd.edgeRun);
                        show.perEdgeInfo[eidata.modelerEdge] = einf;
                        index++;
                        // The end check comes first so that tmpList is never read past its length.
                        if ((index == tmpList.Length) || (einf.type != tmpList[index].type)) {
                            if (bd.ic > bd.io2) {
                                MeshRenderingRun rg = new MeshRenderingRun(bd.pc2, bd.io2, (bd.ic - bd.io2) / 2);
                                bd.edgesDxRenderingList.Add(rg);
                            }
                            // ToArray copies the runs before the list is cleared for the next
                            // type.
                            ranges[(int)einf.type] = bd.edgesDxRenderingList.ToArray();
                            bd.edgesDxRenderingList.Clear();

                            if (index == tmpList.Length)
                                break;

                            // New marks for the next type's run, taken after any pages added while
                            // building the previous type.
                            bd.pc2 = bd.ibPagesList.Count;
                            bd.vo2 = bd.vc;
                            bd.io2 = bd.ic;
                        }
                    }
                    // Any type whose bucket was empty keeps a null entry from the array.
                    show.regularEdgesRange = ranges[(int)EdgeByType.Regular];
                    show.laminarEdgesRange = ranges[(int)EdgeByType.Laminar];
                    show.tangentEdgesRange = ranges[(int)EdgeByType.Tangent];
                    show.softEdgesRange = ranges[(int)EdgeByType.Soft];
                    show.otherEdgesRange = ranges[(int)EdgeByType.Other];
                }
                // Pushes the last partly filled edge page, as in the face pass.
                if (bd.ic > 0) {
                    // add page
                    D3DHelper.AddPage(ref bd);
                }

                // The edge pages are copied into new arrays of exactly the page count.
                if (bd.vbPagesList.Count > 0) {
                    dxEdges.Vertices = new VertexBuffer[bd.vbPagesList.Count];
                    dxEdges.Indices = new IndexBuffer[bd.ibPagesList.Count];
                    bd.vbPagesList.CopyTo(dxEdges.Vertices);
                    bd.ibPagesList.CopyTo(dxEdges.Indices);
                }

            } catch (Exception x) {
                throw x;
            }
            return 0;
        }
        /// <summary>
        /// Builds an unindexed vertex buffer for the mesh box, and does nothing when the box is
        /// empty. Vertices come in groups of four, one group per box side, each sharing that side's
        /// outward normal.
        /// </summary>
        unsafe void BuildBodyBoxMesh(Scene scene) {
            // create box mesh
            if (meshBox.IsEmpty)
                return;
            // Side order: -Y, -X, +Y, +X, +Z, -Z. The shared BoxIndices used by DrawBox depend on
            // this order and on the four-vertex groups.
            CustomVertex.PositionNormal[] dxBox = new CustomVertex.PositionNormal[]
            {
                new CustomVertex.PositionNormal(
                    meshBox.Max.X,meshBox.Min.Y,meshBox.Max.Z,0,-1,0),
                new CustomVertex.PositionNormal(
                    meshBox.Min.X,meshBox.Min.Y,meshBox.Max.Z,0,-1,0),
                new CustomVertex.PositionNormal(
                    meshBox.Min.X,meshBox.Min.Y,meshBox.Min.Z,0,-1,0),
                new CustomVertex.PositionNormal(
                    meshBox.Max.X,meshBox.Min.Y,meshBox.Min.Z,0,-1,0),
                new CustomVertex.PositionNormal(
                    meshBox.Min.X,meshBox.Min.Y,meshBox.Max.Z,-1,0,0),
                new CustomVertex.PositionNormal(
                    meshBox.Min.X,meshBox.Max.Y,meshBox.Max.Z,-1,0,0),
                new CustomVertex.PositionNormal(
                    meshBox.Min.X,meshBox.Max.Y,meshBox.Min.Z,-1,0,0),
                new CustomVertex.PositionNormal(
                    meshBox.Min.X,meshBox.Min.Y,meshBox.Min.Z,-1,0,0),
                new CustomVertex.PositionNormal(
                    meshBox.Min.X,meshBox.Max.Y,meshBox.Max.Z,0,1,0),
                new CustomVertex.PositionNormal(
                    meshBox.Max.X,meshBox.Max.Y,meshBox.Max.Z,0,1,0),
                new CustomVertex.PositionNormal(
                    meshBox.Max.X,meshBox.Max.Y,meshBox.Min.Z,0,1,0),
                new CustomVertex.PositionNormal(
                    meshBox.Min.X,meshBox.Max.Y,meshBox.Min.Z,0,1,0),
                new CustomVertex.PositionNormal(
                    meshBox.Max.X,meshBox.Max.Y,meshBox.Max.Z,1,0,0),
                new CustomVertex.PositionNormal(
                    meshBox.Max.X,meshBox.Min.Y,meshBox.Max.Z,1,0,0),
                new CustomVertex.PositionNormal(
                    meshBox.Max.X,meshBox.Min.Y,meshBox.Min.Z,1,0,0),
                new CustomVertex.PositionNormal(
                    meshBox.Max.X,meshBox.Max.Y,meshBox.Min.Z,1,0,0),
                new CustomVertex.PositionNormal(
                    meshBox.Min.X,meshBox.Min.Y,meshBox.Max.Z,0,0,1),
                new CustomVertex.PositionNormal(
                    meshBox.Max.X,meshBox.Min.Y,meshBox.Max.Z,0,0,1),
                new CustomVertex.PositionNormal(
                    meshBox.Max.X,meshBox.Max.Y,meshBox.Max.Z,0,0,1),
                new CustomVertex.PositionNormal(
                    meshBox.Min.X,meshBox.Max.Y,meshBox.Max.Z,0,0,1),
                new CustomVertex.PositionNormal(
                    meshBox.Max.X,meshBox.Max.Y,meshBox.Min.Z,0,0,-1),
                new CustomVertex.PositionNormal(
                    meshBox.Max.X,meshBox.Min.Y,meshBox.Min.Z,0,0,-1),
                new CustomVertex.PositionNormal(
                    meshBox.Min.X,meshBox.Min.Y,meshBox.Min.Z,0,0,-1),
                new CustomVertex.PositionNormal(
                    meshBox.Min.X,meshBox.Max.Y,meshBox.Min.Z,0,0,-1)
            };
            // The array is pinned so the device can copy 24 strides of vertex data from a stable
            // address.
            fixed (void* p = &(dxBox[0])) {
                this.boxVB = Gx.Device.CreateVertexBuffer(
                    24 * CustomVertex.PositionNormal.StrideSize, (void*)p);
            }
        }
        /// <summary>
        /// In this class the result is Box.Empty for every transform and flag.
        /// </summary>
        public Box GetMeshBox(Transform4 trans, bool vertexLevel) {
            return Box.Empty;
        }
        #endregion
        #region Private methods
        /// <summary>
        /// Override point for edge classification. The base version gives Regular for every edge.
        /// </summary>
        protected virtual EdgeByType GetBodyDisplayEdgeType(IEdge edge) {
            return GetEdgeType(edge);
        }

        /// <summary>
        /// Stream layout: object id (two ints), update state (two ints), quality, a UV flag where 1
        /// means ready, a face count followed by the faces, then an edge-reference count followed
        /// by (edge, id pair) triples. Both id pairs need a non-negative first int and a positive
        /// second int, otherwise the read throws. ReadFaceInfo adds each face's vertices and facets
        /// to the existing counters.
        /// </summary>
        internal bool ReadBodyInfoV1(BinaryStreamReader binReader, out ObjectId oid) {
            Dictionary<int, EdgeInfo> edges = new Dictionary<int, EdgeInfo>();
            int[] indices = new int[16];
            int v1 = binReader.ReadInt32();
            int v2 = binReader.ReadInt32();
            if (v1 < 0 || v2 <= 0)
                throw new Exception("Invalid file format");
            oid = new ObjectId(v1, v2);
            v1 = binReader.ReadInt32();
            v2 = binReader.ReadInt32();
            if (v1 < 0 || v2 <= 0)
                throw new Exception("Invalid file format");
            updateState = new ObjectId(v1, v2);
            // The box is cleared before the faces are read, because ReadFaceInfo unions each face
            // box into it.
            meshBox = Box.Empty;
            tessellationQuality = binReader.ReadInt32();
            // The UV flag is read before the faces because ReadFaceInfo copies it onto each face.
            isUVReady = (binReader.ReadInt32() == 1);
            int n = binReader.ReadInt32();
            perFaceInfoIncomplete =
                new Dictionary<ObjectId, FaceInfo>();
            // Scans each face's edge ranges. A range with entries is rebuilt from its modeler key,
            // and the first face to mention that key owns the EdgeInfo, which records the face,
            // the edge type and the range index. Later faces sharing the edge are neither added
            // again nor counted again.
            for (int i = 0; i < n; i++) {
                FaceInfo fii = ReadFaceInfo(binReader);
                if (fii.EdgesIndicesCount > 0) {
                    EdgesRanges ranges = fii.GetEdgesRanges(0);
                    for (int j = 0; j < ranges.Count; j++) {
                        EdgeRange range = ranges[j];
                        if (range.count > 0) {
                            int modRef = range.Key;
                            ranges[j] = new EdgeRange(modRef, ref range);
                            if (!edges.ContainsKey(modRef)) {
                                EdgeInfo ei = new EdgeInfo(fii, range.Type, j);
                                edges.Add(modRef, ei);
                                indices[(int)range.Type]++;
                            }
                        }
                    }
                }
            }
            n = binReader.ReadInt32();
            perEdgeInfoIncomplete =
                new Dictionary<int, ObjectId>();
            // Dictionary.Add throws on a repeated modeler edge, so a stream that lists one edge
            // twice fails here.
            for (int i = 0; i < n; i++) {
                int modelerEdge = binReader.ReadInt32();
                v1 = binReader.ReadInt32();
                v2 = binReader.ReadInt32();
                perEdgeInfoIncomplete.Add(modelerEdge,
                    new ObjectId(v1, v2));
            }
            // Edge data and type counts are replaced only when at least one edge was found.
            // Otherwise the previous perEdgeInfo and counts stay.
            if (edges.Count > 0) {
                perEdgeInfo = edges;
                regularEdgesCount = indices[(int)EdgeByType.Regular];
                laminarEdgesCount = indices[(int)EdgeByType.Laminar];
                tangentEdgesCount = indices[(int)EdgeByType.Tangent];
                softEdgesCount = indices[(int)EdgeByType.Soft];
                otherEdgesCount = indices[(int)EdgeByType.Other];
            }
            isBuildBodyFacetingReady = true;
            return true;
        }
        /// <summary>
        /// Same layout as version 1, except that the UV word is a flag set. Bit 1 marks UVs ready,
        /// and bit 2 means the body is stored as a mesh that replaces the face list and the edge
        /// data.
        /// </summary>
        internal bool ReadBodyInfoV2(BinaryStreamReader binReader, out ObjectId oid) {
            Dictionary<int, EdgeInfo> edges = new Dictionary<int, EdgeInfo>();
            int[] indices = new int[16];
            int v1 = binReader.ReadInt32();
            int v2 = binReader.ReadInt32();
            if (v1 < 0 || v2 <= 0)
                throw new Exception("Invalid file format");
            oid = new ObjectId(v1, v2);
            v1 = binReader.ReadInt32();
            v2 = binReader.ReadInt32();
            if (v1 < 0 || v2 <= 0)
                throw new Exception("Invalid file format");
            updateState = new ObjectId(v1, v2);
            meshBox = Box.Empty;
            tessellationQuality = binReader.ReadInt32();
            int flags = binReader.ReadInt32();
            isUVReady = (flags & 1) == 1;
            // In mesh format the counts come from the faces, three vertices per facet, and the box
            // comes from the mesh itself.
            if ((flags & 2) == 2) {
                //OblaLio mesh format
                TriangleIndexMesh = TriangleIndexMesh.Read(binReader);
                TriangleIndexMesh.GetVerticesPositions();
                TriangleIndexMesh.FaceList faceList = TriangleIndexMesh.Faces;
                meshVertexCount = faceList.Count * 3;
                meshFacetCount = faceList.Count;
                meshBox = TriangleIndexMesh.BoundingBox;
            } else {
                int n = binReader.ReadInt32();
                perFaceInfoIncomplete =
                    new Dictionary<ObjectId, FaceInfo>();
                for (int i = 0; i < n; i++) {
                    FaceInfo fii = ReadFaceInfo(binReader);
                    if (fii.EdgesIndicesCount > 0) {
                        EdgesRanges ranges = fii.GetEdgesRanges(0);
                        for (int j = 0; j < ranges.Count; j++) {
                            EdgeRange range = ranges[j];
                            if (range.count > 0) {
                                int modRef = range.Key;
                                ranges[j] = new EdgeRange(modRef, ref range);
                                if (!edges.ContainsKey(modRef)) {
                                    EdgeInfo ei = new EdgeInfo(fii, range.Type, j);
                                    edges.Add(modRef, ei);
                                    indices[(int)range.Type]++;
                                }
                            }
                        }
                    }
                }
                n = binReader.ReadInt32();
                perEdgeInfoIncomplete =
                    new Dictionary<int, ObjectId>();
                for (int i = 0; i < n; i++) {
                    int modelerEdge = binReader.ReadInt32();
                    v1 = binReader.ReadInt32();
                    v2 = binReader.ReadInt32();
                    perEdgeInfoIncomplete.Add(modelerEdge,
                        new ObjectId(v1, v2));
                }
                if (edges.Count > 0) {
                    perEdgeInfo = edges;
                    regularEdgesCount = indices[(int)EdgeByType.Regular];
                    laminarEdgesCount = indices[(int)EdgeByType.Laminar];
                    tangentEdgesCount = indices[(int)EdgeByType.Tangent];
                    softEdgesCount = indices[(int)EdgeByType.Soft];
                    otherEdgesCount = indices[(int)EdgeByType.Other];
                }
            }
            isBuildBodyFacetingReady = true;
            return true;
        }
        /// <summary>
        /// The caller has already read the flags and the object id, so the stream starts at the
        /// update state. Bit 1 marks UVs ready, bit 4 selects mesh format, and isMesh is set when
        /// bit 2 or bit 4 is present.
        /// </summary>
        internal void ReadBodyInfoV3(int flags, BinaryStreamReader binReader) {
            Dictionary<int, EdgeInfo> edges = new Dictionary<int, EdgeInfo>();
            int[] indices = new int[16];
            isUVReady = (flags & 1) != 0 ? true : false;
            isMesh = (flags & 6) != 0 ? true : false;
            int v1 = binReader.ReadInt32();
            int v2 = binReader.ReadInt32();
            if (v1 < 0 || v2 <= 0)
                throw new Exception("Invalid file format");
            updateState = new ObjectId(v1, v2);
            tessellationQuality = binReader.ReadInt32();
            // Mesh format is handled as in version 2, with no face list and no edge data.
            if ((flags & 4) != 0) {
                //OblaLio mesh format
                TriangleIndexMesh = TriangleIndexMesh.Read(binReader);
                TriangleIndexMesh.GetVerticesPositions();
                TriangleIndexMesh.FaceList faceList = TriangleIndexMesh.Faces;
                meshVertexCount = faceList.Count * 3;
                meshFacetCount = faceList.Count;
                meshBox = TriangleIndexMesh.BoundingBox;
            } else {
                // For quality value 11, four doubles come before the face count and are skipped.
                if (tessellationQuality == 11) {
                    binReader.ReadDouble();
                    binReader.ReadDouble();
                    binReader.ReadDouble();
                    binReader.ReadDouble();
                }
                int n = binReader.ReadInt32();
                perFaceInfoIncomplete =
                    new Dictionary<ObjectId, FaceInfo>();
                for (int i = 0; i < n; i++) {
                    FaceInfo fii = ReadFaceInfo(binReader);
                    if (fii.EdgesIndicesCount > 0) {
                        EdgesRanges ranges = fii.GetEdgesRanges(0);
                        for (int j = 0; j < ranges.Count; j++) {
                            EdgeRange range = ranges[j];
                            if (range.count > 0) {
                                int modRef = range.Key;
                                ranges[j] = new EdgeRange(modRef, ref range);
                                if (!edges.ContainsKey(modRef)) {
                                    EdgeInfo ei = new EdgeInfo(fii, range.Type, j);
                                    edges.Add(modRef, ei);
                                    indices[(int)range.Type]++;
                                }
                            }
                        }
                    }
                }
                n = binReader.ReadInt32();
                perEdgeInfoIncomplete =
                    new Dictionary<int, ObjectId>();
                for (int i = 0; i < n; i++) {
                    int modelerEdge = binReader.ReadInt32();
                    v1 = binReader.ReadInt32();
                    v2 = binReader.ReadInt32();
                    perEdgeInfoIncomplete.Add(modelerEdge,
                        new ObjectId(v1, v2));
                }
                if (edges.Count > 0) {
                    perEdgeInfo = edges;
                    regularEdgesCount = indices[(int)EdgeByType.Regular];
                    laminarEdgesCount = indices[(int)EdgeByType.Laminar];
                    tangentEdgesCount = indices[(int)EdgeByType.Tangent];
                    softEdgesCount = indices[(int)EdgeByType.Soft];
                    otherEdgesCount = indices[(int)EdgeByType.Other];
                }
            }
            isBuildBodyFacetingReady = true;
        }
        /// <summary>
        /// Reads one face record and registers it under its id. The record holds the face id, the
        /// update state, the vertices, the facet indices, the edge indices and the edge ranges, and
        /// the face's box and counts are added to the body totals.
        /// </summary>
        FaceInfo ReadFaceInfo(BinaryStreamReader reader) {
            int i;
            FaceInfo fii = new FaceInfo();
            int v1 = reader.ReadInt32();
            int v2 = reader.ReadInt32();
            ObjectId key = new ObjectId(v1, v2);
            // The face is registered before its data is read, so a failure partway still leaves
            // the key in the dictionary. A repeated id replaces the earlier face.
            perFaceInfoIncomplete[key] = fii; // Face id
            v1 = reader.ReadInt32();
            v2 = reader.ReadInt32();
            // A zero second word means the face has no update state.
            if (v2 == 0)
                fii.updateState = ObjectId.Empty;
            else
                fii.updateState = new ObjectId(v1, v2); // ObjectId updateState
            int vn = reader.ReadInt32();
            int n;
            if (vn > 0) {
                Vertex vtx = new Vertex();
                // Extremes start at the opposite limits so that the first vertex sets both bounds.
                double minX = double.MaxValue, minY = double.MaxValue,
                    minZ = double.MaxValue;
                double maxX = -minX, maxY = -minY, maxZ = -minZ;
                fii.CreateFacetsVertices(vn);
                FacetsVertices verArray = fii.GetFacetsVertices(0);

                for (i = 0; i < verArray.Count; i++) {
                    // Each vertex record is eight floats: position, normal, then the U and V
                    // texture coordinates.
                    vtx.PositionVector.X = reader.ReadSingle();
                    vtx.PositionVector.Y = reader.ReadSingle();
                    vtx.PositionVector.Z = reader.ReadSingle();
                    vtx.NormalVector.X = reader.ReadSingle();
                    vtx.NormalVector.Y = reader.ReadSingle();
                    vtx.NormalVector.Z = reader.ReadSingle();
                    vtx.TextureU = reader.ReadSingle();
                    vtx.TextureV = reader.ReadSingle();
                    verArray[i] = vtx;
                    if (minX > vtx.PositionVector.X)
                        minX = vtx.PositionVector.X;
                    if (minY > vtx.PositionVector.Y)
                        minY = vtx.PositionVector.Y;
                    if (minZ > vtx.PositionVector.Z)
                        minZ = vtx.PositionVector.Z;
                    if (maxX < vtx.PositionVector.X)
                        maxX = vtx.PositionVector.X;
                    if (maxY < vtx.PositionVector.Y)
                        maxY = vtx.PositionVector.Y;
                    if (maxZ < vtx.PositionVector.Z)
                        maxZ = vtx.PositionVector.Z;
                }
                Box b1 = new Box(minX, minY, minZ,
                    maxX, maxY, maxZ);
                fii.SetMeshBox(ref b1);
                meshBox += b1;
                meshVertexCount += vn;
            }
            n = reader.ReadInt32();
            if (n > 0) {
                fii.CreateFacetsIndices(n, vn);
                FacetsIndices indArray = fii.GetFacetsIndices(0);
                // Faces with fewer than 65536 vertices store their indices as 16-bit values, and
                // an odd count is followed by one padding value. For example, 3 indices take 6
                // bytes plus 2 bytes of padding, which keeps the next int aligned to four bytes.
                // Larger faces use 32-bit indices with no padding.
                if (vn < 65536) {
                    for (i = 0; i < n; i++) {
                        v1 = reader.ReadUInt16();
                        indArray[i] = v1;
                    }
                    if (i % 2 != 0)
                        reader.ReadUInt16();
                } else {
                    for (i = 0; i < n; i++) {
                        v1 = reader.ReadInt32();
                        indArray[i] = v1;
                    }
                }
                // Three indices per facet.
                meshFacetCount += n / 3;
            }
            // Edge indices follow the same width and padding rule as the facet indices.
            int ecn = reader.ReadInt32(); // edges count
            if (ecn > 0) {
                fii.CreateEdgesIndices(ecn, vn);
                EdgesIndices edges = fii.GetEdgesIndices(0);
                if (vn < 65536) {
                    for (i = 0; i < ecn; i++)
                        edges[i] = reader.ReadUInt16();
                    if (i % 2 != 0)
                        reader.ReadUInt16();
                } else {
                    for (i = 0; i < ecn; i++)
                        edges[i] = reader.ReadInt32();
                }
            }
            // Each edge range is stored as three ints.
            int n3 = reader.ReadInt32();
            if (n3 > 0) {
                fii.CreateEdgesRanges(n3);
                EdgesRanges rangei = fii.GetEdgesRanges(0);
                for (int k = 0; k < n3; k++) {
                    int v3 = reader.ReadInt32();
                    int v4 = reader.ReadInt32();
                    int v5 = reader.ReadInt32();
                    rangei[k] = new EdgeRange(v3, v4, v5);
                }
            }
            // The face flag is set only when the body has UVs, so faces of a body without UVs keep
            // their default.
            if (isUVReady)
                fii.IsUVReady = isUVReady;
            return fii;
        }
        /// <summary>
        /// Parses the four text inputs. The indices are space-separated ints, and the positions and
        /// normals are space-separated points with comma-separated components. Faces are then cut
        /// out of these shared lists by the counts in bodyInfoString. On any failure the error is
        /// traced and false is returned. In every case the strings are released and faceting is
        /// marked ready.
        /// </summary>
        public bool ReadFacets() {
            bool fail = false;
            try {
                // One more slot than there are spaces gives the capacity needed for the tokens.
                int n = 1;
                var indices = indicesString;
                foreach (char c in indices)
                    if (c == ' ')
                        n++;
                PagedArray<int> intList = new PagedArray<int>(n, 32768);
                int count = 0;
                n = 0;
                int size = 0;
                // A token ends at each space. n is its start and size its length, so "12 7 3"
                // yields 12 and 7 inside the loop.
                foreach (char c in indices) {
                    if (c == ' ') {
                        try {
                            intList[count++] = XmlConvert.ToInt32(
                                    indicesString.Substring(n, size));
                        } catch (Exception x) {
                            System.Diagnostics.Trace.WriteLine("· " + x.Message);
                            throw;
                        }
                        n += size + 1;
                        size = 0;
                    } else
                        size++;
                }
                // The token after the last space is parsed here. With a trailing space, size is 0
                // and nothing is added.
                if (size > 0)
                    intList[count] = XmlConvert.ToInt32(indicesString.Substring(
                        n, size));
                //
                // Read Positions and Normals
                //
                n = 1;
                // Same counting as for the indices. A point is completed at a space, after its
                // third component.
                var points = positionsString;
                foreach (char c in points)
                    if (c == ' ')
                        n++;
                PagedArray<Position> posList = new PagedArray<Position>(n, 32768);
                PagedArray<Normal> norList = new PagedArray<Normal>(n, 32768);

                count = 0;
                n = 0;
                size = 0;
                double[] dblArray = new double[3];
                int check = 0;
                // A comma closes one component and a space closes the third one and stores the
                // point. "1,2,3 4,5,6" gives two positions, the second finished by the check after
                // the loop.
                foreach (char c in points)
                    if (c == ' ') {
                        dblArray[check] = XmlConvert.ToDouble(
                            positionsString.Substring(n, size));
                        posList[count++] = new Position(dblArray);
                        check = 0;
                        n += size + 1;
                        size = 0;
                    } else if (c == ',') {
                        dblArray[check++] = XmlConvert.ToDouble(
                            positionsString.Substring(n, size));
                        n += size + 1;
                        size = 0;
                    } else
                        size++;
                // Two commas since the last space mean a final point with no trailing space still
                // needs its third component.
                if (check == 2) {
                    dblArray[check] = XmlConvert.ToDouble(
                        positionsString.Substring(n, size));
                    posList[count] = new Position(dblArray);
                }

                count = 0;
                n = 0;
                size = 0;
                check = 0;
                // Normals use the same format and the same reused component array.
                var normals = normalsString;
                foreach (char c in normals)
                    if (c == ' ') {
                        dblArray[check] = XmlConvert.ToDouble(
                            normalsString.Substring(n, size));
                        norList[count++] = new Normal(dblArray);
                        check = 0;
                        n += size + 1;
                        size = 0;
                    } else if (c == ',') {
                        dblArray[check++] = XmlConvert.ToDouble(
                            normalsString.Substring(n, size));
                        n += size + 1;
                        size = 0;
                    } else
                        size++;
                if (check == 2) {
                    dblArray[check] = XmlConvert.ToDouble(
                        normalsString.Substring(n, size));
                    norList[count] = new Normal(dblArray);
                }
                //
                // Update Body Info Attributes
                //
                StringReader sr = new StringReader(bodyInfoString, ',');
                // Comma-separated header: update state, six box values that are skipped because
                // the box is rebuilt from the points, quality, vertex and facet counts, three edge
                // counts that are skipped, the wire flag and the face count, then one record per
                // face.
                int v1 = sr.ReadInt32();
                int v2 = sr.ReadInt32();
                updateState = new ObjectId(v1, v2);
                sr.ReadDouble(); // box min x
                sr.ReadDouble(); // box min y
                sr.ReadDouble(); // box min z
                sr.ReadDouble(); // box max x
                sr.ReadDouble(); // box max y
                sr.ReadDouble(); // box max z
                tessellationQuality = sr.ReadInt32();
                meshVertexCount = sr.ReadInt32();
                meshFacetCount = sr.ReadInt32();
                sr.ReadInt32(); // regular edges count
                sr.ReadInt32(); // laminar edges count
                sr.ReadInt32(); // tangent edges count
                isBuildBodyWireReady = sr.ReadBoolean();
                System.Diagnostics.Debug.Assert(isBuildBodyWireReady == (vertex != null));
                meshBox = Box.Empty;
                // Every face record takes its indices and vertices in order from the shared lists,
                // and noI and noV track how far each list has been consumed.
                int len = sr.ReadInt32(); // faces count
                FaceInfo[] fiia = new FaceInfo[len];
                perFaceInfoIncomplete = new Dictionary<ObjectId, FaceInfo>();
                int noI = 0, noV = 0;
                for (int nF = 0; nF < len; nF++) {
                    FaceInfo fii = new FaceInfo();
                    Box b1 = Box.Empty;
                    fiia[nF] = fii;
                    v1 = sr.ReadInt32();
                    v2 = sr.ReadInt32();
                    ObjectId key = new ObjectId(v1, v2);
                    perFaceInfoIncomplete[key] = fii;
                    v1 = sr.ReadInt32();
                    v2 = sr.ReadInt32();
                    if (v2 == 0)
                        fii.updateState = ObjectId.Empty;
                    else
                        fii.updateState = new ObjectId(v1, v2); // ObjectId updateState
                    int vn = sr.ReadInt32();
                    sr.ReadInt32(); // IsAdjusted
                    // This count is in triangles, so three indices per count are taken below.
                    int n4 = sr.ReadInt32(); // indicesCount
                    sr.ReadInt32(); // edge point count
                    v1 = sr.ReadInt32();
                    v2 = sr.ReadInt32(); // normal texture count
                    v1 = sr.ReadInt32();
                    v2 = sr.ReadInt32(); // texture count
                    v1 = sr.ReadInt32();
                    v2 = sr.ReadInt32(); // curve count
                    int ecn = sr.ReadInt32(); //edges count
                    if (ecn > 0) {
                        fii.CreateEdgesIndices(ecn, vn);
                        EdgesIndices edgeArray = fii.GetEdgesIndices(0);
                        for (int ii = 0; ii < ecn; ii++)
                            edgeArray[ii] = sr.ReadInt32();
                    }
                    int n3 = sr.ReadInt32();
                    if (n3 > 0) {
                        fii.CreateEdgesRanges(n3);
                        EdgesRanges rangei = fii.GetEdgesRanges(0);
                        for (int k = 0; k < n3; k++) {
                            v1 = sr.ReadInt32();
                            v2 = sr.ReadInt32();
                            // Text ranges carry only two values, so each is given key 0 and the
                            // Regular type.
                            rangei[k] = new EdgeRange(0, EdgeByType.Regular,
                                v1, v2);
                        }
                    }

                    // Global indices are made face-local by subtracting the number of vertices
                    // used by earlier faces. If earlier faces used 100 vertices, global index 105
                    // becomes 5. noV grows only after this face's vertices are read, so the offset
                    // is this face's start.
                    if (n4 > 0) {
                        int ln = n4 * 3;
                        fii.CreateFacetsIndices(ln, vn);
                        FacetsIndices condition = fii.GetFacetsIndices(0);
                        for (int j = 0; j < ln; j++)
                            condition[j] = intList[noI + j] - noV;
                        noI += ln;
                    }
                    if (vn > 0) {
                        fii.CreateFacetsVertices(vn);
                        FacetsVertices fvi = fii.GetFacetsVertices(0);
                        for (int j = 0; j < vn; j++) {
                            Position posi = posList[noV + j];
                            Point3D point3D = new Point3D(posi.x, posi.y, posi.z);
                            Normal normi = norList[noV + j];
                            fvi[j] = new Vertex(point3D,
                                    new Direction(normi.x, normi.y, normi.z));
                            b1 += point3D;
                        }
                        fii.SetMeshBox(ref b1);
                        meshBox += b1;
                        // Advances the shared vertex offset past this face.
                        noV += fii.FacetsVerticesCount;
                    }
                }
            } catch (Exception x) {
                System.Diagnostics.Trace.WriteLine("· " + x.Message);
                fail = true;
            } finally {
                bodyInfoString = null;
                positionsString = null;
                normalsString = null;
                indicesString = null;
                isBuildBodyFacetingReady = true;
            }
            return !fail;
        }
        /// <summary>
        /// Builds a single face with id (0,1) from a triangle soup. First holds three positions per
        /// triangle and Second one normal per triangle. Facet indices are simply 0 to n-1. The
        /// result is false if any step throws.
        /// </summary>
        public bool ReadFacets(Pair<Point3D[], Direction[]> vertices) {
            bool fail = true;
            try {
                updateState = new ObjectId(0, 1);
                tessellationQuality = 0;
                meshVertexCount = vertices.First.Length;
                // The facet count is the number of normals, one per triangle.
                meshFacetCount = vertices.Second.Length;
                isBuildBodyWireReady = false;
                System.Diagnostics.Debug.Assert(isBuildBodyWireReady == (vertex != null));
                int n = 1;
                FaceInfo[] fiia = new FaceInfo[n];
                perFaceInfoIncomplete = new Dictionary<ObjectId, FaceInfo>();
                meshBox = Box.Empty;
                int noV = 0, noI = 0;
                for (int nF = 0; nF < n; nF++) {
                    FaceInfo fii = new FaceInfo();
                    Box b1 = Box.Empty;
                    fiia[nF] = fii;
                    ObjectId key = new ObjectId(0, 1);
                    perFaceInfoIncomplete[key] = fii;
                    fii.updateState = new ObjectId(0, 1);
                    if (meshVertexCount > 0) {
                        int nt = meshVertexCount;
                        fii.CreateFacetsIndices(nt, nt);
                        FacetsIndices indArray = fii.GetFacetsIndices(0);
                        for (int i = 0; i < nt; i++)
                            indArray[i] = i;
                        noI += nt;
                        fii.CreateFacetsVertices(meshVertexCount);
                        FacetsVertices fvi = fii.GetFacetsVertices(0);
                        for (int j = 0; j < fii.FacetsVerticesCount; j++) {
                            // Vertex j takes the normal of its triangle, so vertices 6, 7 and 8
                            // all use normal 2.
                            fvi[j] = new Vertex(vertices.First[j],
                                vertices.Second[j / 3]);
                            b1 += vertices.First[j];
                        }
                        fii.SetMeshBox(ref b1);
                        meshBox += b1;
                        noV += fii.FacetsVerticesCount;
                    }
                }
                fail = false;
            } catch (Exception x) {
                System.Diagnostics.Trace.WriteLine("· " + x.Message);
            } finally {
                bodyInfoString = null;
                positionsString = null;
                normalsString = null;
                indicesString = null;
                isBuildBodyFacetingReady = true;
            }
            return !fail;
        }

        /// <summary>
        /// Same single-face build as the array overload, with vertices taken in order from the OBJ
        /// reader and counts taken from the reader.
        /// </summary>
        public bool ReadFacets(ObjReader reader) {
            bool fail = true;
            try {
                updateState = new ObjectId(0, 1);
                tessellationQuality = 0;
                meshVertexCount = reader.VertexCount;
                meshFacetCount = reader.FacetCount;
                int n = 1;
                FaceInfo[] fiia = new FaceInfo[n];
                perFaceInfoIncomplete = new Dictionary<ObjectId, FaceInfo>();
                meshBox = Box.Empty;
                int noV = 0, noI = 0;
                for (int nF = 0; nF < n; nF++) {
                    FaceInfo fii = new FaceInfo();
                    Box b1 = Box.Empty;
                    fiia[nF] = fii;
                    ObjectId key = new ObjectId(0, 1);
                    perFaceInfoIncomplete[key] = fii;
                    fii.updateState = new ObjectId(0, 1);
                    if (meshVertexCount > 0) {
                        int nt = meshVertexCount;
                        fii.CreateFacetsIndices(nt, nt);
                        FacetsIndices indArray = fii.GetFacetsIndices(0);
                        for (int i = 0; i < nt; i++)
                            indArray[i] = i;
                        noI += nt;
                        fii.CreateFacetsVertices(meshVertexCount);
                        FacetsVertices fvi = fii.GetFacetsVertices(0);
                        for (int j = 0; j < fii.FacetsVerticesCount; j++) {
                            Vertex vertex = reader.GetVertex(j);
                            fvi[j] = vertex;
                            b1 += vertex.Position;
                        }
                        fii.SetMeshBox(ref b1);
                        meshBox += b1;
                        noV += fii.FacetsVerticesCount;
                    }
                }
                fail = false;
            } catch (Exception x) {
                System.Diagnostics.Trace.WriteLine("· " + x.Message);
            } finally {
                bodyInfoString = null;
                positionsString = null;
                normalsString = null;
                indicesString = null;
                isBuildBodyFacetingReady = true;
            }
            return !fail;
        }

        /// <summary>
        /// Adds a ready-made face and grows the box and counters. A reader must have created
        /// perFaceInfoIncomplete first. The counts are added every time, so adding the same id
        /// twice replaces the face but counts it twice.
        /// </summary>
        public void AddFaceInfo(ObjectId id, FaceInfo fi) {
            perFaceInfoIncomplete[id] = fi;
            this.meshBox += fi.MeshBox;
            this.meshVertexCount += fi.FacetsVerticesCount;
            this.meshFacetCount += fi.FacetsIndicesCount / 3;
        }
        /// <summary>
        /// Takes the first three entries. The caller reuses one array for every point, so the
        /// values must be copied out here.
        /// </summary>
        struct Position {
            public double x;
            public double y;
            public double z;
            public Position(double[] xyz) {
                this.x = xyz[0];
                this.y = xyz[1];
                this.z = xyz[2];
            }
        }
        struct Normal {
            public double x;
            public double y;
            public double z;
            public Normal(double[] xyz) {
                this.x = xyz[0];
                this.y = xyz[1];
                this.z = xyz[2];
            }
        }
        /// <summary>
        /// Splits the text once and hands out the tokens in order. Each read consumes one token,
        /// and reading past the end throws, which ReadFacets catches.
        /// </summary>
        class StringReader {
            int index;
            string[] values;
            internal StringReader(string value, char splitter) {
                values = value.Split(splitter);
            }
            internal int ReadInt32() {
                return XmlConvert.ToInt32(values[index++]);
            }
            internal double ReadDouble() {
                return XmlConvert.ToDouble(values[index++]);
            }
            /// <summary>
            /// Any non-zero integer means true.
            /// </summary>
            internal bool ReadBoolean() {
                if (XmlConvert.ToInt32(values[index++]) != 0)
                    return true;
                else
                    return false;
            }
        }
        #endregion
    }
}
