/*
 * Manages a hexa blocking's link to a local or remote blocking server, finds the blocking's block
 * entities, and maps its bodies to part references. InitBlkServer chooses the server path and
 * fills icemHexaBlocking and partManager. StartBlkServer marks a remote server as started, and
 * CloseBlkServer releases the service only after such a start. PostReadBlocking and
 * PostReadMelmedexModeler rebuild state after a document read. They store the definition and
 * managers, clear the cached blocking so ScmBlocking resolves it again, derive transformToMaster
 * and reload the document-to-project map. GetPartRefsPerInstance walks the occurrences of the
 * blocking's parent part and groups part references into one list per occurrence.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Melmedex.Common.Interop.DSPartMgr;
using Melmedex.Common.Interop.HydraMesh;
using Melmedex.Common.Interop.IcemGateway;
using OblaLio;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.BlockModeler
{

    // ------------------------------------------------------------------
    // Class HexaBlocking
    // ------------------------------------------------------------------
    public partial class HexaBlocking : IHexaBlocking
    {
        /// <summary>
        /// Only forwards to the constructor. serverType defaults to Local, so a remote server must
        /// be asked for explicitly.
        /// </summary>
        public static HexaBlocking Create(ILorlaLin meshModeler, Interrupted inter, BlockingServerType serverType = BlockingServerType.Local)
        {
            return new HexaBlocking(meshModeler, inter, serverType);
        }

        /// <summary>
        /// PostReadMelmedexModeler scans this map for region-mesh recovery. A null value makes that
        /// method return before any region-mesh work.
        /// </summary>
        public IDictionary<IMelmedexPartReference, Set<IMelmedexTopologyReference>> ScopedBodyRefsByPartRef
        {
            get { return scopedBodyRefsByPartRef; }
            set { scopedBodyRefsByPartRef = value; }
        }
        /// <summary>
        /// PostReadMelmedexModeler fills this from MeshModeler.RegionMeshConfig when it is null. It
        /// clears it again when advanced tools are enabled and no body needs recovery.
        /// </summary>
        public IRegionMeshConfig RegionMeshConfig
        {
            get
            {
                return regionMeshConfig;
            }
            set
            {
                regionMeshConfig = value;
            }
        }
        public IDictionary<IMelmedexPartReference, Set<IMelmedexTopologyReference>> ModifiedRegionMeshBodyRefsByPartRef
        {
            get
            {
                return modifiedRegionMeshBodyRefsByPartRef;
            }
            set
            {
                modifiedRegionMeshBodyRefsByPartRef = value;
            }
        }

        public bool MeshWasRegenerated
        {
            get { return meshWasRegenerated; }
        }

        // -------------------------------------------
        // Methods Used by the Blocking Add-In Project
        // -------------------------------------------
        public ICollection<INominalBody> GetBodiesWithFailedMesh()
        {
            // Returns the field itself, so adding to the result changes this blocking's
            // failed-body list.
            return bodiesWithFailedMesh;
        }
        public bool IsBodyWithFailedMesh(INominalBody nomBody)
        {
            // Compares masters rather than the objects themselves. An occurrence and its master,
            // or two occurrences of one master, therefore count as the same failed body.
            INominalBody bodyLook = Occurrence.GetMaster<INominalBody>(nomBody);
            foreach (INominalBody failedBody in bodiesWithFailedMesh)
            {
                if (Occurrence.GetMaster<INominalBody>(failedBody) == bodyLook)
                    return true;
            }
            return false;
        }
        public void AddBodyWithFailedMesh(INominalBody bodyWithFailedMesh)
        {
            // Because IsBodyWithFailedMesh compares masters, storing one occurrence here also
            // makes every other occurrence of the same master report as failed.
            bodiesWithFailedMesh.AddUnique(bodyWithFailedMesh);
        }
        public IPmPartMgr PartManager
        {
            get
            {
                return partManager;
            }
        }
        public BlockingServerType BlockingServerType
        {
            get { return blkServerType; }
        }
        public bool StartBlkServer()
        {
            // Only the remote type starts a server here. For a local type the call returns
            // blkServerStarted unchanged.
            if (blkServerType == BlockingServerType.Remote)
            {
                icemMeshService.StartAnsBlockingServer();
                blkServerStarted = true;
            }
            return blkServerStarted;
        }
        public void TerminateAnsBlockingServerRemote()
        {
            // The null check covers the state CloseBlkServer leaves behind, so calling this after
            // a close does nothing.
            if (blkServerType == BlockingServerType.Remote && icemMeshService != null)
                icemMeshService.TerminateAnsBlockingServerRemote();
        }
        public bool BlkServerStarted
        {
            get { return blkServerStarted; }
        }

        public string RemoteServer
        {
            get { return remoteServer; }
            set { remoteServer = value; }
        }

        public void InitBlkServer(UInt32 clsctx = 4, bool connectToExisting = false)
        {
            // Any context value except 16 takes the local branch and creates the blocking through
            // the mesh service. 16 takes the remote branch, which falls back to an in-process
            // object when no server name is set.
            if (clsctx != 16)
            {
                // local ICEMCFD Blocking Server 
                icemMeshService.CreateIcemHexaBlocking(clsctx, out icemHexaBlocking, out partManager);
            }
            else
            {
                // remote ICEMCFD blocking server
                string scmPartName = CaptionHelper.GetName(ScmBlocking.Parent, true);
                // Combines the document file name with the blocking's parent part name. For
                // example, file "Model" and part "Part1" give "Model-Part1", so connecting and
                // registering use the same name for the same document and part.
                string icepakMshShareName = Path.GetFileName(DocumentFileName(false)) + "-" + scmPartName;
                if (RemoteServer == null || RemoteServer == string.Empty)
                {
                    // A null or empty server name downgrades the type to Local. StartBlkServer and
                    // TerminateAnsBlockingServerRemote then skip the remote service.
                    blkServerType = BlockingServerType.Local;
                    icemHexaBlocking = new IcemHexaBlocking();

                    // Takes the part manager from the model manager only when one is set;
                    // otherwise partManager keeps its earlier value.
                    if (modelManager != null) 
                        partManager = modelManager.PartManager;
                }
                else
                {					
                    // The order is: set the server name, optionally join an existing share, create
                    // the blocking objects, then register a share only when not joining one.
                    icemMeshService.SetBlockingRemoteServer(RemoteServer);
                    if (connectToExisting)
                    {
                        icemMeshService.ConnectToBlockingShare(icepakMshShareName);
                    }
                    ProjectedEdgeShapeFlag = 0;	// don't allow edge shape projection on remote
                    icemMeshService.CreateIcemHexaBlocking(clsctx, out icemHexaBlocking, out partManager);
                    // Registration happens only for a fresh server and only after the blocking
                    // object exists. A joining session reuses the share it connected to.
                    if (!connectToExisting)
                    {
                        icemMeshService.RegisterToBlockingShare(icepakMshShareName);
                    }
                }
            }
        }
        public void CloseBlkServer()
        {
            // Nothing is released unless the server was started. After a local InitBlkServer the
            // service and the blocking object are therefore kept.
            if (blkServerStarted)
            {
                if (icemMeshService != null)
                {
                    icemMeshService.CloseAnsBlockingServer();
                }
                // After this icemMeshService is null, so InitBlkServer and StartBlkServer need a
                // new service before the object is used again.
                blkServerStarted = false;
                icemMeshService = null;
                icemHexaBlocking = null;
            }
            return;
        }
        public bool BlockingLite()
        {
            // Lite mode turns off projected edge shapes, the same setting used for remote servers.
            // Returning true makes PostReadMelmedexModeler stop before part manager setup.
            if (IncubatorOptions.BlockingLite)
            {
                // Block lite
                this.ProjectedEdgeShapeFlag = 0;

                return true;
            }
            return false;
        }
        /// <summary>
        /// These lists are get-only, so they can be assigned only in a constructor; callers change
        /// their contents rather than replace them.
        /// </summary>
        public IList<int> FailedBlockVolumes { get; }
        public IList<int> FailedBlockFaces { get; }
        public IList<int> AllQuadBlockFacesWithTris { get; }
        public IList<int> PeridocErrorSBlockFaces { get; }
        public IList<int[]> PeridocErrorSuperFaceCorners { get; }
        /// <summary>
        /// Each entity getter turns a table lookup into the shared IEvaluation out parameter. On a
        /// miss the out value is forced to null, whatever the table wrote.
        /// </summary>
        public bool GetBlockVolume(int superb, out IEvaluation blkVolume)
        {
            IBlockVolume blockVolumeLook = null;
            bool val = blockVolumeTable.GetBlockVolume(superb, out blockVolumeLook);
            blkVolume = val ? blockVolumeLook : null;
            return val;
        }

        /// <summary>
        /// Super block faces are keyed by a corner-index array. GetBlockFace below is keyed by
        /// block number and a topology index, with the middle argument fixed at 0.
        /// </summary>
        public bool GetSuperBlockFace(int[] corners, out IEvaluation blkFace)
        {
            IBlockFace blockFaceLook = null;
            bool val = blockFaceTable.GetBlockFace(corners, out blockFaceLook);
            blkFace = val ? blockFaceLook : null;
            return val;
        }
        public bool GetBlockFace(int sbnum, int top, out IEvaluation blkFace)
        {
            IBlockFace blockFaceLook = null;
            bool val = blockFaceTable.GetSUBlockFace(sbnum, 0, top, out blockFaceLook);
            blkFace = val ? blockFaceLook : null;
            return val;
        }
        /// <summary>
        /// Unlike the other getters, an edge the table finds but returns as null still gives false,
        /// so true always comes with a non-null edge.
        /// </summary>
        public bool GetBlockEdge(int start, int end, out IEvaluation blkEdge)
        {
            IBlockEdge blockEdgeLook = null;
            blkEdge = null;
            if (!blockEdgeTable.GetBlockEdge(start, end, out blockEdgeLook))
                return false;
            blkEdge = blockEdgeLook;
            return blkEdge != null;
        }
        public bool GetBlockVertex(int sbnum, out IEvaluation blkVertex)
        {
            IBlockVertex blockVertexLook = null;
            bool val = blockVertexTable.GetBlockVertex(sbnum, out blockVertexLook);
            blkVertex = val ? blockVertexLook : null;
            return val;
        }
        /// <summary>
        /// Returns true only when the blocking's bodies come from two or more master parts and two
        /// occurrences of those parts under the root have different transforms from master. For
        /// example, bodies from parts A and B, with A at identity and B moved, give a first
        /// transform from whichever occurrence is met first. The first occurrence met with a
        /// different transform then returns true.
        /// </summary>
        public bool MixedComponentTransform()
        {
            IPart partMaster = null;
            ICollection<IPart> compMasters = new List<IPart>();
            Matrix transformFirst = null;

            // Determine which parts(s) the blocking bodies come from
            foreach (INominalBody nbody in ScmBlocking.Bodies)
            {
                // Parts are collected through each body's master parent, so several occurrences of
                // one part count once.
                IPart part = Occurrence.GetMaster<INominalBody>(nbody).Parent;
                if (partMaster == null)
                {
                    partMaster = part;
                    compMasters.AddUnique(part);
                }
                else if (part != partMaster)
                {
                    compMasters.AddUnique(part);
                }
            }
            // If bodies only come from on part, then no need to do transform checking/ no need to worry
            if (compMasters.Count <= 1)
                return false;

            // Now determine if occurrences are different
            // If Model manager loaded, the blocking composite edges will be for the occurrences
            IPart rootPart = ScmBlocking.Parent;
            foreach (IPart partOcc in rootPart.WalkParts)	// Note: IPartOcc is derived from IPart
            {
                // Every occurrence of any collected master is compared with the first one seen,
                // including repeated occurrences of the same master.
                IPart partMasterOcc = Occurrence.GetMaster<IPart>(partOcc);
                if (compMasters.Contains(partMasterOcc))
                {
                    Matrix transformOcc = ComponentHelper.GetMatrix(OccurrenceTransform.GetTransformFromMaster(partOcc));
                    if (transformFirst == null)
                        transformFirst = transformOcc;
                    // If any instance transform is different, then there is a mixture and we need to identify
                    else if (transformFirst != transformOcc)
                    {
                        return true;
                    }
                }
            }

            // Reached when all matching occurrences share one transform, or when none were found.
            return false;
        }

        // -------------------------------
        // Post Read Creation of HexaBlock
        // -------------------------------
        public void PostReadBlocking(IBlockingDef blkDef, ICyroTra cyroTra, ILorlaLin lorlaLin, bool undoRedo = false)
        {
            scmBlkDef = blkDef;
            // Clearing the cache first makes the ScmBlocking getter resolve the blocking from the
            // new definition's document instead of returning the old object.
            scmBlkMaster = null;
            scmBlkMaster = ScmBlocking;
            modelManager = cyroTra;
            meshModeler = lorlaLin;

            // transformToMaster is replaced only for a non-identity part transform; an identity
            // leaves any earlier value in place. This method can only raise MixedTransform, never
            // lower it.
            Matrix transform = scmBlkDef.MelmedexPartTransform;
            if (transform != Matrix.Identity)
                transformToMaster = transform.Inverse;

            // Look if we have a mixture of Component Instance transforms
            if (MixedComponentTransform())
                MixedTransform = true;

            // build blocking doc to proj map
            LoadDocMapFromProj();

            // Dimension and type are set after the map is loaded and before composite edges are
            // built from the root part.
            SetBlockingDimension();
            SetBlockingTypeFromIndices();

            ExportAsEngineeringTopology = ScmBlocking.ExportAsEngineeringTopology;

            // The root part is evaluated in the context of the definition's document. Composite
            // edges are rebuilt only when that evaluation gives a part.
            IDocument doc = ScmBlockingDef.Document;
            IEvalContext context = DocManager.Instance.GetContext(doc);
            IPart rootPart = ScmBlockingDef.Parent.GetEvaluation(context) as IPart;
            if (rootPart != null)
                compEdgeTable.BuildCompositeEdges(rootPart);

            //populate block composite edges from blocking data
            if (!undoRedo)
                UpdateCompositeEdges();

            // During undo/redo the composite edges are rebuilt but not refilled from blocking
            // data. The default ASF mesh file is reset in both cases.
            SetASFMeshFileToDefault();

        }

        // ---------------------------------
        // Post Read Creation of HexaModeler
        // ---------------------------------
        public void PostReadMelmedexModeler(IBlockingDef blkDef, ICyroTra cyroTra, ILorlaLin lorlaLin, IBlockModeler blockModeler, IPart rootPart, bool restoreRegionMesh = true)
        {
            // Restores the same state as PostReadBlocking. Without a model manager it returns
            // right after storing the inputs, leaving transformToMaster and the document map
            // untouched.
            scmBlkDef = blkDef;
            scmBlkMaster = null;
            scmBlkMaster = ScmBlocking;
            modelManager = cyroTra;
            meshModeler = lorlaLin;
            if (modelManager == null)
                return;

            // Get the transform that is was used to generate
            Matrix transform = scmBlkDef.MelmedexPartTransform;
            if (transform != Matrix.Identity)
                transformToMaster = transform.Inverse;

            // In lite mode the method stops here: no graphics update, map load or part manager
            // setup happens.
            if (BlockingLite())
                return;

            // With no bodies to block, the blocking is queued on the block modeler for a graphics
            // update.
            if (BodiesToBlock == null)
                blockModeler.BlockingToUpdateGraphics.AddUnique(scmBlkMaster);

            // Build the blocking doc to proj map
            if (docProjTopoMap == null || docProjTopoMap.IsEmpty())
                LoadDocMapFromProj();

            // The document map was reloaded above only when missing or empty, unlike
            // PostReadBlocking, which always reloads it. Part manager setup then receives
            // BodiesToBlock, which may be null.
            SetupPartManagerInfo(BodiesToBlock, rootPart);

            // A false restoreRegionMesh skips both the recovery scan and TransferToRegionMesh.
            if (!restoreRegionMesh)
                return;

            // For doing the recovery regeneration mesh with regional mesh options
            // Look for blocking body references for which there are region mesh sizing
            if (ScopedBodyRefsByPartRef == null)
                return;

			// The mesh modeler's config is used only when none is held, so a config set before
			// this call is kept.
			if (RegionMeshConfig == null)
			{
				RegionMeshConfig = MeshModeler.RegionMeshConfig;
			}
                        
			// Builds a filtered copy of ScopedBodyRefsByPartRef that keeps only the bodies
			// IsBodyWithBlockingRegionMesh accepts, grouped under the same part reference. For
			// example, part P with bodies b1 and b2, where only b2 has region mesh sizing, gives
			// {P: {b2}}. A part with no such body gets no key.
			IDictionary<IMelmedexPartReference, Set<IMelmedexTopologyReference>> regionMeshBodyRefsByPartRefForRecovery = new Dictionary<IMelmedexPartReference, Set<IMelmedexTopologyReference>>();
			foreach (KeyValuePair<IMelmedexPartReference, Set<IMelmedexTopologyReference>> kvp in ScopedBodyRefsByPartRef){
				IMelmedexPartReference ansPartRef = kvp.Key;
				foreach (IMelmedexTopologyReference ansBodyRef in kvp.Value){
					if (IsBodyWithBlockingRegionMesh(ansBodyRef, ansPartRef)){

						if (regionMeshBodyRefsByPartRefForRecovery.ContainsKey(ansPartRef)){
							regionMeshBodyRefsByPartRefForRecovery[ansPartRef].AddUnique(ansBodyRef);
						}
						else{
							Set<IMelmedexTopologyReference> bodyRefsSet = new Set<IMelmedexTopologyReference>();
							bodyRefsSet.Add(ansBodyRef);
                            regionMeshBodyRefsByPartRefForRecovery.Add(ansPartRef, bodyRefsSet);
						}
					}					
				}
			}
			// If any body was kept, the recovery-wait state is shown with the filtered map.
			// Otherwise the region mesh is transferred directly, unless advanced tools are on.
			if (!regionMeshBodyRefsByPartRefForRecovery.IsEmpty())
			{
				// pop up a warning and tell the user that it will take a while to regenerate the mesh
				// with the Blocking's Region Mesh parameters
				UpdateBlockingRegionMeshDisplay(MelmedexMeshState.RecoveryWaitForBlockingRegionMesh, regionMeshBodyRefsByPartRefForRecovery);
			}

			else
			{
				// Without advanced tools the blocking is transferred to region mesh under
				// rootPart, and the warning text the transfer produces is discarded.
				if (!OblaLio.UserSettings.Default.BlockingSettings.EnableAdvancedTools)
				{
					if (scmBlkMaster != null)
					{
						string warning = string.Empty;
						TransferToRegionMesh(rootPart, ref warning, true);
					}
				}
				else
				{
					// Reset variables which may be populated in a previous session
					RegionMeshConfig = null;
				}
			}
		}

        // -------------------------------------
        // Merging same material blockings
        // -------------------------------------
        public int MergeBlockings(IBlocking blk2, float rel_toler = 0.01f)
        {
            // merge_code starts at 0 and is passed by reference to the server merge. Only a result
            // of 0 triggers the local follow-up, and the code is returned either way.
            int merge_code = 0;
            // blk2.GetHexaBlocking() must give a HexaBlocking, because the cast result is used
            // without a null check.
            HexaBlocking blk1HexBlocking = blk2.GetHexaBlocking() as HexaBlocking;

            icemHexaBlocking.MergeBlockings(blk1HexBlocking.icemHexaBlocking, rel_toler, ref merge_code);

            if (merge_code == 0)
            {
                // If either side has a non-identity transform, the merged blocking is marked
                // mixed, because one transformToMaster no longer describes both. For example, this
                // blocking at identity and blk2 moved give MixedTransform true.
                if (this.TransformToMaster != Matrix.Identity || blk1HexBlocking.TransformToMaster != Matrix.Identity)
                    this.MixedTransform = true;
                // The other blocking's document map is merged in first; block entities and
                // composite edges are then refreshed from the merged server blocking.
                this.docProjTopoMap.Merge(blk1HexBlocking.docProjTopoMap);
                UpdateBlockEntities();
                UpdateCompositeEdges();
            }
            return merge_code;
        }

        /*==================*/
        /* Blocking methods */
        /*==================*/
        #region Blocking methods

        //***********************************************************************
        // HexaBlocking Member Function: ModelManager
        // Returns: The managed interface for the SCmechanica ModelManager
        //***********************************************************************

        // The corresponding Melmedex Model Manager
        public ICyroTra ModelManager
        {
            get { return modelManager; }
            set { modelManager = value; }
        }
        //***********************************************************************
        // HexaBlocking Member Function: ILorlaLin
        // Returns: The managed interface for ILorlaLin
        //***********************************************************************

        public ILorlaLin MeshModeler
        {
            get { return meshModeler; }
            set { meshModeler = value; }
        }

        // The Scm Blocking (may return null)
        internal IBlockingDef ScmBlockingDef
        {
            get
            {
                // Prefers the live blocking's definition while that blocking exists and is not
                // deleted. Otherwise it falls back to the definition stored at post-read or
                // update. The cast to IDeleteStateProvider is used without a check.
                if (scmBlkMaster != null && !((scmBlkMaster as IDeleteStateProvider).IsDeleted))
                    return scmBlkMaster.Definition as IBlockingDef;
                return scmBlkDef;
            }
        }

        /// <summary>
        /// Switches to the new blocking and its definition, then clears and reloads the document
        /// map and resets block entities. The argument must be non-null, since its Definition is
        /// read at once.
        /// </summary>
        public void UpdateScmBlockingMaster(IBlocking newscmBlkMaster)
        {
            scmBlkMaster = newscmBlkMaster;
            scmBlkDef = newscmBlkMaster.Definition as IBlockingDef;
            docProjTopoMap.Reset();
            this.LoadDocMapFromProj();
            ResetBlockEntities();
        }

        // The Scm Blocking (may return null)
        public IBlocking ScmBlocking
        {
            // Returns the cached blocking when set. Otherwise it evaluates the stored definition
            // in its document's context, giving null when the definition, document or context is
            // missing. The evaluated result is not cached.
            get
            {
                if (scmBlkMaster != null)
                {
                    return scmBlkMaster;
                }
                if (scmBlkDef == null)
                    return null;
                IDocument doc = scmBlkDef.Document;
                if (doc == null)
                    return null;
                IEvalContext context = DocManager.Instance.GetContext(doc);
                if (context == null)
                    return null;
                return scmBlkDef.GetEvaluation(context);
            }
            set { this.scmBlkMaster = value; }
        }
        public Matrix TransformToMaster
        {
            get { return transformToMaster; }
            set { transformToMaster = value; }
        }
        public bool MixedTransform
        {
            get { return mixedTransform; }
            set { mixedTransform = value; }
        }

        // The CG transform that will transform the master blocking to this blocking (accounting for moved/transformed parts)
        public Matrix GetComponentTransform(IBlocking blockingInstance)
        {
            // Starts from identity and changes only when the blocking's parent part has a
            // component parent. The component's transform from master is then used, combined with
            // transformToMaster when the cached blocking's part transform is non-null. Without a
            // component parent, identity is returned whatever transformToMaster holds.
            IPart blockingOcc = blockingInstance.Parent;
            Matrix compTransform = Matrix.Identity;
            IPart parentComp = blockingOcc.ComponentParent as IPart;
            if (parentComp != null)
            {
                // Automatic transformation (due to moved part)
                compTransform = TransformOcc.GetTransformFromMaster(parentComp);
                blockingInstance = scmBlkMaster as IBlocking;
                if (blockingInstance.MelmedexPartTransform != null)
                    compTransform = compTransform * this.transformToMaster;
            }
            return compTransform;
        }
        public Matrix GetComponentTransform()
        {
            // Uses the cached master blocking, which must be set because the overload reads its
            // Parent.
            return GetComponentTransform(scmBlkMaster);
        }

        // Get the body(s) for this blocking
        public ICollection<INominalBodyDef> Bodies
        {
            get
            {
                // Resolves each body moniker against the definition's document. Only monikers that
                // resolve with NoError to a nominal body definition are kept; the rest are skipped
                // without error. A new list is built on each access.
                ICollection<INominalBodyDef> nbodyDefsLook = new List<INominalBodyDef>();
                foreach (IMoniker<INominalBody> nbody in ScmBlockingDef.Bodies)
                {
                    IDefinition nominalBody;
                    ExplicitMonikerResolveStatus status = Moniker.TryResolveDefinition(nbody, ScmBlockingDef.Document, out nominalBody);
                    if (nominalBody != null || status != ExplicitMonikerResolveStatus.NotInContext)
                        if (status == ExplicitMonikerResolveStatus.NoError)
                        {
                            INominalBodyDef nbodyDef = nominalBody as INominalBodyDef;
                            if (nbodyDef != null)
                                nbodyDefsLook.Add(nbodyDef);
                        }
                }
                return nbodyDefsLook;
            }
        }
        /// <summary>
        /// Returns one list of part references per matching occurrence of the blocking's parent
        /// part, or null when there are no bodies. A non-null scopedBodies replaces the blocking's
        /// own bodies even when it is empty, and an empty one gives null.
        /// </summary>
        public ICollection<ICollection<IMelmedexPartReference>> GetPartRefsPerInstance(IPart rootPart, ICollection<INominalBody> scopedBodies = null, bool getAllOccurences = true)
        {
            ICollection<INominalBody> bodiesLook = null;
            if (scopedBodies != null)
                bodiesLook = scopedBodies;
            else if (this.Bodies.Count > 0)
            {
                bodiesLook = new List<INominalBody>();
                foreach (INominalBodyDef nbodyDef in this.Bodies)
                {
                    // Each body definition is evaluated in the context of its own document.
                    INominalBody nbody = nbodyDef.GetEvaluation(DocManager.Instance.GetContext(nbodyDef.Document));
                    bodiesLook.Add(nbody);
                }
            }
            if (bodiesLook == null || bodiesLook.Count == 0)		// Must be the blocking body(ies) now deleted (we had a failed-body blocking/no bodies blocking)
            {
                // No bodies for this blocking (C.G. If Blocking removed from the W. Tree
                // No partRef
                return null;
            }

            // Occurrences are matched through the master of the blocking's parent part.
            IPart blockingOcc = this.ScmBlocking.Parent;
            IPart blockingOccMaster = Occurrence.GetMaster<IPart>(blockingOcc);

            // Walk the root part to get all the parts which are the blocking's parent or
            // a master for one of the blocking's parents
            Set<IPart> parts = new Set<IPart>();
            bool blockingBodyDeleted = false;
            // Collects only IPartOcc parts whose master equals that master. With getAllOccurences
            // false the walk stops at the first one found.
            foreach (IPart nextPart in rootPart.WalkParts)
            {
                if ((Occurrence.GetMaster<IPart>(nextPart) == blockingOccMaster) && nextPart is IPartOcc)
                {
                    parts.AddUnique(nextPart);
                    if (!getAllOccurences)
                        break;
                }
            }

            // With no matching occurrence, the master itself is the single entry and the
            // first-list branch below runs. Otherwise blockingBodyDeleted is set to true and the
            // per-occurrence branch runs.
            if (parts.IsEmpty())
            {
                // This happens on blocking delete operation
                // NOTE: IPartOcc derived from IPart
                parts.AddUnique(blockingOccMaster);
            }
            else
                blockingBodyDeleted = true;

            // Make the return value a list with size equal to number of parts found above
            ICollection<ICollection<IMelmedexPartReference>> partRefListRet = new List<ICollection<IMelmedexPartReference>>();
            // Adds one empty list per entry in parts, so the result always starts with at least
            // one list.
            for (int i = 0; i < parts.Count ; i++)
            {
                ICollection<IMelmedexPartReference> partRefList = new List<IMelmedexPartReference>();
                partRefListRet.Add(partRefList);
            }

            // Mapping of nominal bodies in instanced parts to part references.
            // If the body is not instanced all we're gonna have is the part reference that we
            // already have through the query. However, if the body is instanced, we will not have
            // all the part references in the results.
            // In this case, we will need to go to parent parts and add the unique parts references 
            ICollection<IMelmedexTopologyReference> bodyRefs = modelManager.QueryHelper.GetAllBodyTopologyReferences();

            // Groups every body reference known to the model manager under its master nominal
            // body, so any occurrence can later be found from the master. For example, two
            // occurrences of body B give {master(B): {ref1, ref2}}. References that do not
            // evaluate to a nominal body are dropped.
            IDictionary<INominalBody, ICollection<IMelmedexTopologyReference>> nbodyToBodyRefsMap = new Dictionary<INominalBody, ICollection<IMelmedexTopologyReference>>();
            foreach (IMelmedexTopologyReference bodyRef in bodyRefs)
            {
                INominalBody nbodyTmp = modelManager.QueryHelper.GetEvaluationFromTopologyReference(bodyRef) as INominalBody; // = corresponding nominal body
                if (nbodyTmp != null)
                {
                    INominalBody nGeomMaster = Occurrence.GetMaster<INominalBody>(nbodyTmp);
                    if (nbodyToBodyRefsMap.ContainsKey(nGeomMaster))
                    {
                        nbodyToBodyRefsMap[nGeomMaster].AddUnique(bodyRef);
                    }
                    else
                    {
                        Set<IMelmedexTopologyReference> newCollection = new Set<IMelmedexTopologyReference>() { bodyRef };
                        nbodyToBodyRefsMap.Add(nGeomMaster, newCollection);
                    }
                }
            }

            // For each body, the master body and the master of its parent part are the keys for
            // every fallback below.
            foreach (INominalBody nbody in bodiesLook)
            {
                INominalBody nbodyMaster = Occurrence.GetMaster<INominalBody>(nbody);
                IPart parentPartMaster = Occurrence.GetMaster<IPart>(nbody.Parent);
                IMelmedexTopologyReference foundBodyRef = null;
                IMelmedexPartReference partRef = null;
                // First branch: no occurrence was collected, so every part reference found goes
                // into the first list.
                if (!blockingBodyDeleted)
                {
                    // Fallbacks in order: the master's own moniker, then an equivalent occurrence
                    // in any IPartOcc under the blocking's parent, then any body under it with the
                    // same master, then the grouped map filtered by parent master part. A body no
                    // route finds is skipped.
                    foundBodyRef = modelManager.QueryHelper.GetTopologyReferenceFromMoniker(nbodyMaster.Moniker);
                    // if body and root part are the same then probably the part is loaded as component in the workbench
                    // because we query the model manager and it returns nothing
                    if (foundBodyRef == null)
                    {
                    	foreach (IPart nextPartOcc in blockingOcc.WalkParts)
                        {
                            if (nextPartOcc is IPartOcc part)
                            {
                                INominalBody nbodyOcc = part.GetEquivalentOccurrence<INominalBody>(nbodyMaster);
                                if (nbodyOcc != null)
                                {
                                    foundBodyRef = modelManager.QueryHelper.GetTopologyReferenceFromMoniker(nbodyOcc.Moniker);
                                    if (foundBodyRef != null)
                                        break;
                                }
                            }
                        }
                        // this may probably happen on meaning a body more than once.
                        if (foundBodyRef == null)
                        {
                        	foreach (INominalBody nextBodyOcc in blockingOcc.WalkAllBodies)
                            {
                                if (nextBodyOcc != null)
                                {
                                    if (Occurrence.GetMaster<INominalBody>(nextBodyOcc) == nbodyMaster)
                                    {
                                        foundBodyRef = modelManager.QueryHelper.GetTopologyReferenceFromMoniker(nextBodyOcc.Moniker);
                                        if (foundBodyRef != null)
                                            break;
                                    }
                                }
                            }
                        }
						if (foundBodyRef == null)
						{
							if (nbodyToBodyRefsMap.ContainsKey(nbodyMaster))
							{
								foreach (IMelmedexTopologyReference bodyRef in nbodyToBodyRefsMap[nbodyMaster])
								{
									// The cast result's Parent is read without a null check; the
									// map holds only references that evaluated to a nominal body.
									if (Occurrence.GetMaster<IPart>((modelManager.QueryHelper.GetEvaluationFromTopologyReference(bodyRef) as INominalBody).Parent) == parentPartMaster)
									{
										foundBodyRef = bodyRef;
										break;
									}
								}
							}
						}
						if (foundBodyRef == null)
							continue;
                    }
                    // The parent part reference of the found body reference is added once to the
                    // first list.
                    partRef = modelManager.QueryHelper.GetParentPartReference(foundBodyRef);
                    if (partRef != null)
                    {
                        partRefListRet.GetFirstMember().AddUnique(partRef);
                    }
                }
                else
                {
                    // Second branch: each collected occurrence is asked for its equivalent of the
                    // master body. partCount counts resolved body references, and counter picks
                    // the result list. The cast to IPartOcc is used unchecked; here parts holds
                    // only IPartOcc entries.
                    int partCount = 0, counter = 0;
                    foreach (IPart nextPartOcc in parts)
                    {
                        IPartOcc part = nextPartOcc as IPartOcc;
                        INominalBody nbodATPart = part.GetEquivalentOccurrence<INominalBody>(nbodyMaster);
                        if (nbodATPart != null)
                        {
                            foundBodyRef = modelManager.QueryHelper.GetTopologyReferenceFromMoniker(nbodATPart.Moniker);
                            if (foundBodyRef != null)
                            {
                                partCount++;
                                partRef = modelManager.QueryHelper.GetParentPartReference(foundBodyRef);
                                if (partRef == null)
                                    continue;
                                partRefListRet.GetMemberByIndex(counter).AddUnique(partRef);
                            }
                            counter++;
                        }
                    }

                    // this may probably happen on meaning a body more than once.
                    if (partCount == 0 && nbodyToBodyRefsMap.ContainsKey(nbodyMaster))
                    {
                        // When no occurrence resolved, the grouped map is used instead, and a
                        // reference's position in the map's collection picks the list. For
                        // example, with one list and matching references at positions 0 and 1, a
                        // second list is created for position 1.
                        int bodCounter = 0;
                        foreach (IMelmedexTopologyReference bodyRef in nbodyToBodyRefsMap[nbodyMaster])
                        {
                            if (Occurrence.GetMaster<IPart>((modelManager.QueryHelper.GetEvaluationFromTopologyReference(bodyRef) as INominalBody).Parent) == parentPartMaster)
                            {
                                IMelmedexTopologyReference bodyRefNew = bodyRef;
                                partCount++;
                                partRef = modelManager.QueryHelper.GetParentPartReference(bodyRefNew);
                                if (partRef == null)
                                    continue;
                                // Grows the result until the index exists, since the map may hold
                                // more references than there were occurrences.
                                while (bodCounter >= partRefListRet.Count)
                                {
                                    ICollection<IMelmedexPartReference> newcol = new List<IMelmedexPartReference>();
                                    partRefListRet.Add(newcol);
                                }
                                partRefListRet.GetMemberByIndex(bodCounter).AddUnique(partRef);
                            }
                            bodCounter++;
                        }
                    }
                }
            }
            // Lists for which no reference was found stay empty.
            return partRefListRet;
        }
        
        #endregion // Blocking methods
    }
}
