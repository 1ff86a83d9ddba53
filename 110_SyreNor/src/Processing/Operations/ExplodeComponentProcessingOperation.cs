/*
 * Splits a part into separate TransferExplodeComponent wrappers, one for each connected face group
 * of a design body or mesh and one for each beam edge. Execute first collects the part's design
 * bodies, meshes and beams into a ProcessingBodyCollection held in a field. It then calls three
 * builder methods that read only that field, so gathering must happen before any of them runs.
 * Each built component becomes the single child of its own wrapper, and all wrappers share the
 * same parent part and parent component.
 */
using System.Collections.Generic;
using System.Linq;
using SyreNor.TransferComponents;
using SyreNor.Utilities;
using OblaLio.Api.V18;
using OblaLio.Api.V18.Geometry;
using OblaLio.Api.V18.Modeler;

namespace SyreNor.Processing.Operations
{
    class ExplodeComponentProcessingOperation : ProcessingOperation
    {
        private ProcessingBodyCollection _processingBodyCollection;

        public ExplodeComponentProcessingOperation(AssemblyProcessor processor)
            : base(processor)
        {
            _processingBodyCollection = new ProcessingBodyCollection();
        }

        public override List<TransferPartComponent> Execute(IPart parentPart, IComponent parentComponent = null)
        {
            var transferObjects = new List<TransferPartComponent>();
            // The field is replaced on every call, so the builder methods below always work from
            // the bodies of the part passed to this call.
            _processingBodyCollection = GatherProcessingBodies(parentPart);

            foreach (var body in GetTransferBodyComponents())
            {
                var explodedComponent = new TransferExplodeComponent(null, parentPart, parentComponent);
                explodedComponent.AddChild(body);

                // Only design bodies split into more than one face group reach this branch; the
                // wrapper is then marked as a disjoint part and takes the moniker of the body's
                // first scoped face as its occurrence id.
                if (body.IsDisjointBody)
                {
                    explodedComponent.IsDisjointPart = true;
                    var occShapeFace = body.ScopedFaces.First();
                    if (occShapeFace != null)
                    {
                        explodedComponent.PartOccId = occShapeFace.Moniker;
                    }
                }

                transferObjects.Add(explodedComponent);
            }

            foreach (var beam in GetTransferBeamComponents())
            {
                var explodedComponent = new TransferExplodeComponent(null, parentPart, parentComponent);
                explodedComponent.AddChild(beam);
                transferObjects.Add(explodedComponent);
            }

            foreach (var mesh in GetTransferMeshComponents())
            {
                var explodedComponent = new TransferExplodeComponent(null, parentPart, parentComponent);
                explodedComponent.AddChild(mesh);
                transferObjects.Add(explodedComponent);
            }

            return transferObjects;
        }

        /// <summary>
        /// Left empty, so mixed-resolution preferences have no effect on this operation.
        /// </summary>
        protected override void ApplyMixedResolutionImportSettings(ProcessingPreferences processingPreferences)
        {
        }

        /// <summary>
        /// GatherBodies fills the three lists, and each entry is then wrapped in its matching
        /// processing type. Design bodies are wrapped with false as their last argument.
        /// </summary>
        private ProcessingBodyCollection GatherProcessingBodies(IPart parentPart)
        {
            var processingBodyCollection = new ProcessingBodyCollection();
            var designBodies = new List<IDesignBody>();
            var designMeshes = new List<IDesignMesh>();
            var topoBodies = new List<IBeam>();
            var preferences = new ProcessingPreferences(_processor.Preferences);
            GatherBodies(parentPart, designBodies, designMeshes, topoBodies, preferences);

            foreach (var designBody in designBodies)
            {
                var processingBody = new ProcessingDesignBody(null, designBody, false);
                processingBodyCollection.ProDesBodies.Add(processingBody);
            }

            foreach (var designMesh in designMeshes)
            {
                var processingMesh = new ProcessingMeshBody(null, designMesh);
                processingBodyCollection.ProDesMeshes.Add(processingMesh);
            }

            // Each beam gets its own ProcessingBeamBody built from a one-element list, so beams
            // are never grouped under a shared processing body here.
            foreach (var topoBody in topoBodies)
            {
                var processingTopoBody = new ProcessingBeamBody(
                    _processor,
                    parentPart,
                    new List<IBeam> { topoBody });
                processingBodyCollection.ProBeamBodies.Add(processingTopoBody);
            }

            return processingBodyCollection;
        }

        /// <summary>
        /// Builds one standard body component for each connected face group of each design body.
        /// Every component's label carries the refresh data's previous assembly version and saved
        /// build date along with a per-body index. For example, a body with three face groups
        /// yields indices 0, 1 and 2, and each of those components is given its own faces and
        /// marked disjoint. A body with one group yields a single component with index 0, and its
        /// faces and disjoint flag are left untouched.
        /// </summary>
        private List<TransferStandardBodyComponent> GetTransferBodyComponents()
        {
            var previousAssyVer = _processor.TransferManager.AssyRefreshData.PreviousAssemblyVersion;
            var savedBuildDate = _processor.TransferManager.AssyRefreshData.SavedBuildDate;

            var standardBodies = new List<TransferStandardBodyComponent>();
            foreach (var processingBody in _processingBodyCollection.ProDesBodies)
            {
                // The index restarts at zero for each body, so labels are unique only within one
                // body.
                var index = 0;
                var connectedFaces = processingBody.WalkConnectedFaces();

                var bodyIsDisjoint = connectedFaces.Count() > 1;
                foreach (var connectedFace in connectedFaces)
                {
                    var versionedBodyLabel = new VersionedStandardBodyLabel(
                        processingBody.DesignBody,
                        index++,
                        previousAssyVer,
                        savedBuildDate);

                    var standardBody = new TransferStandardBodyComponent(
                        null,
                        processingBody,
                        versionedBodyLabel,
                        _processor.Preferences,
                        false,
                        false,
                        false);

                    // Faces are scoped only when there are several groups; a single-group body
                    // keeps its whole face set.
                    if (bodyIsDisjoint)
                    {
                        standardBody.SetScopedFaces(connectedFace.Faces);
                        standardBody.IsDisjointBody = bodyIsDisjoint;
                    }

                    standardBodies.Add(standardBody);
                }
            }

            return standardBodies;
        }

        /// <summary>
        /// Builds one beam component for each edge of each beam body. Vertex labels are computed
        /// once for all beam bodies and looked up by body, and each edge gets a label with the tag
        /// "BB" and 0.
        /// </summary>
        private List<TransferBeamBodyComponent> GetTransferBeamComponents()
        {
            var transferBeams = new List<TransferBeamBodyComponent>();
            var bodyVertexLabels = ProcessingBeamBody.GetVertexLabels(_processingBodyCollection.ProBeamBodies, null);
            foreach (var body in _processingBodyCollection.ProBeamBodies)
            {
                var beams = body.EdgeToBeamOcc;
                // This dictionary accumulates across the inner loop. When the component for a
                // body's third edge is constructed, it holds that body's first three edges.
                var usages = new Dictionary<Edge, BeamUsage>(beams.Count);
                foreach (var beam in beams)
                {
                    var beamOcc = beam.Value;
                    var edgeLabel = new SimpleLabel(beamOcc, "BB", 0);
                    usages.Add(beam.Key, new BeamUsage(beamOcc, false));
                    var transferBeam = new TransferBeamBodyComponent(
                        null,
                        body,
                        usages,
                        edgeLabel,
                        bodyVertexLabels[body],
                        _processor.Preferences,
                        _processor.TransferManager.AssyRefreshData.AssyRefreshIdTable);

                    transferBeams.Add(transferBeam);
                }
            }

            return transferBeams;
        }

        /// <summary>
        /// Maps the X, Y and Z axes through the matrix and tests the sign of z·(x×y). A negative
        /// value means the handedness is reversed. For example, negating X gives x×y = (0,0,-1),
        /// and its dot with z = (0,0,1) is -1, so the matrix counts as a mirror.
        /// </summary>
        private static bool IsMirror(Matrix m)
        {
            return Vector.Dot((m * Direction.DirZ).UnitVector, Vector.Cross((m * Direction.DirX).UnitVector, (m * Direction.DirY).UnitVector)) < 0;
        }

        /// <summary>
        /// Mirrors the design-body builder for meshes, with one component per connected face group
        /// and an index that restarts per mesh. Unlike design bodies, every mesh component always
        /// receives its group's faces through MeshBodyInfo, and IsDisjointBody is always assigned,
        /// either true or false.
        /// </summary>
        private List<TransferMeshBodyComponent> GetTransferMeshComponents()
        {
            var transferBody = new List<TransferMeshBodyComponent>();
            foreach (var body in _processingBodyCollection.ProDesMeshes)
            {
                var masterBody = body.MeshBody.Master;
                var index = 0;
                var connectedFaces = body.WalkConnectedFaces();
                var bodyIsDisjoint = connectedFaces.Count() > 1;
                foreach (var connectedFace in connectedFaces)
                {
                    var bodyLabel = new SimpleLabel(masterBody, index);
                    // The post-increment here runs after the label on the line above has already
                    // read the index, so both labels of one group share the same index.
                    var labelBody = new SimpleLabel(body.MeshBody.GetDesignMeshRegion(body.MeshBody.Shape.Faces), index++);
                    var bodyMeshInfo = new MeshBodyInfo(
                        body.Mesh,
                        bodyLabel,
                        labelBody,
                        connectedFace.Faces,
                        body.AppliedTransform,
                        body.MeshBody);

                    var meshBody = new TransferMeshBodyComponent(
                        null,
                        body,
                        bodyMeshInfo,
                        _processor.Preferences);

                    meshBody.IsDisjointBody = bodyIsDisjoint;
                    transferBody.Add(meshBody);
                }
            }

            return transferBody;
        }
    }
}
