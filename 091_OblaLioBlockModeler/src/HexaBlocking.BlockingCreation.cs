using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.IcemGateway;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.Collections;
using OblaLio.Geometry;
using Box = OblaLio.Geometry.Box;

namespace OblaLio.BlockModeler
{
    public partial class HexaBlocking : IHexaBlocking
    {
        #region Properties
        /// <summary>
        /// Get a dictionary of part-body reference mapping for the given nominal bodies, that is queried from the blocking document.
        /// </summary>
        /// <param name="rootPart">Root part of the tree we need to search for.</param>
        /// <param name="getAllOccurences">
        /// Whether to get references for all located body occurrences.
        /// </param>
        /// <param name="bodiesIn">Bodies that are to be searched in tree for occurrences</param>
        /// <param name="skipFailedMeshBodies">
        /// Flag to skip bodies that do not have valid mesh.
        /// </param>
        /// <param name="mainModelManager">Main ModelManager</param>
        /// <returns>Dictionary containing part reference mapping by a collection of body topology references.</returns>
        public IDictionary<IMelmedexPartReference, Set<IMelmedexTopologyReference>> GetScopedBodyRefsByPartRefs(IPart rootPart, bool getAllOccurences = true, ICollection<INominalBody> bodiesIn = null,
          bool skipFailedMeshBodies = false, ICyroTra mainModelManager = null)
        {
            // The result maps each part reference to the set of body topology references found for
            // the searched bodies. Sets make repeated hits on the same reference collapse to one
            // entry.
            var scopedBodyRefsByPartRef = new Dictionary<IMelmedexPartReference, Set<IMelmedexTopologyReference>>();
            if (rootPart == null)
                return scopedBodyRefsByPartRef;
            // A null model manager yields an empty map even when the bodies are valid.
            if (modelManager == null)
            {
                // Approach is to update the bodies from the reference Id's, but we wont have the proper parts 
                // without the model manager in such case, hence not much use just to get the nominal body.
                return scopedBodyRefsByPartRef;
            }

            ICollection<INominalBody> bodiesToSearch = null;
            if (bodiesIn != null)
            {
                bodiesToSearch = bodiesIn;
            }
            else
            {
                // With no explicit bodies, each stored body definition is evaluated in the context
                // of its own document.
                bodiesToSearch = new List<INominalBody>();
                foreach (var bodyDef in Bodies)
                {
                    var defCtx = OblaLio.DocManager.Instance.GetContext(((IDefinition)bodyDef).Document);
                    INominalBody evalBody = bodyDef.GetEvaluation(defCtx);
                    bodiesToSearch.Add(evalBody);
                }
            }

            if (bodiesToSearch == null || bodiesToSearch.Count == 0)
                return scopedBodyRefsByPartRef;

            if (skipFailedMeshBodies && bodiesWithFailedMesh.Count > 0)
            {
                // When bodiesIn is given, this removes the failed bodies from the caller's own
                // collection, not from a copy, so the caller sees the shorter collection
                // afterwards.
                foreach (var failedBody in bodiesWithFailedMesh)
                    bodiesToSearch.Remove(failedBody);

                // After the failed bodies are removed, nothing may be left to search, and the
                // empty map is returned.
                if (bodiesToSearch.Count == 0)
                    return scopedBodyRefsByPartRef;
            }

            IPart scmBlockingOcc = ScmBlocking.Parent;
            IPart scmBlockingMaster = Occurrence.GetMaster<IPart>(scmBlockingOcc);
            Set<IPart> filterArcPartOccs = new Set<IPart>();
            bool useOccFilter = false;
            foreach (IPart walkPart in rootPart.WalkParts)
            {
                if (Occurrence.GetMaster<IPart>(walkPart) == scmBlockingMaster && (walkPart is IPartOcc))
                {
                    filterArcPartOccs.AddUnique<IPart>(walkPart);
                    // With getAllOccurences false, only the first matching occurrence is kept, so
                    // each body maps through at most one occurrence.
                    if (!getAllOccurences)
                        break;
                }
            }

            // If the blocking part has no occurrence under rootPart, the master itself becomes the
            // only filter entry and lookups go through body masters. The same happens when the
            // first match is taken early, except that the filter is then used.
            if (filterArcPartOccs.IsEmpty<IPart>())
            {
                filterArcPartOccs.AddUnique<IPart>(scmBlockingMaster);
            }
            else
            {
                useOccFilter = true;
            }

            // This builds an index from each body master to every body topology reference the
            // model manager knows. It lets the fallback paths find references for bodies whose own
            // moniker does not resolve.
            var allMelmedexBodyTopoRefs = modelManager.QueryHelper.GetAllBodyTopologyReferences();

            var masterMelmedexBodyTopoRefs = new Dictionary<INominalBody, ICollection<IMelmedexTopologyReference>>();
            foreach (var bodyTopoRef in allMelmedexBodyTopoRefs)
            {
                var mBody = modelManager.QueryHelper.GetEvaluationFromTopologyReference(bodyTopoRef) as INominalBody;
                if (mBody != null)
                {
                    // The index is keyed by master, so references from every occurrence of one
                    // body share a single set.
                    INominalBody mBodyMaster = Occurrence.GetMaster<INominalBody>(mBody);
                    if (masterMelmedexBodyTopoRefs.ContainsKey(mBodyMaster))
                    {
                        masterMelmedexBodyTopoRefs[mBodyMaster].AddUnique<IMelmedexTopologyReference>(bodyTopoRef);
                    }
                    else
                    {
                        var refs = new Set<IMelmedexTopologyReference> { bodyTopoRef };
                        masterMelmedexBodyTopoRefs.Add(mBodyMaster, refs);
                    }
                }
            }

            foreach (INominalBody evalBody in bodiesToSearch)
            {
                INominalBody evalBodyMaster = Occurrence.GetMaster<INominalBody>(evalBody);
                var evalBodyParent = Occurrence.GetMaster<IPart>(evalBody.Parent);
                // Without occurrence filtering, every body is resolved through its master. With
                // filtering, the master path is only a fallback.
                bool findBodyUsingMaster = !useOccFilter;
                if (useOccFilter)
                {
                    int filterOccsFound = 0;
                    int filterOccsWithBodyFound = 0;
                    foreach (var scmArcOcc in filterArcPartOccs)
                    {
                        INominalBody scmEquiBody = ((IPartOcc)scmArcOcc).GetEquivalentOccurrence<INominalBody>(evalBodyMaster);
                        if (scmEquiBody != null)
                        {
                            filterOccsFound++;
                            IMelmedexTopologyReference ansPartBodyTopoRef = modelManager.QueryHelper.GetTopologyReferenceFromMoniker(scmEquiBody.Moniker);
                            IMelmedexPartReference ansPartReference = null;
                            if (ansPartBodyTopoRef != null)
                            {
                                // Get the corresponding part reference from the part body topology reference.
                                ansPartReference = modelManager.QueryHelper.GetParentPartReference(ansPartBodyTopoRef);
                            }
                            else if (mainModelManager != null)
                            {
                                ansPartBodyTopoRef = mainModelManager.QueryHelper.GetTopologyReferenceFromMoniker(scmEquiBody.Moniker);
                                if (ansPartBodyTopoRef == null)
                                    continue;

                                ansPartReference = mainModelManager.QueryHelper.GetParentPartReference(ansPartBodyTopoRef);
                            }

                            if (ansPartReference != null)
                            {
                                filterOccsWithBodyFound++;
                                // Put the body topology reference to the corresponding part reference.
                                if (scopedBodyRefsByPartRef.ContainsKey(ansPartReference))
                                    scopedBodyRefsByPartRef[ansPartReference].AddUnique<IMelmedexTopologyReference>(ansPartBodyTopoRef);
                                else
                                {
                                    var refs = new Set<IMelmedexTopologyReference> { ansPartBodyTopoRef };
                                    scopedBodyRefsByPartRef.Add(ansPartReference, refs);
                                }
                            }
                        }
                    }

                    // Some filter occurrences held an equivalent body that mapped to no part
                    // reference. Those are recovered from the master-to-reference index, keeping
                    // only references whose body parent has the same master part as the searched
                    // body.
                    if (filterOccsWithBodyFound < filterOccsFound)
                    {
                        if (masterMelmedexBodyTopoRefs.ContainsKey(evalBodyMaster))
                        {
                            foreach (var bodyTopoRef in masterMelmedexBodyTopoRefs[evalBodyMaster])
                            {
                                var bodyParentMaster = Occurrence.GetMaster<IPart>((modelManager.QueryHelper.GetEvaluationFromTopologyReference(bodyTopoRef) as INominalBody).Parent);
                                if (bodyParentMaster == evalBodyParent)
                                {
                                    var ansPartBodyTopoRef = bodyTopoRef;
                                    IMelmedexPartReference ansPartReference = modelManager.QueryHelper.GetParentPartReference(ansPartBodyTopoRef);
                                    if (ansPartReference != null)
                                    {
                                        filterOccsWithBodyFound++;
                                        // Put the body topology reference to the corresponding part reference.
                                        if (scopedBodyRefsByPartRef.ContainsKey(ansPartReference))
                                            scopedBodyRefsByPartRef[ansPartReference].AddUnique<IMelmedexTopologyReference>(ansPartBodyTopoRef);
                                        else
                                        {
                                            var refs = new Set<IMelmedexTopologyReference> { ansPartBodyTopoRef };
                                            scopedBodyRefsByPartRef.Add(ansPartReference, refs);
                                        }
                                    }
                                }
                            }
                        }

                        // If no occurrence yielded a part reference at all, the master lookup
                        // below is used as a last resort.
                        if (filterOccsWithBodyFound == 0 && filterOccsFound > 0)
                        {
                            findBodyUsingMaster = true;
                        }
                    }
                }

                if (findBodyUsingMaster)
                {
                    IMelmedexTopologyReference ansPartBodyTopoRef = modelManager.QueryHelper.GetTopologyReferenceFromMoniker(evalBodyMaster.Moniker);
                    // The master moniker may not resolve in the blocking model, so the code tries
                    // each part occurrence under the blocking parent. The first equivalent body
                    // with a resolvable moniker wins.
                    if (ansPartBodyTopoRef == null)
                    {
                        foreach (var walkPart in scmBlockingOcc.WalkParts)
                        {
                            IPartOcc scmArcOcc = walkPart as IPartOcc;
                            if (scmArcOcc != null)
                            {
                                INominalBody scmArcEquiBody = ((IPartOcc)scmArcOcc).GetEquivalentOccurrence<INominalBody>(evalBodyMaster);
                                if (scmArcEquiBody != null)
                                {
                                    ansPartBodyTopoRef = modelManager.QueryHelper.GetTopologyReferenceFromMoniker(scmArcEquiBody.Moniker);
                                    if (ansPartBodyTopoRef != null)
                                        break;
                                }
                            }
                        }
                    }

                    // This is the last resort: the first indexed reference whose body parent
                    // shares the searched body's master part.
                    if (ansPartBodyTopoRef == null && masterMelmedexBodyTopoRefs.ContainsKey(evalBodyMaster))
                    {
                        foreach (var bodyTopoRef in masterMelmedexBodyTopoRefs[evalBodyMaster])
                        {
                            var bodyParentMaster = Occurrence.GetMaster<IPart>((modelManager.QueryHelper.GetEvaluationFromTopologyReference(bodyTopoRef) as INominalBody).Parent);
                            if (bodyParentMaster == evalBodyParent)
                            {
                                ansPartBodyTopoRef = bodyTopoRef;
                                break;
                            }
                        }
                    }

                    if (ansPartBodyTopoRef != null)
                    {
                        IMelmedexPartReference ansPartReference = modelManager.QueryHelper.GetParentPartReference(ansPartBodyTopoRef);
                        if (ansPartReference != null)
                        {
                            if (scopedBodyRefsByPartRef.ContainsKey(ansPartReference))
                            {
                                scopedBodyRefsByPartRef[ansPartReference].AddUnique<IMelmedexTopologyReference>(ansPartBodyTopoRef);
                            }
                            else
                            {
                                var refs = new Set<IMelmedexTopologyReference> { ansPartBodyTopoRef };
                                scopedBodyRefsByPartRef.Add(ansPartReference, refs);
                            }
                        }
                    }
                }
            }

            return scopedBodyRefsByPartRef;
        }

        /// <summary>
        /// Return dictionary of master body to scoped or located occurrences.
        /// </summary>
        public IDictionary<INominalBody, ICollection<INominalBody>> GetScopedBodyOccurrences()
        {
            var scopedBodyOccurrences = new Dictionary<INominalBody, ICollection<INominalBody>>();
            // The search starts from the root master of the blocking's parent and walks every part
            // of that design.
            IPart rootPart = Part.GetRootPartMaster(scmBlkMaster.Parent);
            if (rootPart == null)
                return scopedBodyOccurrences;

            IDesign orgDesign = rootPart.Parent;
            IPart scmBlockingOccurrence = Occurrence.GetMaster<IPart>(ScmBlocking.Parent);
            Set<IPart> filterArcPartOccs = new Set<IPart>();
            foreach (var org in orgDesign.Parts)
            {
                foreach (IPart walkPart in org.WalkParts)
                {
                    if (Occurrence.GetMaster<IPart>(walkPart) == scmBlockingOccurrence && (walkPart is IPartOcc))
                    {
                        filterArcPartOccs.AddUnique<IPart>(walkPart);
                    }
                }
            }

            // With no occurrence of the blocking part in the design, there is nothing to report
            // and the map stays empty.
            if (filterArcPartOccs.IsEmpty<IPart>())
                return scopedBodyOccurrences;

            if (modelManager == null)
                return scopedBodyOccurrences;

            var origBodies = new List<INominalBody>();
            foreach (var bodyDef in Bodies)
            {
                var defCtx = OblaLio.DocManager.Instance.GetContext(((IDefinition)bodyDef).Document);
                INominalBody evalBody = bodyDef.GetEvaluation(defCtx);
                origBodies.Add(evalBody);
            }

            foreach (INominalBody evalBody in origBodies)
            {
                INominalBody evalBodyMaster = Occurrence.GetMaster<INominalBody>(evalBody);
                IMelmedexTopologyReference ansPartBodyTopoRef = modelManager.QueryHelper.GetTopologyReferenceFromMoniker(evalBodyMaster.Moniker);
                // Only bodies whose master moniker does not resolve directly get entries, so the
                // map holds just bodies reached through occurrences.
                if (ansPartBodyTopoRef == null)
                {
                    foreach (var scmArcOcc in filterArcPartOccs)
                    {
                        IPartOcc scmPartOcc = scmArcOcc as IPartOcc;
                        if (scmPartOcc != null)
                        {
                            INominalBody scmEquiBody = ((IPartOcc)scmPartOcc).GetEquivalentOccurrence<INominalBody>(evalBodyMaster);
                            if (scmEquiBody != null)
                            {
                                if (scopedBodyOccurrences.ContainsKey(evalBodyMaster))
                                {
                                    scopedBodyOccurrences[evalBodyMaster].AddUnique<INominalBody>(scmEquiBody);
                                }
                                else
                                {
                                    var refs = new List<INominalBody> { scmEquiBody };
                                    scopedBodyOccurrences.Add(evalBodyMaster, refs);
                                }
                            }
                        }
                    }
                }
            }

            return scopedBodyOccurrences;
        }

        public ICollection<IMeshDef> Meshes
        {
            get
            {
                ICollection<IMeshDef> meshes = new List<IMeshDef>();

                // Monikers that fail to resolve, or that resolve to something other than a mesh
                // definition, are left out silently.
                foreach (var meshMoniker in ScmBlockingDef.Meshes)
                {
                    IDefinition iDef;
                    if (Moniker.TryResolveDefinition(meshMoniker, ((IDefinition)ScmBlockingDef).Document, out iDef) == ExplicitMonikerResolveStatus.NoError)
                    {
                        IMeshDef meshDef = iDef as IMeshDef;
                        if (meshDef != null)
                            meshes.Add(meshDef);
                    }
                }

                return meshes;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Save the current state of block topology to track any IDs that gets added or changed while executing block command(s).
        /// </summary>
        public void StartBlockTopoTracker()
        {
            blockTopoTracker.StoreCurrentState(this);
        }

        /// <summary>
        /// Gets the changed block entities by querying the changed block face Id's.
        /// </summary>
        /// <param name="changedBlockFaces">Out collection of changed block faces.</param>
        /// <param name="changedBlockVolumes">Out collection of changed block volumes.</param>
        public void GetChangedBlockEntities(out ICollection<IBlockFace> changedBlockFaces, out ICollection<IBlockVolume> changedBlockVolumes)
        {
            blockTopoTracker.GetChangedBlockEntities(this, out changedBlockFaces, out changedBlockVolumes);
        }

        /// <summary>
        /// Get the Blocking Icemgateway server
        /// </summary>
        /// <returns>IIcemHexaBlocking interop</returns>
        public IIcemHexaBlocking GetIcemHexaBlocking()
        {
            return icemHexaBlocking;
        }

        /// <summary>
        /// Sets behavior to add internal geometry incrementally when blocking is created.
        /// </summary>
        /// <param name="nomBodies">Collection of nominal bodies to add incrementally.</param>
        /// <param name="meshes">Collection of external meshes to add incrementally.</param>
        public void AddGeometry(ICollection<INominalBody> nomBodies, ICollection<IMesh> meshes)
        {
            addBodies = nomBodies;
            addMeshes = meshes;
        }

        /// <summary>
        /// Collection of all bodies so far that have part of the geometry that is to be blocked.
        /// </summary>
        public ICollection<INominalBody> BodiesToBlock
        {
            get
            {
                return bodiesToBlock;
            }
            set
            {
                bodiesToBlock = value;
            }
        }

        public bool DoProximityRefinement
        {
            get
            {
                return doProximityRefinement;
            }
            set
            {
                doProximityRefinement = value;
            }
        }

        public bool UseCurvatureASF
        {
            get
            {
                return useCurvatureASF;
            }
            set
            {
                useCurvatureASF = value;
            }
        }

        public string ASFMeshFile
        {
            get
            {
                return asfMeshFile;
            }
        }

        /// <summary>
        /// Set (or creates) an ASF mesh file in the working directory for applying curvature ASF.
        /// </summary>
        /// <param name="doSet">Set or un-set the ASF mesh file.</param>
        /// <param name="inASFMeshFile">Input ASF mesh file path (optional).</param>
        public void SetASFMeshFile(bool doSet, string inASFMeshFile = null)
        {
            if (doSet && !string.IsNullOrEmpty(inASFMeshFile) && File.Exists(inASFMeshFile))
            {
                // A different file already in use is deleted, and the new input is copied over its
                // path. asfMeshFile then keeps pointing at that copy.
                if (!string.IsNullOrEmpty(asfMeshFile) && asfMeshFile != inASFMeshFile)
                {
                    RemoveASFMeshFile();
                    File.Copy(inASFMeshFile, asfMeshFile);
                }

                // Only a first-time set with a blocking definition present copies the input to the
                // default "_currasfmesh.uns" name beside the ICEM part file.
                if (asfMeshFile == null && ScmBlockingDef != null)
                {
                    // Append "_currasfmesh" as suffix.
                    asfMeshFile = IcemPartFileName(false) + "_currasfmesh.uns";
                    File.Copy(inASFMeshFile, asfMeshFile);
                }
                else if (asfMeshFile == null)
                {
                    asfMeshFile = inASFMeshFile;
                }
            }
            else
            {
                // When the input path is missing or not on disk, setting only assigns the default
                // name without creating a file. Unsetting clears the name but leaves any file on
                // disk.
                if (doSet && asfMeshFile == null)
                {
                    // Append "_currasfmesh" as suffix.
                    asfMeshFile = IcemPartFileName(false) + "_currasfmesh.uns";
                }
                else if (!doSet && asfMeshFile != null)
                {
                    asfMeshFile = null;
                }
            }
        }

        /// <summary>
        /// Change the asf mesh file name in the blocking document to follow the default name.
        /// </summary>
        public void SetASFMeshFileToDefault()
        {
            // The file is renamed to the default name only if it exists. Any file already at the
            // default name is deleted first, because File.Move fails when the target exists.
            if (!string.IsNullOrEmpty(asfMeshFile) && ScmBlockingDef != null && File.Exists(asfMeshFile))
            {
                var defaultAsfFileName = IcemPartFileName(false) + "_currasfmesh.uns";
                if (defaultAsfFileName != asfMeshFile)
                {
                    if (File.Exists(defaultAsfFileName))
                        File.Delete(defaultAsfFileName);

                    File.Move(asfMeshFile, defaultAsfFileName);
                    asfMeshFile = defaultAsfFileName;
                }
            }
        }

        /// <summary>
        /// Removes or deletes ASF mesh file that is/was used by HexaBlocking.
        /// </summary>
        public void RemoveASFMeshFile()
        {
            // Only the file is deleted. The stored name stays set, so a later set call reuses the
            // same path.
            if (asfMeshFile != null && File.Exists(asfMeshFile))
            {
                File.Delete(asfMeshFile);
            }
        }

        public string InputMeshFile
        {
            get
            {
                return inputMeshFile;
            }
        }

        /// <summary>
        /// Sets or creates the external mesh file into blocking to be used for meshing vs. the regular geometry.
        /// </summary>
        /// <param name="doSet">Set or un-set the mesh file.</param>
        public void SetInputMeshFile(bool doSet)
        {
            // This only records the default "_input_mesh.uns" path and creates no file. Calling it
            // again with true keeps the existing name.
            if (doSet && inputMeshFile == null)
            {
                inputMeshFile = IcemPartFileName(false) + "_input_mesh.uns";
            }
            else if (!doSet && inputMeshFile != null)
            {
                inputMeshFile = null;
            }
        }

        /// <summary>
        /// Removes or deletes mesh file that is/was used by blocking.
        /// </summary>
        public void RemoveInputMeshFile()
        {
            // The stored name is kept after deletion, as in RemoveASFMeshFile.
            if (inputMeshFile != null && File.Exists(inputMeshFile))
            {
                File.Delete(inputMeshFile);
            }
        }

        /// <summary>
        /// Creates a box blcoking based on the part bounding box.
        /// </summary>
        /// <param name="partBox">Part's bounding box.</param>
        public void CreateBoxBlocking(Box partBox)
        {
            Point3D min = partBox.Min;
            Point3D max = partBox.Max;
            // Invariant culture keeps "." as the decimal separator and no group separators for the
            // gateway. Min and max give six space-separated numbers, for example "0 0 0 1.5 2 3".
            CultureInfo ci = CultureInfo.InvariantCulture;
            string boxCreateOpts = "";
            boxCreateOpts += min.X.ToString(ci) + " " + min.Y.ToString(ci) + " " + min.Z.ToString(ci) + " ";
            boxCreateOpts += max.X.ToString(ci) + " " + max.Y.ToString(ci) + " " + max.Z.ToString(ci);

            icemHexaBlocking.CreateBoxBlocking(boxCreateOpts);
        }

        /// <summary>
        /// Do the Blocking (Incremental). Call this outside of OM Boundary
        /// </summary>
        /// <param name="stat_orig">Returned status code from call to incremental blocking, </param>
        /// <param name="twod">twod blocking flag.</param>
        /// <param name="mappingType">Meshing algorithm type to be applied to the blocking.</param>
        /// <param name="nomFaces">Additional nominal faces which are interior to body or are separate faces.</param>
        /// <param name="sweepFaces">Faces that are defined as swept faces between body regions for sweep meshing.</param>
        /// <param name="sweptFacesSetByUser">Flag to determine if swept faces are set according to user selection.</param>
        /// <param name="mappedFaces">Faces that are defined as mapped faces between body regions in multizone meshing.</param>
        /// <param name="mappedFacesSetByUser">Flag to determine if mapped faces are set according to user selection.</param>
        /// <param name="defeatureTolerance">Defeaturing tolerance to be applied to the input model geometry.</param>
        /// <param name="connectTolerance">Internal Project and Connect Tolerance.</param>
        /// <param name="incremental">Full or incremental mesh.</param>
        /// <param name="doInflation"> Flag to create C-Grid/O-Grid during blocking.</param>
        /// <param name="unstructFaceType">Quad(default) or Tria fascoped mesh.</param>
        /// <param name="bodyRefsToMzType">Dictionary of optional body topology reference to method type mapping.</param>
        /// <param name="thickness">Blocking thickness.</param>
        /// <param name="sweepNumDivisions">Sweep num divisions.</param>
        /// <returns>If blocking is successfully created then return true otherwise return false.</returns>
        public bool CreateMultiZoneBlocking(ref int stat_orig, bool twod = false, MappingType mappingType = MappingType.MultiZone,
                          ICollection<INominalFace> nomFaces = null, ICollection<INominalFace> sweepFaces = null, bool sweptFacesSetByUser = false,
                          ICollection<INominalFace> mappedFaces = null, bool mappedFacesSetByUser = false, double defeatureTolerance = 0.0, double connectTolerance = 0.0,
                          bool incremental = false, bool doInflation = false, ElementShapeType unstructFaceType = ElementShapeType.Quad, IDictionary<IMelmedexTopologyReference, int> bodyRefsToMzType = null,
                          double thickness = 0.0, int sweepNumDivisions = 0)
        {
            int stat = 0;
            stat_orig = 0; 

            var icemBlockingArgs = new _sIcemHexaBlockingParams();
            // The parameter struct is reset by the gateway before any field is set, so fields that
            // are never assigned keep its defaults.
            icemHexaBlocking.ResetIcemHexaBlockingParams(ref icemBlockingArgs);

            // Adding bodies to a part with shared topology forces incremental mode in 3D, whatever
            // the caller passed.
            if (ScmBlocking.Parent.ShareTopology == ShareTopologyType.Share && addBodies != null && !twod)
            {
                incremental = true;
            }

            var sweepFaceIds = new List<int>();
            // For swept-sketch mapping without user-selected swept faces, the caller's collection
            // is cleared so the gateway picks the swept faces itself. The caller sees the cleared
            // collection afterwards.
            if (mappingType == MappingType.SweptSketch && sweepFaces != null && !sweptFacesSetByUser)
            {
                sweepFaces.Clear();
            }

            // Set the flag for auto sweep-mapped face setting.
            icemBlockingArgs.swept_surfs_auto_set = sweptFacesSetByUser ? 0 : 1;
            icemBlockingArgs.mapped_surfs_auto_set = mappedFacesSetByUser ? 0 : 1;

            if (sweepFaces != null)
            {
                foreach (var face in sweepFaces)
                {
                    var ansFaceTopoRef = modelManager.QueryHelper.GetTopologyReferenceFromMoniker(face.Moniker);
                    if (ansFaceTopoRef != null)
                    {
                        uint topoId = modelManager.QueryHelper.GetTopoIdFromTopologyReference(ansFaceTopoRef);
                        // A topology id of zero, or a negative projection id, means the face has
                        // no counterpart in the gateway, and it is dropped without error.
                        if (topoId > 0)
                        {
                            int projId = -1;
                            icemHexaBlocking.GetProjIdForTopo(ansFaceTopoRef.PartId, topoId, ref projId);
                            if (projId > -1)
                                sweepFaceIds.Add(projId);
                        }
                    }
                }
            }

            var mappedFaceIds = new List<int>();
            if (mappedFaces != null)
            {
                foreach (var face in mappedFaces)
                {
                    var ansFaceTopoRef = modelManager.QueryHelper.GetTopologyReferenceFromMoniker(face.Moniker);
                    if (ansFaceTopoRef != null)
                    {
                        uint topoId = modelManager.QueryHelper.GetTopoIdFromTopologyReference(ansFaceTopoRef);
                        if (topoId > 0)
                        {
                            int projId = -1;
                            icemHexaBlocking.GetProjIdForTopo(ansFaceTopoRef.PartId, topoId, ref projId);
                            if (projId > -1)
                                mappedFaceIds.Add(projId);
                        }
                    }
                }
            }

            var scopedFaceIds = new List<int>();
            var scopedBodyIds = new List<int>();
            // Explicit scoped faces take priority, and the incremental body and mesh scoping runs
            // only when none are given.
            if (nomFaces != null && nomFaces.Count > 0)
            {
                foreach (var face in nomFaces)
                {
                    var ansFaceTopoRef = modelManager.QueryHelper.GetTopologyReferenceFromMoniker(face.Moniker);
                    if (ansFaceTopoRef != null)
                    {
                        uint topoId = modelManager.QueryHelper.GetTopoIdFromTopologyReference(ansFaceTopoRef);
                        if (topoId > 0)
                        {
                            int projId = -1;
                            icemHexaBlocking.GetProjIdForTopo(ansFaceTopoRef.PartId, topoId, ref projId);
                            if (projId > -1)
                                scopedFaceIds.Add(projId);
                        }
                    }
                }
            }
            else if (incremental)
            {
                if (addBodies != null)
                {
                    foreach (var incrBody in addBodies)
                    {
                        var masterIncrBody = Occurrence.GetMaster<INominalBody>(incrBody);
                        var ansBodyTopoRef = modelManager.QueryHelper.GetTopologyReferenceFromMoniker(masterIncrBody.Moniker);
                        if (ansBodyTopoRef != null)
                        {
                            int bodyProjId = -1;
                            icemHexaBlocking.GetProjIdForRefId((int)Melmedex.Common.Interop.AnsCoreObjects.Identifier_Type.Melmedex_Identifier_BODY, ansBodyTopoRef.ReferenceId, ref bodyProjId);
                            if (bodyProjId > -1)
                                scopedBodyIds.Add(bodyProjId);
                        }

                        foreach(var face in masterIncrBody.Faces)
                        {
                            // Faces of added bodies are found by projection name through the
                            // document-to-projection map, not by topology id.
                            if (docProjTopoMap.GetProjForDoc(face, out var projName))
                            {
                                int faceProjId = -1;
                                icemHexaBlocking.GetProjIdent((int)Melmedex.Common.Interop.AnsCoreObjects.Identifier_Type.Melmedex_Identifier_FACE, projName, ref faceProjId);
                                if (faceProjId > -1)
                                    scopedFaceIds.Add(faceProjId);
                            }
                        }
                    }
                }
                if (addMeshes != null)
                {
                    foreach (var incrMesh in addMeshes)
                    {
                        var masterIncrMesh = Occurrence.GetMaster<IMesh>(incrMesh);
                        if (docProjTopoMap.GetProjForDoc(masterIncrMesh, out var projName))
                        {
                            int faceProjId = -1;
                            icemHexaBlocking.GetProjIdent((int)Melmedex.Common.Interop.AnsCoreObjects.Identifier_Type.Melmedex_Identifier_FACE, projName, ref faceProjId);
                            if (faceProjId > -1)
                                scopedFaceIds.Add(faceProjId);
                        }
                    }
                }
                // After an incremental run, the cached scoped part and body references are
                // dropped.
                ScopedBodyRefsByPartRef?.Clear();
                ScopedBodyRefsByPartRef = null;
            }

            // Set the meshing type
            icemBlockingArgs.mappingType = (int)mappingType;

            // Set the blocks_type to structured blocks and the decomposition method to smoothed C-Grid.
            if (mappingType == MappingType.SweptSketch)
            {
                icemBlockingArgs.decomp_method = (int)DECOMPOSITION_METHOD.SMOOTHED_CGRID;
                icemBlockingArgs.blocks_type = (int)BLOCKING_BLOCKS_TYPE.BLOCKING_STRUCTURED_BLOCKS;
            }
            else if (mappingType == MappingType.SweptVolume)
            {
                icemBlockingArgs.decomp_method = (int)DECOMPOSITION_METHOD.SMOOTHED_OGRID;
            }
            
            // 2D multizone with triangle faces is sent to the gateway as Single mapping.
            if (twod && mappingType == MappingType.MultiZone && unstructFaceType == ElementShapeType.Tria)
            {
                icemBlockingArgs.mappingType = (int)MappingType.Single;
            }

            // When the legacy behaviour flag is set and the tolerance is zero, -1 is passed
            // instead, which keeps smaller-feature suppression on for old documents.
            if (LegacyBehavior.IsLegacy(1.313) && defeatureTolerance == 0)
            {
                // For previous version, Blocking ran with Smaller feature suppression enabled as opposed to 
                // Blocking running with smaller feature suppression disabled.
                defeatureTolerance = -1; 
            }

            icemBlockingArgs.defeature_tol = (float)defeatureTolerance;

            // Set the input mesh file if user had selected apply curvature ASF.
            if (useCurvatureASF)
            {
                // Curvature ASF needs a mesh file name. This assigns the default name if none is
                // set yet, and then passes it along.
                SetASFMeshFile(true);
                icemBlockingArgs.asf_mesh_file = ASFMeshFile;
            }

            // The gateway takes flags as integers, so true becomes 1 and false becomes 0.
            icemBlockingArgs.incremental = Convert.ToInt32(incremental);
            icemBlockingArgs.create_ogrid = Convert.ToInt32(doInflation);
            icemBlockingArgs.connect_tol = (float)connectTolerance;
            icemBlockingArgs.thickness = (float)thickness;
            icemBlockingArgs.sweep_num_divisions = sweepNumDivisions;

            switch (unstructFaceType)
            {
                case ElementShapeType.Tria:
                    icemBlockingArgs.uns_face_type = (int)blockingUnstrFaceType.TRIA;
                    break;
                case ElementShapeType.Mixed:
                    icemBlockingArgs.uns_face_type = (int)blockingUnstrFaceType.MIXED;
                    break;
                default:
                    icemBlockingArgs.uns_face_type = (int)blockingUnstrFaceType.QUADRILATERAL;
                    break;
            }

            if (scopedBodyIds.Count > 0)
            {
                // Id lists are created only when non-empty, so an empty list leaves the gateway
                // field at its reset value.
                icemBlockingArgs.bodiesList = new AnsUINTColl();
                foreach (int bodyId in scopedBodyIds)
                {
                    icemBlockingArgs.bodiesList.Add((uint)bodyId);
                }
            }

            if (scopedFaceIds.Count > 0)
            {
                icemBlockingArgs.surfsList = new AnsUINTColl();
                foreach (int faceId in scopedFaceIds)
                {
                    icemBlockingArgs.surfsList.Add((uint)faceId);
                }
            }

            if (sweepFaceIds.Count > 0)
            {
                icemBlockingArgs.sweptSurfsList = new AnsUINTColl();
                foreach (int faceId in sweepFaceIds)
                {
                    icemBlockingArgs.sweptSurfsList.Add((uint)faceId);
                }
            }

            if (mappedFaceIds.Count > 0)
            {
                icemBlockingArgs.mappedSurfsList = new AnsUINTColl();
                foreach (int faceId in mappedFaceIds)
                {
                    icemBlockingArgs.mappedSurfsList.Add((uint)faceId);
                }
            }

            if (bodyRefsToMzType != null && bodyRefsToMzType.Count > 0)
            {
                icemBlockingArgs.bodyProjIdList = new AnsUINTColl();
                icemBlockingArgs.bodyMZTypeList = new AnsUINTColl();
                // This tracks whether every mapped body requested the triangle type.
                bool allBodyMZTypeTriaMz = true;
                foreach (var refMzType in bodyRefsToMzType)
                {
                    var ansBodyTopoRef = refMzType.Key;
                    uint topoId = modelManager.QueryHelper.GetTopoIdFromTopologyReference(refMzType.Key);
                    if (topoId > 0)
                    {
                        int projId = -1;
                        icemHexaBlocking.GetProjIdForTopo(ansBodyTopoRef.PartId, topoId, ref projId);
                        if (projId > -1)
                        {
                            icemBlockingArgs.bodyProjIdList.Add((uint)projId);
                            icemBlockingArgs.bodyMZTypeList.Add((uint)refMzType.Value);
                            if (refMzType.Value != (int)blockingUnstrFaceType.TRIA)
                                allBodyMZTypeTriaMz = false;
                        }
                    }
                }

                // If all the bodies meshed had mz type tria-mz, then apply global unstr face type as tria 
                // for better performance in case of 3d mesh.
                if (!twod && icemBlockingArgs.uns_face_type == (int)blockingUnstrFaceType.TRIA)
                {
                    if (!allBodyMZTypeTriaMz)
                        icemBlockingArgs.uns_face_type = (int)blockingUnstrFaceType.QUADRILATERAL;
                }
            }

            if (blkServerType == BlockingServerType.External)
            {
                // Call the incremental blocking on a different thread and return if the thread contains an error.
                DoCreateBlockingDelegate deleg = new DoCreateBlockingDelegate(DoCreateBlocking);
                IAsyncResult result = deleg.BeginInvoke(icemBlockingArgs, twod, null, null);
                // The delegate runs DoCreateBlocking on a pool thread, but EndInvoke waits for it
                // right away, so this call still blocks until blocking finishes and its status is
                // returned.
                stat = stat_orig = deleg.EndInvoke(result);
            }
            else
            {
                // Call the incremental blocking from current thread for embedded mode.
                stat = stat_orig = DoCreateBlocking(icemBlockingArgs, twod);
            }

            // Swept faces are stored only after success. When they were cleared above for auto
            // mode, the stored list is empty.
            if (stat == 0 && sweepFaces != null)
            {
                BlockingSweepFaces = sweepFaces.OfType<IEvaluation>().ToList();
            }

            // Return true if blocking passed or the status code is 4711111
            return (stat == 0 || stat == 4711111);
        }
        #endregion
    }
}
