/*
 * Turns one part into transfer components for its solid bodies, mesh bodies and beams. Execute
 * stores a fresh ProcessingPreferences and the gathered ProcessingBodyCollection in fields, and
 * then the three Get…Components methods read those fields, so they must only run after that setup.
 * Solid and mesh bodies are split into one component per connected face group. A part without
 * topology sharing that has any split group has its components wrapped in TransferExplodeComponent
 * objects, and the plain part component is then left out of the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SyreNor.TransferComponents;
using SyreNor.Utilities;
using OblaLio.Api.V18;
using OblaLio.Api.V18.Modeler;

namespace SyreNor.Processing.Operations
{
    /// <summary>
    /// Processing operation that ignores mixed-resolution import and builds part, body, mesh and
    /// beam components straight from the part's bodies.
    /// </summary>
    class StandardProcessingOperation : ProcessingOperation
    {
        #region Protected members

        /// <summary>
        /// Left empty, so the preferences stay as copied from the processor's preferences.
        /// </summary>
        protected override void ApplyMixedResolutionImportSettings(ProcessingPreferences processingPreferences)
        {
            //Nothing to do for this case. Mixed resolution import will not be performed.
        }

        #endregion Protected members

        #region Private members

        /// <summary>
        /// Filled by GatherProcessingBodies during each Execute call and read by all three
        /// Get…Components methods.
        /// </summary>
        private ProcessingBodyCollection _processingBodyCollection;

        /// <summary>
        /// Rebuilt on every Execute call and handed to GatherBodies to select which bodies are
        /// collected.
        /// </summary>
        private ProcessingPreferences _processingPreferences;

        /// <summary>
        /// Wraps each gathered body in its processing type. Beams are wrapped one per
        /// ProcessingBeamBody only when import options exist and MergeBeams is false. If the
        /// options are missing or MergeBeams is true, beams are grouped by similarity and then
        /// split into connected runs, and each run becomes one ProcessingBeamBody.
        /// </summary>
        private ProcessingBodyCollection GatherProcessingBodies(IPart parentPart)
        {
            var pbc = new ProcessingBodyCollection();
            var designBodies = new List<IDesignBody>();
            var meshBodies = new List<IDesignMesh>();
            var beamBodies = new List<IBeam>();

            GatherBodies(parentPart, designBodies, meshBodies, beamBodies, _processingPreferences);

            foreach (var designbody in designBodies)
            {
                var procDesignBody = new ProcessingDesignBody(parentPart, designbody, false);
                pbc.ProDesBodies.Add(procDesignBody);
            }

            foreach (var designmesh in meshBodies)
            {
                var procMeshBody = new ProcessingMeshBody(parentPart, designmesh);
                pbc.ProDesMeshes.Add(procMeshBody);
            }
            
            if (Application.UserOptions?.Import is ImportOptions importOptions && !importOptions.Workbench.MergeBeams)
            {
                foreach (var beamBody in beamBodies)
                {
                    var procBody = new ProcessingBeamBody(_processor, parentPart, new List<IBeam> { beamBody });
                    pbc.ProBeamBodies.Add(procBody);
                }
            }
            else
            {
                foreach (var group in BeamHelper.WalkSimilarBeams(beamBodies))
                foreach (var body in BeamHelper.WalkConnectedBeams(group))
                    pbc.ProBeamBodies.Add(new ProcessingBeamBody(_processor, parentPart, body));
            }

            return pbc;
        }

        private List<TransferStandardBodyComponent> GetTransferBodyComponents()
        {
            // Every label made for this part's solid bodies is stamped with the previous assembly
            // version and saved build date from the refresh data.
            var prevVersion = _processor.TransferManager.AssyRefreshData.PreviousAssemblyVersion;
            var prevBuildDate = _processor.TransferManager.AssyRefreshData.SavedBuildDate;

            var transferCompList = new List<TransferStandardBodyComponent>();
            foreach (var designBody in _processingBodyCollection.ProDesBodies)
            {
                var j = 0;
                var walks = designBody.WalkConnectedFaces();
                // A body with three disconnected face groups gives walks.Count() of 3. It yields
                // three components labelled 0, 1 and 2, each scoped to its own faces and flagged
                // disjoint. A single group yields one unscoped component.
                var isDisjoint = walks.Count() > 1;
                foreach(FaceCollection faces in walks)
                {
                    var jLabel = new VersionedStandardBodyLabel(designBody.DesignBody, j++, prevVersion, prevBuildDate);
                    var tbc = new TransferStandardBodyComponent(null, designBody, jLabel, _processor.Preferences, false, false, false);
                    if (isDisjoint) {
                        tbc.SetScopedFaces(faces.Faces);
                        tbc.IsDisjointBody = true;
                    }
                    transferCompList.Add(tbc);
                }
            }
            return transferCompList;
        }

        private List<TransferBeamBodyComponent> GetTransferBeamComponents()
        {
            var transferCompList = new List<TransferBeamBodyComponent>();

            // Vertex labels are worked out once across all beam bodies so that shared vertices are
            // labelled consistently. They are looked up per body below.
            var processingVertsToLabel = ProcessingBeamBody.GetVertexLabels(_processingBodyCollection.ProBeamBodies, null);

            foreach (var beamBody in _processingBodyCollection.ProBeamBodies)
            {
                var beamOccs = beamBody.EdgeToBeamOcc;
                // Each edge key can be added only once, because Dictionary.Add throws on a
                // duplicate key.
                var beamUsageDictionary = new Dictionary<Edge, BeamUsage>(beamOccs.Count);

                var mergeBeams = false;
                // mergeBeams is the negation of the MergeBeams option. When the options are
                // missing it stays false and a single component per beam body is built.
                if (Application.UserOptions?.Import is ImportOptions importOptions)
                    mergeBeams = !importOptions.Workbench.MergeBeams;

                foreach (var edgeOccPair in beamOccs)
                {
                    var beamOcc = edgeOccPair.Value;
                    var beamLabel = new SimpleLabel(beamOcc, "BB", 0);
                    beamUsageDictionary.Add(edgeOccPair.Key, new BeamUsage(beamOcc, false));

                    // In this branch every edge occurrence gets its own component. Each one is
                    // passed the same dictionary instance, which is still growing at that point.
                    if (mergeBeams)
                    {
                        var tbbc = new TransferBeamBodyComponent(null, beamBody, beamUsageDictionary, beamLabel, processingVertsToLabel[beamBody], _processor.Preferences, _processor.TransferManager.AssyRefreshData.AssyRefreshIdTable);
                        transferCompList.Add(tbbc);
                    }
                }

                if (!mergeBeams) // pass all beams as a single transfer component
                {
                    // The label is taken from the last occurrence, so a beam body with no edge
                    // occurrences would make Last() throw.
                    var designBeamBodyLabel = new SimpleLabel(beamBody.EdgeToBeamOcc.Last().Value, "BB", 0);
                    var tbbc = new TransferBeamBodyComponent(null, beamBody, beamUsageDictionary, designBeamBodyLabel, processingVertsToLabel[beamBody], _processor.Preferences, _processor.TransferManager.AssyRefreshData.AssyRefreshIdTable);
                    transferCompList.Add(tbbc);
                }
            }
            return transferCompList;
        }

        private List<TransferMeshBodyComponent> GetTransferMeshComponents()
        {
            var transferCompList = new List<TransferMeshBodyComponent>();
            foreach (var meshBody in _processingBodyCollection.ProDesMeshes)
            {
                // The body label uses the mesh's master body. The face label uses the region of
                // all the mesh's faces. Both carry the same group index j.
                var designBody = meshBody.MeshBody.Master;
                var j = 0;
                var walks = meshBody.WalkConnectedFaces();
                var isDisjointBody = walks.Count() > 1;
                foreach (MeshFaceCollection faces in walks)
                {
                    var bodyLabel = new SimpleLabel(designBody, j);
                    var jLabel = new SimpleLabel(meshBody.MeshBody.GetDesignMeshRegion(meshBody.MeshBody.Shape.Faces), j++);
                    var meshInfo = new MeshBodyInfo(meshBody.Mesh, bodyLabel, jLabel, faces.Faces, meshBody.AppliedTransform, meshBody.MeshBody);
                    var tmc = new TransferMeshBodyComponent(null, meshBody, meshInfo, _processor.Preferences);
                    // Every component of a mesh body shares the disjoint flag, so it is true for
                    // all of them when the body has more than one face group.
                    tmc.IsDisjointBody = isDisjointBody;

                    transferCompList.Add(tmc);
                }
            }

            return transferCompList;
        }

        #endregion Private members

        public StandardProcessingOperation(AssemblyProcessor processor):base(processor) {}

        public override List<TransferPartComponent> Execute(IPart parentPart, IComponent parentComponent = null)
        {
            var components = new List<TransferPartComponent>();
            var isDisjointComponents = false;
            

            // Default container for everything that does not need exploding. It is returned only
            // when no disjoint component is produced.
            var tpc = new TransferPartComponent(null, parentPart, parentComponent);

            _processingPreferences = new ProcessingPreferences(_processor.Preferences); 
            _processingBodyCollection = GatherProcessingBodies(parentPart);

            // Called after the bodies are gathered, so anything this hook changes does not affect
            // which bodies GatherBodies collected.
            ApplyMixedResolutionImportSettings(_processingPreferences);

            // Track whether or not we have disjoint bodies (when ShareTopology is off)
            // any time we have disjoint bodies we will need to move this part its own component
            // we will wait to put the part together until we have all of our disjoint components

            foreach (var jb in GetTransferBodyComponents())
            {
                // Once one disjoint solid has been found, isDisjointComponents forces every later
                // solid and mesh component into its own exploded component as well.
                if ((parentPart.ShareTopology == ShareTopology.None && jb.IsDisjointBody) || isDisjointComponents)
                {
                    var tjb = new TransferExplodeComponent(null, parentPart, parentComponent);
                    tjb.AddChild(jb);
                    tjb.IsDisjointPart = true;
                    // The exploded part takes its occurrence id from the moniker of its first
                    // scoped face, when that face is a document object.
                    if (jb.ScopedFaces.FirstOrDefault() is IDocObject tDO)
                        tjb.PartOccId = tDO.Moniker;
                    components.Add(tjb);
                    isDisjointComponents = true;
                }
                else
                {

                    tpc.AddChild(jb);
                }
            }
            foreach (var mb in GetTransferMeshComponents())
            {
                if ((parentPart.ShareTopology == ShareTopology.None && mb.IsDisjointBody) || isDisjointComponents)
                {
                    var tmb = new TransferExplodeComponent(null, parentPart, parentComponent);
                    tmb.AddChild(mb);
                    tmb.IsDisjointPart = true;
                    // The occurrence id for a mesh comes from its face label's object, when that
                    // object is a document object.
                    if (mb.MeshBodyInfo.FaceLabel.DocObjectOrProcessingBodyOrTopology is IDocObject tDO)
                        tmb.PartOccId = tDO.Moniker;
                    components.Add(tmb);
                    isDisjointComponents = true;
                }
                // A mesh component is added to tpc even after being wrapped above, so in that case
                // it has two parents.
                tpc.AddChild(mb); // we want to keep these in the component regardless so they aren't duplicated
            }
            foreach (var bc in GetTransferBeamComponents())
            {
                tpc.AddChild(bc); // we want to keep these in the component regardless so they aren't duplicated
                // Only beams reached after a disjoint solid or mesh has been found get an exploded
                // wrapper. Every beam is still added to tpc.
                if (isDisjointComponents)
                {
                    // The default part component is not returned here, so each beam goes in its
                    // own exploded component, as ExplodeComponentProcessingOperation puts it.
                    var tbb = new TransferExplodeComponent(null, parentPart, parentComponent);
                    tbb.AddChild(bc);
                    components.Add(tbb);
                }
            }

            if (!isDisjointComponents) // if we have disjoint parts we don't need to the default part, we have converted those parts each to their own part
            {
                // In the disjoint case tpc is dropped, so only the exploded components are
                // returned.
                components.Add(tpc);
            }

            return components;
        }
    }
}
