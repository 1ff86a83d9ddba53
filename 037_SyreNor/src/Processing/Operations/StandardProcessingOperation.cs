/*
 * Builds the transfer components for one part. Execute first stores fresh preferences and the
 * gathered design bodies, meshes, beams and fillet welds in the two fields, and the Get methods
 * then read those fields, so gathering must come first. Each kind of processing body becomes
 * transfer components that are added to one master component. When the part does not share
 * topology, a body or mesh with disjoint pieces is given its own exploded component. After the
 * first such split, every later body, mesh and beam is exploded too, and the master is left out of
 * the result.
 */
using SyreNor.TransferComponents;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Extensibility;
using System;
using System.Collections.Generic;
using System.Linq;
using Application = OblaLio.Api.V23.Application;
using IDocObject = OblaLio.Api.V23.IDocObject;
using SyreNor.Utilities;


namespace SyreNor.Processing.Operations
{
    internal class StandardProcessingOperation : ProcessingOperation
    {
        /// <summary>
        /// Set by Execute before any Get method runs. It stays null until the first Execute and is
        /// replaced on each call.
        /// </summary>
        private ProcessingBodyCollection _processingBodyCollection;
        /// <summary>
        /// Rebuilt from the processor preferences on each Execute. GatherBodies reads it, so it
        /// must be assigned before GatherProcessingBodies runs.
        /// </summary>
        private ProcessingPreferences _processingPreferences;

        public StandardProcessingOperation(AssemblyProcessor processor) : base(processor) { }

        /// <summary>
        /// Returns either the single master component or, once anything has been split off, only
        /// the exploded components. Example: a part with no shared topology whose one body has two
        /// disjoint face sets returns two exploded components and no master.
        /// </summary>
        public override List<TransferPartComponent> Execute(IPart parentPart, IComponent parentComponent = null)
        {
            var result = new List<TransferPartComponent>();
            // A sticky flag: once it is true, every later body and mesh is exploded whether or not
            // it is disjoint, and the master is not returned.
            var explodedPartExists = false;
            // Collects every body, mesh, beam and weld component as a child. It is only returned
            // when nothing was exploded.
            var masterCas = new TransferPartComponent(null, parentPart, parentComponent);
            _processingPreferences = new ProcessingPreferences(_processor.Preferences);
            _processingBodyCollection = GatherProcessingBodies(parentPart);
            // The suppression states come from GatherBodies in the order it produced them.
            masterCas.SuppressionStates = _processingBodyCollection.SuppressionStates;

            // This call has no effect in the standard operation, because the override below is
            // empty.
            ApplyMixedResolutionImportSettings(_processingPreferences);

            //Retrieve body components
            var transferBodyComponents = GetTransferBodyComponents();
            foreach (var bodyCas in transferBodyComponents) // exploding bodies with vertex connectivity
            {
                // A body counts as disjoint only when GetTransferBodyComponents split it into more
                // than one connected-face set. That only leads to a split when the part's topology
                // is not shared.
                if ((parentPart.ShareTopology == ShareTopologyType.None && bodyCas.IsDisjointBody) || explodedPartExists)
                {
                    var childTpc = new TransferExplodeComponent(null, parentPart, parentComponent);
                    childTpc.AddChild(bodyCas);
                    childTpc.IsDisjointPart = true;

                    // An empty face set leaves PartOccId unset; SetScopedFaces is only
                    // called for exploded bodies, so a body that was not split may reach here only
                    // through the sticky flag.
                    if (bodyCas.ScopedFaces.FirstOrDefault() is IDocObject doc)
                        childTpc.PartOccId = doc.Moniker;

                    result.Add(childTpc);
                    explodedPartExists = true;
                    continue;
                }
                // This is reached only while no split has happened yet.
                masterCas.AddChild(bodyCas);
            }

            //Retrieve mesh components
            var transferMeshComponents = GetTransferMeshComponents();
            foreach (var meshCas in transferMeshComponents) // exploding disjoint mesh bodies
            {
                // The same rule as for bodies applies here, and meshes also set or keep the sticky
                // flag.
                if ((parentPart.ShareTopology == ShareTopologyType.None && meshCas.IsDisjointBody) || explodedPartExists)
                {
                    var childTpc = new TransferExplodeComponent(null, parentPart, parentComponent);
                    childTpc.AddChild(meshCas);
                    childTpc.IsDisjointPart = true;

                    // The occurrence id is set only when the face label resolves to a document
                    // object.
                    if (meshCas.MeshBodyInfo.FaceLabel.DocObjectOrProcessingBodyOrTopology is IDocObject doc)
                        childTpc.PartOccId = doc.Moniker;

                    result.Add(childTpc);
                    explodedPartExists = true;
                }
                // There is no continue here, so an exploded mesh is also added to the master,
                // unlike an exploded body.
                masterCas.AddChild(meshCas);
            }

            //Retrieve beam components
            var transferBeamComponents = GetTransferBeamComponents();
            // Once a split occurred the master is not returned, so each beam then goes in its own
            // exploded component, as ExplodeComponentProcessingOperation puts it. Welds are never
            // split off; they only reach the result through the master.
            foreach (var beamCas in transferBeamComponents)
            {
                masterCas.AddChild(beamCas);
                if (explodedPartExists)
                {
                    var childTpc = new TransferExplodeComponent(null, parentPart, parentComponent);
                    childTpc.AddChild(beamCas);
                    result.Add(childTpc);
                }
            }

            //Retrieve weld components
            var transferWeldComponents = GetTransferWeldComponents();
            // Welds are added only to the master, whatever the flag says.
            foreach (var weldCas in transferWeldComponents)
            {
                masterCas.AddChild(weldCas);
            }

            if (!explodedPartExists) //if master part was not exploded, add the master part as well
            {
                result.Add(masterCas);
            }

            return result;
        }
        /// <summary>
        /// Execute calls this, but the standard operation has no mixed-resolution settings to
        /// apply.
        /// </summary>
        protected override void ApplyMixedResolutionImportSettings(ProcessingPreferences processingPreferences)
        {
            // this won't be used in standard
        }

        /// <summary>
        /// Wraps the raw bodies of the part into processing bodies. GatherBodies fills the lists in
        /// place, and each entry is then wrapped once. If the import options are unavailable,
        /// splitBeams stays false and the beams are grouped.
        /// </summary>
        private ProcessingBodyCollection GatherProcessingBodies(IPart parentPart)
        {
            var result = new ProcessingBodyCollection();

            var designBodies = new List<IDesignBody>();
            var meshes = new List<IDesignMesh>();
            var beams = new List<IBeam>();
            var suppressionStates = new List<bool>();

            GatherBodies(parentPart, designBodies, meshes, beams, _processingPreferences, suppressionStates);


            foreach (var body in designBodies)
            {
                var procBody = new ProcessingDesignBody(parentPart, body, false);
                result.ProDesBodies.Add(procBody);
            }

            foreach (var state in suppressionStates)
            {
                result.SuppressionStates.Add(state);
            }

            foreach (var m in meshes)
            {
                var procMesh = new ProcessingMeshBody(parentPart, m);
                result.ProDesMeshes.Add(procMesh);
            }

            // Welds come straight from the part's fillet welds, not from GatherBodies.
            foreach (var weld in parentPart.FilletWelds)
            {
                var procWeld = new ProcessingCadWeldBody(_processor, parentPart, weld);
                result.ProWeldBodies.Add(procWeld);
            }

            bool splitBeams = false;
            var importOptions = Application.UserOptions?.Import;
            if (importOptions != null)
            {
                splitBeams = !importOptions.Workbench.MergeBeams;
            }

            // With beam merging turned off, each beam becomes its own processing beam body. For
            // example, four beams give four bodies.
            if (splitBeams)
            {
                foreach (var beam in beams)
                {
                    var procBeam = new ProcessingBeamBody(_processor, parentPart, new List<IBeam>() { beam });
                    result.ProBeamBodies.Add(procBeam);
                }
            }
            else
            {
                // When merging, each group yielded by WalkConnectedBeams within each group yielded
                // by WalkSimilarBeams becomes one processing beam body.
                foreach (var similarBeams in BeamHelper.WalkSimilarBeams(beams))
                {
                    foreach (var connectedBeams in BeamHelper.WalkConnectedBeams(similarBeams))
                    {
                        var procBeam = new ProcessingBeamBody(_processor, parentPart, connectedBeams);
                        result.ProBeamBodies.Add(procBeam);

                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Makes one component per connected-face set of each design body. The index numbers the
        /// sets within a body from zero, so each set gets a different label. Example: a body with
        /// three sets gets labels 0, 1 and 2, and each of those components is scoped to its faces
        /// and marked disjoint. A body with one set gets label 0, is not scoped and is not marked
        /// disjoint.
        /// </summary>
        private List<TransferStandardBodyComponent> GetTransferBodyComponents()
        {
            // Both refresh values go into every versioned label made here.
            int previousAssemblyVersion = _processor.TransferManager.AssyRefreshData.PreviousAssemblyVersion;
            int savedBuildDate = _processor.TransferManager.AssyRefreshData.SavedBuildDate;

            var result = new List<TransferStandardBodyComponent>();

            foreach (var procBody in _processingBodyCollection.ProDesBodies)
            {
                int index = 0; // needed for vertex connectivity
                var connectedFaces = procBody.WalkConnectedFaces();
                // A single connected set means the body was not split, and the component then
                // covers the whole body.
                var isExplodedBody = connectedFaces.Count() > 1;

                foreach (var faceSet in connectedFaces)
                {
                    var bodyLabel = new VersionedStandardBodyLabel(procBody.DesignBody, index++, previousAssemblyVersion, savedBuildDate);

                    var bodyComponent = new TransferStandardBodyComponent(null, procBody, bodyLabel,
                        _processor.Preferences, false, false, false);                    

                    if (isExplodedBody)
                    {
                        bodyComponent.SetScopedFaces(faceSet.Faces);
                        bodyComponent.IsDisjointBody = true;
                    }
                    result.Add(bodyComponent);
                }
            }

            return result;
        }

        /// <summary>
        /// Makes the beam components. With merging turned off, each edge entry of a processing beam
        /// body gets its own component with a simple label. With merging on, each processing body
        /// gets one component with a versioned label over its whole edge map.
        /// </summary>
        private List<TransferBeamBodyComponent> GetTransferBeamComponents()
        {
            var result = new List<TransferBeamBodyComponent>();

            // The vertex labels are computed once over all beam bodies and then looked up for each
            // body, so every body in the collection has an entry.
            var vertexLabels = ProcessingBeamBody.GetVertexLabels(_processingBodyCollection.ProBeamBodies, null);

            foreach (var procBody in _processingBodyCollection.ProBeamBodies)
            {
                var beamsMap = procBody.EdgeToBeamOcc;
                var beamUsages = new Dictionary<OblaLio.Api.V23.Modeler.Edge, BeamUsage>(beamsMap.Count);
                var beamMergeNotSet = false;

                // Check if "Merge Beams" option was disabled before conversion
                var importOptions = Application.UserOptions?.Import;
                if (importOptions != null)
                {
                    beamMergeNotSet = !importOptions.Workbench.MergeBeams;
                }

                foreach (var pair in beamsMap)
                {
                    var beamOcc = pair.Value;

                    var label = new SimpleLabel(beamOcc, "BB", 0); // Pass 0, not used in S.C. plugin
                    // Each edge of the map is recorded with its beam occurrence before the
                    // component for that entry is created.
                    beamUsages.Add(pair.Key, new BeamUsage(beamOcc, false));
                    
                    if (beamMergeNotSet)
                    {
                        var component = new TransferBeamBodyComponent(
                            null, procBody, beamUsages,
                            label, vertexLabels[procBody], _processor.Preferences,
                            _processor.TransferManager.AssyRefreshData.AssyRefreshIdTable);
                        result.Add(component);
                    }
                }
                // The merged case: one component per processing body, made after every edge usage
                // has been collected.
                if (!beamMergeNotSet)
                {
                    int previousAssemblyVersion = _processor.TransferManager.AssyRefreshData.PreviousAssemblyVersion;
                    int savedBuildDate = _processor.TransferManager.AssyRefreshData.SavedBuildDate;
                    var label = new VersionedBeamBodyCollectionLabel(procBody.EdgeToBeamOcc, "BB", previousAssemblyVersion, savedBuildDate);
                    var component = new TransferBeamBodyComponent(
                        null, procBody, beamUsages,
                        label, vertexLabels[procBody], _processor.Preferences,
                        _processor.TransferManager.AssyRefreshData.AssyRefreshIdTable);
                    result.Add(component);
                }
            }

            return result;
        }

        /// <summary>
        /// Makes exactly one component per mesh body. The index stays zero, so both labels use
        /// zero. The connected-face sets are passed in through MeshBodyInfo and are not split into
        /// separate components here.
        /// </summary>
        private List<TransferMeshBodyComponent> GetTransferMeshComponents()
        {
            var result = new List<TransferMeshBodyComponent>();

            foreach (var procBody in _processingBodyCollection.ProDesMeshes)
            {
                var master = procBody.MeshBody.Master;
                int index = 0;
                var faceSets = procBody.WalkConnectedFaces(); // needed for vertex connectivity
                var meshLabel = new SimpleLabel(master, index);
                var regionLabel = new SimpleLabel(procBody.MeshBody.GetDesignMeshRegion(procBody.MeshBody.Shape.Faces), index);
                var meshBodyInfo = new MeshBodyInfo(procBody.Mesh, meshLabel, regionLabel, faceSets, procBody.AppliedTransform, procBody.MeshBody);
               
                var component = new TransferMeshBodyComponent(null, procBody, meshBodyInfo, _processor.Preferences);
                result.Add(component);
            }

            return result;
        }

        /// <summary>
        /// Makes one component per weld processing body. Every edge in its map is recorded against
        /// the same CadWeld, and all of them share the one simple label.
        /// </summary>
        private List<TransferWeldBodyComponent> GetTransferWeldComponents()
        {
            var result = new List<TransferWeldBodyComponent>();

            // The vertex labels are computed once over all weld bodies and then looked up for each
            // body.
            var vertexLabels = ProcessingCadWeldBody.GetVertexLabels(_processingBodyCollection.ProWeldBodies, null);

            foreach (var procBody in _processingBodyCollection.ProWeldBodies)
            {
                var weldsMap = procBody.EdgeToWeldOcc;
                var weldUsages = new Dictionary<Edge, WeldUsage>(weldsMap.Count);

                foreach (var pair in weldsMap)
                {
                    weldUsages.Add(pair.Key, new WeldUsage(procBody.CadWeld, false));
                }
                var labelOld = new SimpleLabel(procBody.CadWeld, "CW", 0);
                var component = new TransferWeldBodyComponent(null, procBody, weldUsages, labelOld, vertexLabels[procBody], _processor.Preferences, _processor.TransferManager.AssyRefreshData.AssyRefreshIdTable);
                result.Add(component);
            }
            return result;
        }

    }
}
