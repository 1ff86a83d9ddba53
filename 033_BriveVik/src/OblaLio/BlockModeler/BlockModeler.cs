using System;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.BlockModeler
{
    #region Enumerations

    /// <summary>
    /// Members here have no explicit values, so each number is its position. Inserting or
    /// reordering members shifts the numbers of those after it.
    /// </summary>
    public enum AlignVerticesType
    {
        Line,
        Plane,
        // The align tool's spellings: align to a reference line or plane.
        ReferenceLine = Line,
        ReferencePlane = Plane
    }

    public enum BlockEdgeCopyToParallel
    {
        No,
        Yes,
        // The size tool's toggle spellings.
        On = Yes,
        Off = No,
        // The size tool's spelling when it asks whether the bias is copied to the parallel edges.
        Copy = Yes
    }

    /// <summary>
    /// Every nonzero member is a distinct power of two, so modes can be combined with bitwise OR.
    /// MESH_DEFAULT is 0 and adds nothing to a combination. For example, MESH_FACES |
    /// MESH_INCREMENTAL is 17. There is no [Flags] attribute, so ToString of a combination prints
    /// the number rather than the member names.
    /// </summary>
    public enum BlockMeshingMode {
        MESH_DEFAULT=0,             // All unmeshed and active block entities are meshed
        MESH_FACES=1,               // Only block faces and edges are meshed
        MESH_STRUCT_BLOCKS=2,       // Only structured blocks are meshed
        MESH_ACTIVE_MATLS=4,        // Only blocks and faces in active materials are meshed
        MESH_ACTIVE_BLOCKS=8,       // Only active blocks are meshed
        MESH_INCREMENTAL=16,        // Only unmeshed/modified block entities are meshed
        MESH_SKIP_LOCKED=32         // Locked block edge or face interior in multizone are not meshed (only for scripting API)

    }

    /// <summary>
    /// The numbers come from declaration order, so new members belong at the end if stored values
    /// must keep their meaning.
    /// </summary>
    public enum BlockingInitType
    {
        BoundingBox,
        MultiZone2D,
        MultiZone,
        InsertExternal,
        Automatic,
        Create,
        TopDown,
        // The hex (prototype) blocking a new blocking body starts from, and its automatic form
        // chosen when faces are picked or no solid body is.
        ProtoType,
        AutoBlocking,
        // The add-mesh panel's spellings: a 3D multizone, a blocking loaded from an external document, an empty start.
        MultiZone3D = MultiZone,
        ExternalDocument = InsertExternal,
        LoadBlocking = InsertExternal,
        Empty = Create,
        // Starting from the block model (appended).
        BlockModel = 9
    }
    public enum BlockingOperation
    {
        Create,
        Modify,
        Delete,
        ModifyAll,
        // A block edge's shape moved (appended).
        ModifyBlockEdge
    }

    public enum BlockingType
    {
        BlockVolume,
        BlockFace,
        BlockEdge,
        BlockVertex
    }

    public enum ConvertBlockType
    {
        ToMapped,
        ToSwept,
        ToFree,
        MappedToMapped,
        ToMappedTri,
        ToFreeAllQuad,
        ToFreeQuadDom,
        ToFreeTri,
        ToFreeSemiMapped,
        // Other spellings callers use for the conversions above.
        Mapped = ToMapped,
        FaceMapped = ToMapped,
        FaceMappedQuad = ToMapped,
        Swept = ToSwept,
        SWEEP = ToSwept,
        Free = ToFree,
        QuadDominant = ToFreeQuadDom,
        ToMixed = ToFreeSemiMapped,
        // Conversions of their own, appended with the next free values.
        HexagonalMapped = 9,
        FreeFormMesh = 10,
        PrismSweep = 11,
        PolyhedralQuadDominant = 12,
        HexaDominant = 13,
        Defeature = 14,
        AutomaticMesh = 15,
        SweepConstrained = 16,
        SolidSheet = 17,
        MappedToSwept = 18,
        MappedToFree = 19,
        Imprint = 20,
        All_Tet = 21,
        AXIAL = 22,
        ToQuadDominant = ToFreeQuadDom,
        ToSemiMapped = ToFreeSemiMapped,
        // The face style tool's spellings (144 AmiFaceStyleControlToolHandler): a body found sweepable converts
        // to swept; its free all-quad face style (the mapped block method) is the free all-quad conversion and
        // its free quad-dominant style (the quad tree method) the free quad-dominant one.
        Sweepable = ToSwept,
        Mapped_Block = ToFreeAllQuad,
        QuadTree_ChangeToBlock = ToFreeQuadDom
    }

    public enum EdgeShapeOrLinkEdgeMode
    {
        AddPoint,
        MovePoint,
        SourceLink,
        TargetLink,
        RemovePointOrUnlink,
        // The edge shape tool's spellings: shaping an edge adds points and drags one, the link modes pick the source,
        // the target or the link to remove.
        EdgeShape = AddPoint,
        BlockEdgeShape = AddPoint,
        ModifyEdgeShape = AddPoint,
        MoveBlockEdgeShapePoint = MovePoint,
        LinkEdgeSource = SourceLink,
        LinkEdgeTarget = TargetLink,
        LinkEdgeRemove = RemovePointOrUnlink,
        // Linking edges as a whole (a mode of its own).
        LinkEdge = 5
    }

    /// <summary>
    /// These are explicit codes 0 to 6. Unknown is 0, so a default-initialized field of this type
    /// reads as Unknown.
    /// </summary>
    public enum HexaBlockType
    {
        FromMesh = UnstructBlock,
        // The scene's colouring spellings: an all-hexahedral mapped block, and a block of mixed
        // elements (a block with TGrid constrained faces).
        Hexa = SuperBlock,
        Mixed = UBlock,
        Unknown = 0,			// Unknown block type
        SuperBlock = 1,         // A mapped / multizone block
        SweptBlock = 2,         // A 3D swept block in multizone
        UnstructBlock = 3,      // A block meshed with TGrid
        UBlockSuperFace = 4,    // A virtual face block in an uns. block with TGrid constraints
        UBlockSweptFace = 5,    // A virtual face block in a swept block
        SuperFace = 6,          // A 2D face block in an Unstructured mesh
        Sheet = SuperFace,
        UBlock = 7,             // A block with TGrid constrained faces (ublock)
        UBlockSuper = UBlockSuperFace,
        // Other spellings callers use for the types above.
        Structured = SuperBlock,
        Unstructured = UnstructBlock,
        UnStructured = UnstructBlock,
        StructuredCore = 8,     // A structured face outside any 1D sweep
        Structured1DSweep = 9,  // A structured face of a 1D sweep strip
        UnStructured1DSweep = 10, // An unstructured face of a 1D sweep strip
        UEdgeBlock = 11,        // An edge block of a ublock
        Deleted = 12,           // A block that was deleted
        ToMesh = SweptBlock,
        UBlockSweep = UBlockSweptFace,
        Mapped = SuperBlock,
        Swept = SweptBlock,
        // The block modeler's merge spellings (HexaBlocking.MergeBlocks): a mapped block, a swept block.
        Block = SuperBlock,
        Sweep = SweptBlock,
        Free = UnstructBlock,
        // The relation search's three kinds of block volume, named by the relation as the three
        // above, in the same order.
        Full = SuperBlock,
        Periodic = 13,          // A face matched to another by a periodic condition (the scene gives it no render item)
        Fillet = 14,            // A fillet face of a blocking, never box selected (160 BlockingSelector)
        // The face style tool's spellings: no type, a sweepable block.
        None = Unknown,
        Sweepable = SweptBlock,
        // Block and block face kinds of their own, appended with the next free values.
        Solid = 15,
        CylinderFace = 16,
        DiskFace = 17,
        Rectangular = 18,
        SemiStructured = 19,
        Extruded = 20,
        // The block modeler's face and block spellings (091 HexaBlocking), on the kinds BlockFace/BlockVolume report:
        // a super block's face is the structured core face, an unstructured face the unstructured one, a swept
        // face the structured face of a 1D sweep strip, a u-block face the unstructured face of one.
        Super = StructuredCore,
        SuperBlockFace = StructuredCore,
        eSuperBlock = StructuredCore,
        eUnstructured = UnStructured,
        eUnstructuredBlock = UnstructBlock,
        SweptFace = Structured1DSweep,
        U_Block = UnStructured1DSweep,
        // Face kinds of their own (the next free values): a big (merged quad) face, a limited swept face, a
        // merged super block face, an internal face, the O-grid face and the single, double and wedge cylinder faces.
        Big = 21,
        LimitedSweptFace = 22,
        MergedSuperBlockFace = 23,
        InternalFace = 24,
        Ogrid = 25,
        Scylinder = 26,
        Dcylinder = 27,
        Wcylinder = 28
    }

    public enum HexaEdgeCurveType
    {
        EdgeLinear,
        EdgeSmooth,
        EdgeInterpolate,
        EdgeBspline,
        // The edge shape tool's spellings.
        Linear = EdgeLinear,
        Spline = EdgeBspline,
        // The block modeler's spelling of a linear (polyline) edge curve (HexaBlocking.AddEdgePoint).
        Polyline = EdgeLinear,
        // The block modeler's spellings of the mesher's curve types (HexaBlocking.GetHexaEdgeCurveType): none is
        // the straight edge, spline the B-spline; perpendicular and arc curves are their own (appended).
        IcemCurveTypeNone = EdgeLinear,
        IcemCurveTypeSpline = EdgeBspline,
        IcemCurveTypePerpendicular = 4,
        IcemCurveTypeArc = 5
    }

    #endregion

    #region Interfaces

    /// <summary>
    /// An interface for PELRAVEX Blocking. This interface is created when a new block model is generated.
    /// Only one IHexaBlocking object can exist for a part at any given time.
    /// </summary>
    public interface IHexaBlocking
    {
        /// <summary>
        /// Is the HexaBlocking object still valid? i.e. has not DeleteBlocking been called on this object
        /// </summary>
        bool IsDeleted { get; }
        /// <summary>
        /// Deletes its block entities from the GUI tree and cleans up the Icem blocking object. The IHexaBlocking
        /// object becomes invalid after this call. Any method calls on an invalidated IHexaBlocking object would result
        /// in an error.
        /// </summary>
        void Delete();
        /// <summary>
        /// Gets the ScmBlockingId assigned by Scm to this HexaBlocking object.
        /// When the application starts to edit geometry for a certain part, it creates a meshing data structure
        /// and assigns an Scmblocking id to it.
        /// In case the there is a failure in finding a valid IHexaBlocking object using this API, versionIndex will
        /// be -1 and value will be 0.
        /// </summary>
        /// <param name="versionIndex">Version index for the id assigned by Scm</param>
        /// <param name="value">Value of the unique Id assigned by Scm</param>
        void GetScmBlockingId(out int versionIndex, out int value);
        /// <summary>
        /// Gets the document to which this blocking is attached.
        /// </summary>
        /// <returns></returns>
        IDocument GetDocument();
        /// <summary>
        /// Tets the dimensionality of the blocking object. If it is a 2D Blocking, then dimension = 2, else 3.
        /// </summary>
        int BlockingDimension { get; }
        /// <summary>
        /// Converts a 3D blocking to 2D (the engine's threed_to_twod over the live families); the engine's error code, 0 when it worked.
        /// </summary>
        int Convert3DTo2D();
        /// <summary>
        /// Converts a 2D blocking to 3D into the named material (the engine's twod_to_threed); the engine's error code, 0 when it worked.
        /// </summary>
        int Convert2DTo3D(string matName);
        /// <summary>
        /// Returns true if the underlying blocking object contains block entities having a dimension
        /// that does not agree with the dimension of the blocking object.
        /// </summary>
        bool MixedDimension { get; }
        /// <summary>
        /// Returns true if the blocking object contains one or more blocks in the 3D blocking. Edges or faces do not
        /// have block entities.
        /// </summary>
        bool IsMultizoneBlocking { get; }
        /// <summary>
        /// Returns true if the blocking object contains a blocking in 2D
        /// </summary>
        bool IsMultizoneBlocking2D { get; }
        /// <summary>
        /// Returns true if the blocking is to be generated using top-down initialization. This means that the blocking was
        /// initialized using the block-faces.
        /// </summary>
        bool IsTopDownBlocking { get; }
        /// <summary>
        /// Returns true if the blocking is to be generated using top-down initialization. This means that the blocking was
        /// initialized using the block-faces.
        /// </summary>
        bool IsTopDownBlocking2D { get; }
        /// <summary>
        /// Gets the lists of face evals on which the blocking is applied in the GUI.
        /// </summary>
        ICollection<IEvaluation> BlockingSweepFaces { get; }
        /// <summary>
        /// Returns true if the underlying blocking object contains block entities having transforms that
        /// do not agree with the transform of the blocking object.
        /// </summary>
        bool MixedTransform { get; }
        /// <summary>
        /// Local transform-to-master matrix of the blocking object(i.e component transform)
        /// </summary>
        Matrix TransformToMaster { get; set; }
        /// <summary>
        /// The object containing the information for the progress bar to be used during meshing
        /// </summary>
        BriveVik.Progress.IMeshingProgressData Progress { get; set; }
        /// <summary>
        /// Is meshing done?
        /// </summary>
        bool IsDone { get; set; }
        /// <summary>
        /// The name of the part to which the HexaModeler is attached, if the IHexaBlocking is attched to a component
        /// </summary>
        string ParentPartName { get; }
        /// <summary>
        /// The part id of the part to which the hexamodeler is attached, if the IHexaBlocking is attached to a component
        /// </summary>
        uint ParentPartId { get; }
        /// <summary>
        /// Write a blocking project
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        bool WriteProject(string fileName);
        /// <summary>
        /// Write Icem hexa log file
        /// </summary>
        /// <param name="createLog">Should log file be created for write blocking / write mesh?</param>
        void WriteLogFile(bool createLog);
        /// <summary>
        /// Print a line in the log file
        /// </summary>
        /// <param name="line"></param>
        void PrintToLog(string line);
        /// <summary>
        /// To write a point they are tracking in a file ending with "_pts.rpt"
        /// </summary>
        /// <param name="str"></param>
        void TrackPoint(string str);
        /// <summary>
        /// Write a blocking file
        /// </summary>
        /// <param name="blkFileName"></param>
        /// <returns></returns>
        bool WriteBlocking(string blkFileName);
        /// <summary>
        /// Write the exciting bunching to block file.
        /// </summary>
        /// <param name="blkMeshFileName"></param>
        /// <returns></returns>
        bool WriteBlockingMesh(string blkMeshFileName);
        /// <summary>
        /// Write the existing bunching into a file named MELMEDEXFluent_mesh.msh. This file may look like a .msh file but it
        /// contains only a face-node-index, face-cell and cell sections.
        /// </summary>
        /// <param name="asfMeshFileName"></param>
        /// <returns></returns>
        bool WriteASFRefMesh(string asfMeshFileName);
        /// <summary>
        /// Load a mesh from this file to be used as a reference for automatic setup
        /// </summary>
        /// <param name="asfRefMeshFileName"></param>
        /// <returns></returns>
        bool LoadASFRefMesh(string asfRefMeshFileName);
        /// <summary>
        /// Load a block file
        /// </summary>
        /// <param name="blkFileName"></param>
        /// <returns></returns>
        bool LoadBlocking(string blkFileName);
        /// <summary>
        /// Load a tetin file
        /// </summary>
        /// <param name="tetinFileName"></param>
        /// <returns></returns>
        bool LoadTetin(string tetinFileName);
        /// <summary>
        /// Write a tetin file
        /// </summary>
        /// <param name="tetinFileName"></param>
        /// <returns></returns>
        bool WriteTetin(string tetinFileName);
        /// <summary>
        /// Write a .uns mesh file for all the blocking blocks.
        /// </summary>
        /// <param name="unsMeshFileName">.uns file name</param>
        /// <param name="stat">Exit status will be passed out in this argument</param>
        /// <returns></returns>
        bool WriteUnstructMesh(string unsMeshFileName, ref int stat);
        /// <summary>
        /// Should the topology created in the blocking be exported as an engineering topology.
        /// This will translate into a wire-body and the cross-references of the entities will be dropped.
        /// </summary>
        bool ExportAsEngineeringTopology { get; set; }
        /// <summary>
        /// Get the Icem blocking object that we are using to create the hexa-model.
        /// This is written for a prototype and not supposed to be used by external consumers.
        /// </summary>
        /// <returns></returns>
        Melmedex.Common.Interop.IcemGateway.IIcemHexaBlocking GetIcemHexaBlocking();
        /// <summary>
        /// Get the block faces that have a 2D projection to the provide blkface with dihedral angle <= angle
        /// </summary>
        /// <param name="blkFace">Reference block face</param>
        /// <param name="angle">Angle between the two projected block faces</param>
        /// <returns></returns>
        ICollection<IEvaluation> GetAlignedBlockFaces(IEvaluation blkFace, double angle);
        /// <summary>
        /// Create the vertices of the blocking based on the blocking type i.e. 3D or 2D
        /// </summary>
        void CreateBlockVertices();
        /// <summary>
        /// Create the edges of the blocking based on the blocking type
        /// </summary>
        void CreateBlockEdges();
        /// <summary>
        /// Create the faces of the blocking based on the blocking type
        /// </summary>
        void CreateBlockFaces();
        /// <summary>
        /// Create all volume based blocks in the blocking
        /// </summary>
        void CreateBlockVolumes();
        /// <summary>
        /// Create all the materials as created in Icem.
        /// </summary>
        void CreateBlockMaterials();
        /// <summary>
        /// Update the blocking mesh after one or more block or block entity has been modified. If only block geometry mapping has
        /// been modified, this operation is quick, else mesh will be updated from scratch.
        /// Pass the clipPlanes, if you want to clip blocks in the mesh based on the planes.
        /// </summary>
        /// <param name="clipPlanes">The array of SCGeom planes to clip the mesh</param>
        void UpdateBlockMesh(ICollection<IPlane> clipPlanes = null);
        /// <summary>
        /// Reset all the block entities, their bunching and projections in the blocking. Also update the mesh, if possible.
        /// </summary>
        void ResetBlockEntities();
        /// <summary>
        /// Update all block entities projections in the blocking to mesh geometry.
        /// </summary>
        void UpdateProjectedLocs();
        /// <summary>
        /// Update the edge shape of all block edges with resepct to mesh geometry.
        /// </summary>
        /// <param name="updateAttachedFaces"></param>
        void UpdateProjectedEdgeShape(bool updateAttachedFaces);
        /// <summary>
        /// The array containing list of volume blocks that failed meshing
        /// </summary>
        IList<int> FailedBlockVolumes { get; }
        /// <summary>
        /// The array containing list of face blocks that failed meshing
        /// </summary>
        IList<int> FailedBlockFaces { get; }
        /// <summary>
        /// List of face blocks which meshque indicates that they could be transformed to allquader blocks
        /// </summary>
        IList<int> AllQuadBlockFacesWithTris { get; }
        /// <summary>
        /// List of superblocks that have adjacent super-faces with bad mesh on the periodic boundary
        /// </summary>
        IList<int> PeridocErrorSBlockFaces { get; }
        /// <summary>
        /// List of corners of superblocks that have adjacent super-faces with bad mesh on the periodic boundary
        /// </summary>
        IList<int[]> PeridocErrorSuperFaceCorners { get; }
        /// <summary>
        /// Get the volume block eval associated with a superblock number
        /// </summary>
        /// <param name="superb">The superblock number</param>
        /// <param name="blkVolume">out: the block eval</param>
        /// <returns></returns>
        bool GetBlockVolume(int superb, out IEvaluation blkVolume);
        /// <summary>
        /// Get a 2D face block eval associated with a superblock number and a top option
        /// </summary>
        /// <param name="sbnum">The superblock number</param>
        /// <param name="top">Top/Bottom option</param>
        /// <param name="blkFace">out: The block face eval</param>
        /// <returns></returns>
        bool GetBlockFace(int sbnum, int top, out IEvaluation blkFace);
        /// <summary>
        /// Get a 1D block edge associated with two superblock numbers
        /// </summary>
        /// <param name="start">SourceSuperblock numer</param>
        /// <param name="end">TargetSuperBlock Number</param>
        /// <param name="blkEdge">Out: block edge</param>
        /// <returns></returns>
        bool GetBlockEdge(int start, int end, out IEvaluation blkEdge);
        /// <summary>
        /// Get block vertex associated with a superblock number
        /// </summary>
        /// <param name="sbnum">The superblock number</param>
        /// <param name="blkVertex">out: The block Vertex</param>
        /// <returns></returns>
        bool GetBlockVertex(int sbnum, out IEvaluation blkVertex);
        /// <summary>
        /// Get a block face associated with a set of 4 superblock corner indices
        /// </summary>
        /// <param name="corners">4 superblock indices corresponding to the corners</param>
        /// <param name="blkFace">out: Block face</param>
        /// <returns></returns>
        bool GetSuperBlockFace(int[] corners, out IEvaluation blkFace);
        /// <summary>
        /// Add an icem blocking undo event
        /// </summary>
        void AddUndoAction();
        /// <summary>
        /// The bool chooses the direction: redo when true, undo when false.
        /// </summary>
        void RollBack(bool redo);
        /// <summary>
        /// Begin and end calls are named as a pair around a group of edits. Callers should keep
        /// them balanced.
        /// </summary>
        void UndoGroupBegin();
        void UndoGroupEnd();
        /// <summary>
        /// SuspendUndo and ResumeUndo are named as a pair. IsUndoSuspended reports the current
        /// state.
        /// </summary>
        void SuspendUndo();
        void ResumeUndo();
        bool IsUndoSuspended();
        // Functions to maipulate block blocking entities.
        void SetBlocksActive(int[] superb, bool active, bool addUndo = false);
        /// <summary>
        /// Two separate index arrays are taken here, one for superblocks and one for ublocks.
        /// </summary>
        void SetBlocksLocked(int[] superb, int[] ublocks, bool locked, bool addUndo = false);
        void SetBlockMaterialsActive(String[] matlNames, bool active);
        /// <summary>
        /// Moves the volumes into the material; returns the kernel's error code, 0 on success.
        /// </summary>
        int AddToBlockMaterial(IBlockMaterial blkMatl, ICollection<IBlockVolume> blkVolumes);
        /// <summary>
        /// The color and override flag use ref, not out, so the callee may leave the caller's
        /// values as they were.
        /// </summary>
        void GetBlockMaterialColor(int matlId, ref int color, ref bool overrideColor);
        string SetBlockMaterialName(int matlId, string name);
        void SetBlockMaterialColor(int matlId, int color);
        void UpdateBlockEntsVisibility();
        /// <summary>
        /// Coordinates go in and out as separate doubles rather than a point type, in the same
        /// frame as the inputs.
        /// </summary>
        void ProjectPoint(double pointX, double pointY, double pointZ, out double projX, out double projY, out double projZ);
        /// <summary>
        /// This works like ProjectPoint but takes a hexa vertex number to choose the association.
        /// </summary>
        void ProjectToVertexAssoc(int hexaVertNum, double pointX, double pointY, double pointZ, out double projX, out double projY, out double projZ);
        Matrix GetComponentTransform();
        ICollection<IEvaluation> GetAssociatedDesignEvals(IEvaluation blkEntity);
        ICollection<IEvaluation> GetCompositeSubEvals(IEvaluation desEdge);
        /// <summary>
        /// A size or height is given for each end of the edge, with a growth ratio for each end.
        /// The returned spacings presumably depend on law and nDiv.
        /// </summary>
        double[] GetBunching(string law, int nDiv, double length, double maxSize, double leftHeight, double rightHeight,
                             double leftGrowthRatio, double rightGrowthRatio);
        double[] GetEdgeMeshSpacings(IEvaluation eval);
        void GetLinkedBunchingSourceEdge(IEvaluation eval, out IEvaluation sourceBlkEdge);
        bool MeshComputedFully();
        bool GetPreMeshInfo();
        int GetNumMeshNodes();
        int GetNumNodeElements();
        int GetNumBarElements();
        int GetNumTriElements();
        int GetNumQuadElements();
        int GetNumTetraElements();
        int GetNumPyraElements();
        int GetNumPrismElements();
        int GetNumHexaElements();
        /// <summary>
        /// The total sits alongside the per-type counts. Any code that expects them to agree should
        /// check this against the implementation.
        /// </summary>
        int GetNumElements();
        double GetMinElementQuality();
        /// <summary>
        /// This overload takes no material and returns IMelmedexBlockMesh. The materialId overload
        /// returns IMelmedexRenderMesh instead, so the two are not interchangeable.
        /// </summary>
        IMelmedexBlockMesh GetBlockMesh();
        IMelmedexRenderMesh GetBlockMesh(int materialId);
        /// <summary>
        /// These three methods default materialId to -1. Keep that default the same across all
        /// three so calls made without an argument mean the same thing.
        /// </summary>
        void SetBlockMeshModified(int materialId = -1);
        bool BlockMeshUpToDate(int materialId = -1);
        bool BlockMeshValid(int materialId = -1);
        void SetRegionMeshConfig(bool remove);
        void ResetProgress();
        void Stop();
        /// <summary>
        /// The message is passed by ref and may be replaced with text about the current stage, next
        /// to the returned int.
        /// </summary>
        int GetProgress(ref string message);

        // The block modeler's operations on block entities (what HexaBlocking does for the blocking commands).
        int DeleteBlocks(ICollection<OblaLio.IBlockVolume> blocks);
        int InvertSelectedBlocks(ICollection<OblaLio.IBlockVolume> blocks);
        int FixInvertedBlocks();
        int CheckFixBlocks();
        int MergeBlockings(OblaLio.IBlocking blk2, float rel_toler = 0.01f);
        int MergeBlocks(ICollection<OblaLio.IBlockVolume> blocks, HexaBlockType blockType, bool mappedSwept);
        int MergeBlockFaces(ICollection<OblaLio.IBlockFace> blkFaces);
        int ConvertFaceToMapped(OblaLio.IBlockFace blkFace, ICollection<OblaLio.IBlockVertex> endVertices, ICollection<OblaLio.IBlockVertex> sideVertices);
        int ConvertToSwept(OblaLio.IBlockFace blkFace);
        int ConvertFaceToSemiMapped(OblaLio.IBlockFace blkFace);
        int ConvertFaceToFree(OblaLio.IBlockFace blkFace, bool semiMapped = false);
        int ConvertFaceElementShape(OblaLio.IBlockFace blkFace, string type);
        int ConvertBlockToMapped(OblaLio.IBlockVolume blkVolume);
        int ConvertBlockToFree(OblaLio.IBlockVolume blkVolume);
        int ConvertBlockElementShape(OblaLio.IBlockVolume blkVolume, string type);
        void SetBlockElementOrder(ICollection<OblaLio.IBlockVolume> blkVolumes, bool isQuadratic);
        bool GroupCurvesByAngle(double angle = 10.0);
        bool UpdateBlocking(bool reset_assoc = true, bool move_nodes = true, bool body_wise = true);
        int BreakCompositeEdges(ICollection<OblaLio.INominalEdge> nomEdges, ref ICollection<OblaLio.INominalEdge> nomEdgesRemovedFromCompCurve);
        bool ResetVertexDesignAssoc(OblaLio.IBlockVertex blkVert, int level = 0);
        bool SetFaceDesignAssoc(OblaLio.IBlockFace blkFace, ICollection<IEvaluation> designEvals, bool deleteAssoc = false);
        bool SetEdgeMeshParams(OblaLio.IBlockEdge blkEdge, BriveVik.MeshModeler.AnalysisEdgeControlSizeMode SizeMode, double elementSize, int numDiv, BriveVik.MeshModeler.AnalysisSizeControlBehavior behavior, BriveVik.MeshModeler.AnalysisMeshControlBiasType biasType, BriveVik.MeshModeler.BiasOptions biasOption, double biasFactor, double biasGrowthRate, double leftSpacing, double rightSpacing, double leftGrowthRate, double rightGrowthRate, bool copyToParallelEdges, OblaLio.IBlockEdge sourceBlkEdge, int linkSourceBlkEdge);
        void GetEdgeMeshParams(OblaLio.IBlockEdge blkEdge, ref BriveVik.MeshModeler.AnalysisEdgeControlSizeMode SizeMode, ref double? elementSize, ref int numDiv, ref BriveVik.MeshModeler.AnalysisSizeControlBehavior behavior, ref BriveVik.MeshModeler.AnalysisMeshControlBiasType biasType, ref BriveVik.MeshModeler.BiasOptions biasOption, ref double biasFactor, ref double biasGrowthRate, ref double leftSpacing, ref double rightSpacing, ref double leftGrowthRate, ref double rightGrowthRate);
        void SplitEdgeAutomatic(OblaLio.IBlockEdge blkEdge, HexaEdgeCurveType curveType);
        void AddEdgePoint(OblaLio.IBlockEdge blkEdge, int seg, Point3D splitLoc, HexaEdgeCurveType curveType);
        int ExtrudeBlockFaces(ICollection<OblaLio.IBlockFace> blkFaces, double distance, Direction direction, Point3D endPoint, Point3D center, Point3D OriginPl, Direction dirPl, IEvaluation edgeEval = null, bool do_projection = false, OblaLio.INominalFace upToFace = null, OblaLio.INominalEdge edgePath = null, int nSplits = 0);
        int RevolveBlockFaces(ICollection<OblaLio.IBlockFace> blkFaces, double spinAngle, ILine revolveAxisLine, bool doProjection, int nSplits = 0);
        int SplitUnstructBlockFace(ICollection<OblaLio.IBlockVertex> vertices);
        int SplitEdge(OblaLio.IBlockEdge blkEdge, ICollection<OblaLio.IBlockVolume> blocks, Point3D splitLoc, bool snapVertices);
        int ExtendSplit(OblaLio.IBlockEdge blockEdge, ICollection<OblaLio.IBlockVolume> blocks, bool snapVertices);
        int UnshareEdge(OblaLio.IBlockEdge blockEdge, ICollection<OblaLio.IBlockVolume> blocks);
        int SplitUnstructBlockByEdges(OblaLio.IBlockVolume blockVolume, ICollection<OblaLio.IBlockEdge> blockEdges);
        int SplitUnstructBlockBlendFaces(OblaLio.IBlockVolume blockVolume, OblaLio.IBlockFace[] blockFaces);
        int SplitUnstructBlockBlendAcrossLoops(OblaLio.IBlockVolume blockVolume, ICollection<OblaLio.IBlockEdge> edgeLoop1, ICollection<OblaLio.IBlockEdge> edgeLoop2);
        int DeleteBlockVertices(ICollection<OblaLio.IBlockVertex> blkVerts, ref string errorMessage);
        int DeleteStation(ICollection<OblaLio.IBlockVertex> blkVerts, bool mergeToAverage, ref string errorMessage);
        int MergeVerticesTolerance(ICollection<OblaLio.IBlockVertex> blkVerts, double mergeTolerance, ref string errorMessage);
        int MergeVertices(ICollection<OblaLio.IBlockVertex> blkVerts, bool mergeToAverage, bool propagateMerge, ref string errorMessage);
        int AlignBlockVertices(ICollection<OblaLio.IBlockVertex> blockVertices, ICollection<IEvaluation> referenceObjects, AlignVerticesType alignType);
        int SetPeriodicNodes(OblaLio.IBlockVertex node1, OblaLio.IBlockVertex node2);
        void GetFaceSizeControls(OblaLio.IBlockFace blkFace, ref double? elementSize, ref double? growthHeight, ref double? growthRate);
        void SetFaceSizeControls(OblaLio.IBlockFace blkFace, double elementSize, double growthHeight, double growthRate);
        int CreateBlockMaterial(ICollection<OblaLio.IBlockVolume> blkVolumes, ref OblaLio.IBlockMaterial blkMatl);
        int CreateBlockFromFaces(ICollection<OblaLio.IBlockFace> blockFaces, bool snapAssociation);
        int CreateBlockFromVertices(OblaLio.IBlockVolume blockVolume, ICollection<OblaLio.IBlockVertex> blockVertices, bool snapAssociation = true);
        int CreateOGrid(ICollection<IEvaluation> blkEvals, double offset = 1.0f, bool isAbsolute = false, bool linkShape = false);
        int ModifyOGrid(ICollection<IEvaluation> blkEvals, double offset = 1.0, bool isAbsolute = false);
        void SetVertexLocation(OblaLio.IBlockVertex blkVertex, Point3D newLoc, bool updateDisplay = true, bool moveDependent = true, bool doDirectedProj = false);
        int SplitUnstructBlockImprintLoop(ICollection<OblaLio.IBlockFace> blkFaces, ICollection<OblaLio.IBlockEdge> blockEdges, OblaLio.IBlockVertex vtx1, OblaLio.IBlockVertex vtx2, Direction? specifiedDir, bool snapAssociations);
        int ImprintLoop(ICollection<OblaLio.IBlockEdge> blkEdges, ICollection<OblaLio.IBlockFace> blkFaces, Direction? specifiedDir);
        void SetFaceMatchParams(ICollection<OblaLio.IBlockFace> highFaces, ICollection<OblaLio.IBlockFace> lowFaces, double angle, Point3D basePoint, Vector axisVector);
    }  // end of IHexaBlocking

    public enum InflationMode
    {
        ApplyParams,
        Create,
        Update,
        Delete,
        RemoveAll,
        // The block modeler's inflation modes (091 HexaBlocking.UpdateInflation): none only applies (validates) the
        // parameters, creating 3D layers is Create; the 2D regrow and the regrow of the blocking first are their
        // own (appended).
        None = ApplyParams,
        Create3D = Create,
        Grow2D = 5,
        RegrowBlockingFirst = 6
    }

    /// <summary>
    /// The callback used for telling us if we got interrupted.
    /// </summary>
    /// <returns></returns>
    public delegate bool Interrupted();

    /// <summary>
    /// VCorner is -1, below VSide (0) and VEnd (1), so code relying on 0 as a default gets VSide,
    /// not VCorner.
    /// </summary>
    public enum MappedFaceVertexType
    {
        VCorner = -1,
        VSide = 0,
        VEnd = 1,
    }

    /// <summary>
    /// Automatic comes after the explicit mapping kinds, so its implicit number is 5.
    /// </summary>
    public enum MappingType
    {
        None,
        Standard,
        Aggressive,
        Cartesian,
        ThinSweep,
        Automatic,
        // The add-mesh panel's spellings: no geometry mapping, automatic mapping of edges, the standard
        // sweep and remapping.
        NoGeometryMapping = None,
        AutoMappingEdges = Automatic,
        SweepAndRemapping = Standard,
        // The block modeler's mapping types (091 HexaBlocking.CreateMultiZoneBlocking, appended): multizone, swept
        // from a sketch, swept volume, single.
        MultiZone = 6,
        SweptSketch = 7,
        SweptVolume = 8,
        Single = 9
    }

    public enum OGridLayerMethod
    {
        Relative,
        Absolute,
        // The O-grid script's spelling of an absolute offset: a layer thickness (a length).
        LayerThickness = Absolute
    }

    public enum OGridMethodType
    {
        Create,
        Modify
    }

    public enum SourceEdgeBunchingOptions
    {
        Copy,
        Link,
        LinkIfPossible,
        // The size tool's toggle: on copies the source edge's bunching, off takes none (appended).
        On = Copy,
        Off = 3
    }

    public enum SplitFreeBlockMethodType
    {
        AtEdgeLocation,
        AtEdges,
        BlendAcrossLoops,
        FromProjections,
        ExtendEdge
    }

    /// <summary>
    /// The first five members take implicit values 0 to 4. MTSemiStructured is set to 6, so 5 has
    /// no member and casting 5 gives an unnamed value.
    /// </summary>
    public enum SurfaceMeshType
    {
        MTTris,
        MTSTL,  // Tri
        MTQuads,  // now also Allquad.
        MTQuadsAndTris,
        MTQuadsAndOneTri,
        MTSemiStructured = 6,
        // The engine surface types the block modeler folds the mapped-mesh methods onto (091 HexaBlocking, appended).
        Free = 7,
        Pave = 8,
        Stitch = 9,
        Map = 10,
    }

    /// <summary>
    /// The values 1, 2, 5 and 9 leave gaps, so 0 (the default) and numbers such as 3 match no
    /// member. Check with Enum.IsDefined when converting from integers.
    /// </summary>
    public enum UBlockType
    {
        UBHexCore = 1,
        UBHexDom  = 2,
        UBTGrid   = 5,
        UBTGridNew = 9,
    }

    #endregion
} // namespace OblaLio.BlockModeler
