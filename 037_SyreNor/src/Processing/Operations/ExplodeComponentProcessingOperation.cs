/*
 * Splits one part into separate exploded occurrences, one per body piece, so each piece can be
 * transferred on its own. Execute first gathers the part's design bodies, meshes, beams and fillet
 * welds into the shared _processingBodyCollection field. The four Get methods then read that field
 * to build transfer components, so they depend on that gathering step having run first. Every
 * resulting component is wrapped in its own TransferExplodeComponent that carries the given part
 * and parent component. Design bodies can yield several components, beam bodies one per edge, and
 * meshes and weld bodies one each.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SyreNor.TransferComponents;
using SyreNor.Utilities;

namespace SyreNor.Processing.Operations
{
    internal class ExplodeComponentProcessingOperation : ProcessingOperation
    {
        /// <summary>
        /// Holds the bodies gathered for the part currently being exploded; Execute replaces it on
        /// every call, and the Get methods read it.
        /// </summary>
        private ProcessingOperation.ProcessingBodyCollection _processingBodyCollection;

        // ReSharper disable once SuggestBaseTypeForParameter
        public ExplodeComponentProcessingOperation(AssemblyProcessor processor) : base(processor)
        {
            // Starts with an empty collection until Execute gathers bodies for a part.
            _processingBodyCollection = new ProcessingBodyCollection();
        }

        /// <summary>
        /// Output order is all standard bodies, then beams, meshes and welds; parentComponent may
        /// be null and is passed unchanged to every wrapper.
        /// </summary>
        public override List<TransferPartComponent> Execute(OblaLio.Api.V23.IPart parentPart, OblaLio.Api.V23.IComponent parentComponent = null)
        {
            List<TransferPartComponent> exploded = new List<TransferPartComponent>();

            // Must run before the Get calls below, since they read this field rather than take the
            // bodies as arguments.
            _processingBodyCollection = GatherProcessingBodies(parentPart);

            foreach (TransferStandardBodyComponent bodyComponent in GetTransferBodyComponents())
            {
                // Dummy grid and base occurrence to facilitate future collapse from tracking body id.
                TransferExplodeComponent baseOccurrence = new TransferExplodeComponent(null, parentPart, parentComponent);

                // Each wrapper holds exactly one body component, so every body piece becomes a
                // separate occurrence in the result.
                baseOccurrence.AddChild(bodyComponent);

                if (bodyComponent.IsDisjointBody)
                {
                    // Only bodies split into several connected face groups reach here; they are
                    // flagged on the wrapper and get an occurrence id from a face moniker.
                    baseOccurrence.IsDisjointPart = true;

                    // The face comes from the scoped faces that GetTransferBodyComponents set for
                    // this disjoint piece, so the id is tied to that piece.
                    OblaLio.Api.V23.IDocObject objectToMoniker = bodyComponent.ScopedFaces.First();

                    if (objectToMoniker != null)
                    {
                        baseOccurrence.PartOccId = objectToMoniker.Moniker;
                    }
                }

                exploded.Add(baseOccurrence);
            }

            foreach (TransferBeamBodyComponent beamComponent in GetTransferBeamComponents())
            {
                TransferExplodeComponent baseOccurrence = new TransferExplodeComponent(null, parentPart, parentComponent);
                baseOccurrence.AddChild(beamComponent);
                exploded.Add(baseOccurrence);
            }

            foreach (TransferMeshBodyComponent meshComponent in GetTransferMeshComponents())
            {
                TransferExplodeComponent baseOccurrence = new TransferExplodeComponent(null, parentPart, parentComponent);
                baseOccurrence.AddChild(meshComponent);
                exploded.Add(baseOccurrence);
            }

            foreach (TransferWeldBodyComponent weldComponent in GetTransferWeldComponents())
            {
                TransferExplodeComponent baseOccurrence = new TransferExplodeComponent(null, parentPart, parentComponent);
                baseOccurrence.AddChild(weldComponent);
                exploded.Add(baseOccurrence);
            }

            return exploded;
        }

        protected override void ApplyMixedResolutionImportSettings(ProcessingPreferences processingPreferences)
        {
            // As mixed mode isn't supported in explode mode, no action is needed in this override.
        }

        private ProcessingBodyCollection GatherProcessingBodies(OblaLio.Api.V23.IPart parentPart)
        {
            ProcessingBodyCollection processingBodyCollection = new ProcessingBodyCollection();

            List<OblaLio.Api.V23.IDesignBody> designBodies = new List<OblaLio.Api.V23.IDesignBody>();
            List<OblaLio.Api.V23.IDesignMesh> meshBodies = new List<OblaLio.Api.V23.IDesignMesh>();
            List<OblaLio.Api.V23.IBeam> beamBodies = new List<OblaLio.Api.V23.IBeam>();
            // Explode gathering uses its own ProcessingPreferences instance built from the
            // processor's preferences, which is passed to GatherBodies.
            ProcessingPreferences explodeProcessingPreferences = new ProcessingPreferences(_processor.Preferences);

            // Fills the three lists with the part's design bodies, meshes and beams.
            GatherBodies(parentPart, designBodies, meshBodies, beamBodies, explodeProcessingPreferences);

            foreach (OblaLio.Api.V23.IDesignBody designBody in designBodies)
            {
                ProcessingDesignBody processingDesignBody = new ProcessingDesignBody(null, designBody, false);
                processingBodyCollection.ProDesBodies.Add(processingDesignBody);
            }

            foreach (OblaLio.Api.V23.IDesignMesh meshBody in meshBodies)
            {
                ProcessingMeshBody processingMeshBody = new ProcessingMeshBody(null, meshBody);
                processingBodyCollection.ProDesMeshes.Add(processingMeshBody);
            }

            foreach (OblaLio.Api.V23.IBeam beamBody in beamBodies)
            {
                // Each beam is wrapped alone in a one-element list, so every beam becomes its own
                // ProcessingBeamBody instead of being grouped with others.
                ProcessingBeamBody bodyWrapper = new ProcessingBeamBody(_processor, parentPart, new List<OblaLio.Api.V23.IBeam>{ beamBody });

                processingBodyCollection.ProBeamBodies.Add(bodyWrapper);
            }

            // Fillet welds are read directly from the part rather than collected through
            // GatherBodies, giving one weld wrapper per fillet weld.
            foreach (OblaLio.Api.V23.IFilletWeld filletWeld in parentPart.FilletWelds)
            {
                ProcessingCadWeldBody weldWrapper = new ProcessingCadWeldBody(_processor, parentPart, filletWeld);

                processingBodyCollection.ProWeldBodies.Add(weldWrapper);
            }

            return processingBodyCollection;
        }

        private List<TransferStandardBodyComponent> GetTransferBodyComponents()
        {
            int refreshSavedBuildDate = _processor.TransferManager.AssyRefreshData.PreviousAssemblyVersion;
            int refreshSavedBuildVersion = _processor.TransferManager.AssyRefreshData.SavedBuildDate;

            List<TransferStandardBodyComponent> transferBodyComponents = new List<TransferStandardBodyComponent>();

            // One design body can produce several components, one for each connected face
            // collection.
            foreach (ProcessingDesignBody designBody in _processingBodyCollection.ProDesBodies)
            {
                // Counts up per face collection, so a body with three separate face groups gets
                // label numbers 0, 1 and 2.
                int disjointLabelNumber = 0;
                IEnumerable<SyreNor.Utilities.FaceCollection> connectedFaceCollections = designBody.WalkConnectedFaces();
                // With a single connected collection the body is not disjoint, and its one
                // component keeps the whole body with no scoped faces.
                bool isDisjointBody = connectedFaceCollections.Count() > 1;

                foreach (SyreNor.Utilities.FaceCollection faceCollection in connectedFaceCollections)
                {                
                    VersionedStandardBodyLabel label = new VersionedStandardBodyLabel(designBody.DesignBody, disjointLabelNumber++, refreshSavedBuildDate, refreshSavedBuildVersion);
                    TransferStandardBodyComponent transferBodyComponent = new TransferStandardBodyComponent(null, designBody, label, _processor.Preferences);

                    if (isDisjointBody)
                    {
                        // Restricts the component to this collection's faces, so each disjoint
                        // piece carries only its own geometry.
                        transferBodyComponent.SetScopedFaces(faceCollection.Faces);
                        transferBodyComponent.IsDisjointBody = true;
                    }

                    transferBodyComponents.Add(transferBodyComponent);
                }
            }

            return transferBodyComponents;
        }

        private List<TransferBeamBodyComponent> GetTransferBeamComponents()
        {
            List<TransferBeamBodyComponent> transferBodyComponents = new List<TransferBeamBodyComponent>();

            // Vertex labels are computed for all beam bodies together before the loop; each
            // component then gets the label dictionary for its own beam body.
            IDictionary<ProcessingBeamBody, IDictionary<OblaLio.Api.V23.Modeler.Vertex, TopologyLabel>> beamVertLabels =
                ProcessingBeamBody.GetVertexLabels(_processingBodyCollection.ProBeamBodies);

            foreach (ProcessingBeamBody pBeamBody in _processingBodyCollection.ProBeamBodies)
            {
                IDictionary<OblaLio.Api.V23.Modeler.Edge, OblaLio.Api.V23.IBeam> beamEdgeToBeamMap = pBeamBody.EdgeToBeamOcc;
                // Presized to the beam body's edge count, since one entry is added per edge.
                Dictionary<OblaLio.Api.V23.Modeler.Edge, BeamUsage> beamUsageMap =
                    new Dictionary<OblaLio.Api.V23.Modeler.Edge, BeamUsage>(beamEdgeToBeamMap.Count);

                foreach (KeyValuePair<OblaLio.Api.V23.Modeler.Edge, OblaLio.Api.V23.IBeam> edgeToBeam in beamEdgeToBeamMap)
                {
                    OblaLio.Api.V23.IBeam beamOcc = edgeToBeam.Value;
                    // Each edge yields its own component, labeled from the beam occurrence mapped
                    // to that edge with the fixed tag BB.
                    SimpleLabel label = new SimpleLabel(beamOcc, "BB");

                    // BeamUsage that isTapered is set to false because DM only supports mapped constant size BB cross-sections currently,
                    // but once a user updates one of the body's edge's bend radii, it will no longer be constant size.
                    beamUsageMap.Add(edgeToBeam.Key, new BeamUsage(beamOcc, false));

                    TransferBeamBodyComponent transferBodyComponent = new TransferBeamBodyComponent(null, pBeamBody, beamUsageMap, label,
                        beamVertLabels[pBeamBody], _processor.Preferences, _processor.TransferManager.AssyRefreshData.AssyRefreshIdTable);

                    transferBodyComponents.Add(transferBodyComponent);
                }
            }

            return transferBodyComponents;
        }

        private List<TransferWeldBodyComponent> GetTransferWeldComponents()
        {
            List<TransferWeldBodyComponent> transferBodyComponents = new List<TransferWeldBodyComponent>();

            // As with beams, vertex labels for all weld bodies are built in one call before the
            // per-body loop.
            IDictionary<ProcessingCadWeldBody, IDictionary<OblaLio.Api.V23.Modeler.Vertex, TopologyLabel>> weldVertLabels =
                ProcessingCadWeldBody.GetVertexLabels(_processingBodyCollection.ProWeldBodies);

            foreach (ProcessingCadWeldBody pWeldBody in _processingBodyCollection.ProWeldBodies)
            {
                IDictionary<OblaLio.Api.V23.Modeler.Edge, OblaLio.Api.V23.Geometry.ITrimmedCurve> edgeToWeldOccMap = pWeldBody.EdgeToWeldOcc;
                // Unlike beams, a weld body yields a single component whose usage map covers all
                // its edges.
                Dictionary<OblaLio.Api.V23.Modeler.Edge, WeldUsage> weldUsageMap = new Dictionary<OblaLio.Api.V23.Modeler.Edge, WeldUsage>(edgeToWeldOccMap.Count);

                foreach (KeyValuePair<OblaLio.Api.V23.Modeler.Edge, OblaLio.Api.V23.Geometry.ITrimmedCurve> edgeToWeldProfile in edgeToWeldOccMap)
                {
                    // Every edge maps to a usage of the same CadWeld, so the profile curve in each
                    // entry is not used here.
                    weldUsageMap.Add(edgeToWeldProfile.Key, new WeldUsage(pWeldBody.CadWeld, false));
                }

                // The label comes from the weld body's CadWeld with the fixed tag CW, one label
                // per weld body.
                SimpleLabel label = new SimpleLabel(pWeldBody.CadWeld, "CW");

                TransferWeldBodyComponent transferBodyComponent = new TransferWeldBodyComponent(null, pWeldBody, weldUsageMap, label,
                    weldVertLabels[pWeldBody], _processor.Preferences, _processor.TransferManager.AssyRefreshData.AssyRefreshIdTable);

                transferBodyComponents.Add(transferBodyComponent);
            }

            return transferBodyComponents;
        }
        
        private static bool IsMirror(OblaLio.Api.V23.Geometry.Matrix m)
        {
#pragma warning disable 612
            return (OblaLio.Api.V23.Geometry.Vector.Dot(
                        ((m * OblaLio.Api.V23.Geometry.Direction.DirZ).UnitVector),
                        OblaLio.Api.V23.Geometry.Vector.Cross(((m * OblaLio.Api.V23.Geometry.Direction.DirX).UnitVector),
                                                                (m * OblaLio.Api.V23.Geometry.Direction.DirY).UnitVector))
                   < 0);
#pragma warning restore 612
        }

        private List<TransferMeshBodyComponent> GetTransferMeshComponents()
        {
            List<TransferMeshBodyComponent> transferBodyComponents = new List<TransferMeshBodyComponent>();

            // Each mesh body yields exactly one component, whatever number of connected face
            // collections it has.
            foreach (ProcessingMeshBody meshBody in _processingBodyCollection.ProDesMeshes)
            {
                OblaLio.Api.V23.DesignMesh origMesh = meshBody.MeshBody.Master;
                // Never incremented here, so both labels below are built with number 0.
                int disjointLabelNumber = 0;
                IEnumerable<SyreNor.Utilities.MeshFaceCollection> connectedFaceCollections = meshBody.WalkConnectedFaces();
                SimpleLabel bodyLabel = new SimpleLabel(origMesh, disjointLabelNumber);
                // The region label is built from the design mesh region covering all faces of the
                // mesh shape.
                SimpleLabel regionLabel = new SimpleLabel(meshBody.MeshBody.GetDesignMeshRegion(meshBody.MeshBody.Shape.Faces), disjointLabelNumber);

                // The connected face collections are passed into the body info as a whole rather
                // than split into separate components.
                MeshBodyInfo bodyInfo = new MeshBodyInfo(meshBody.Mesh, bodyLabel, regionLabel, connectedFaceCollections, meshBody.AppliedTransform, meshBody.MeshBody);

                TransferMeshBodyComponent transferBodyComponent = new TransferMeshBodyComponent(null, meshBody, bodyInfo, _processor.Preferences);

                transferBodyComponents.Add(transferBodyComponent);
            }

            return transferBodyComponents;
        }
    }
}
