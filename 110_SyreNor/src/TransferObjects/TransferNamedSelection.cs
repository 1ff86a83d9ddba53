/*
 * Resolves a named selection of document objects into the modeler entities of one part, sorted by
 * kind. GetSelections runs each object through a fixed chain of classifiers: design body, mesh
 * body, mesh faces, faces, edges, vertices, beam edges and then beam vertices. A classifier
 * returns null when the object is not its kind, which lets the next one try. Face, edge and vertex
 * lookups redirect to the master part's body components when the part has one. They follow the
 * master's tracker to surviving topology, or map to shared topology groups, where those exist.
 * Vertices are matched by position after undoing the part transform.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using IBeam = OblaLio.Api.V18.IBeam;
using IDesignBody = OblaLio.Api.V18.IDesignBody;
using IDesignCurve = OblaLio.Api.V18.IDesignCurve;
using IDesignEdge = OblaLio.Api.V18.IDesignEdge;
using IDesignFace = OblaLio.Api.V18.IDesignFace;
using IDesignMesh = OblaLio.Api.V18.IDesignMesh;
using IDesignMeshRegion = OblaLio.Api.V18.IDesignMeshRegion;
using IDesignMeshTopology = OblaLio.Api.V18.IDesignMeshTopology;
using IDocObject = OblaLio.Api.V18.IDocObject;
using ModelerVertex = OblaLio.Api.V18.Modeler.Vertex;
using ICurvePoint = OblaLio.Api.V18.ICurvePoint;
using ModelerEdge = OblaLio.Api.V18.Modeler.Edge;
using ModelerFace = OblaLio.Api.V18.Modeler.Face;
using ModelerMeshFace = OblaLio.Api.V18.Modeler.MeshFace;
using Point = OblaLio.Api.V18.Geometry.Point;
using Matrix = OblaLio.Api.V18.Geometry.Matrix;
using TransferPartComponent = SyreNor.TransferComponents.TransferPartComponent;
using TransferMeshBodyComponent = SyreNor.TransferComponents.TransferMeshBodyComponent;
using TransferStandardBodyComponent = SyreNor.TransferComponents.TransferStandardBodyComponent;
using TransferBeamBodyComponent = SyreNor.TransferComponents.TransferBeamBodyComponent;
using TransferSharedPartComponent = SyreNor.TransferComponents.TransferSharedPartComponent;
using SyreNor.TransferComponents;
using OblaLio.Collections;
using SyreNor.Processing.Timestamps;

namespace SyreNor.TransferObjects
{
    internal class TransferNamedSelection
    {
        /// <summary>
        /// Copies objs into a fresh collection, so later changes to the source sequence do not
        /// affect it; objs must not be null. MeshFaces starts empty, and GetSelections puts mesh
        /// faces in its result rather than in this list.
        /// </summary>
        public TransferNamedSelection(string name, IEnumerable<IDocObject> objs, int id)
        {
            this.Name = name;
            this.DocumentObjects = new Collection<IDocObject>();
            foreach (IDocObject obj in objs)
            {
                this.DocumentObjects.Add(obj);
            }
            this.MeshFaces = new List<ModelerMeshFace>();
            this.OrderId = id;
        }

        /// <summary>
        /// Builds a new AllSelections on every call, so results for different parts never mix. An
        /// object matched by a classifier with a continue is not offered to later classifiers, so
        /// the chain order decides its kind.
        /// </summary>
        public AllSelections GetSelections(TransferPartComponent partComponent)
        {
            AllSelections selections = new AllSelections();

            foreach (IDocObject docObj in this.DocumentObjects)
            {
                SimpleLabel entitityLabel = GetBodySelection(docObj, partComponent);

                if (entitityLabel != null)
                {
                    selections.BodySelection.Add(entitityLabel);
                    continue;
                }

                entitityLabel = GetMeshBodySelection(docObj, partComponent);

                if (entitityLabel != null)
                {
                    selections.MeshBodySelection.Add(entitityLabel);
                    continue;
                }

                // Mesh faces do not end the chain: an object that yields mesh faces still goes on
                // to the face, edge, vertex and beam checks. An empty list is non-null and adds
                // nothing.
                List<ModelerMeshFace> meshFaces = GetMeshFaceSelections(docObj, partComponent);

                if (meshFaces != null)
                {
                    foreach (ModelerMeshFace mf in meshFaces)
                    {
                        selections.MeshFaces.Add(mf);
                    }
                }

                // A non-null face list ends the chain even when it is empty.
                List<ModelerFace> faces = GetFaceSelections(docObj, partComponent);

                if (faces != null)
                {
                    foreach (ModelerFace face in faces)
                    {
                        selections.FaceSelection.Add(face);
                    }

                    continue;
                }

                List<ModelerEdge> edges = GetEdgeSelections(docObj, partComponent);

                if (edges != null)
                {
                    foreach (ModelerEdge edge in edges)
                    {
                        selections.EdgeSelection.Add(edge);
                    }

                    continue;
                }

                // A null vertex, including an edge point whose position matched no tracked edge
                // end, lets the beam checks run.
                ModelerVertex vertex = GetVertexSelections(docObj, partComponent);

                if (vertex != null)
                {
                    selections.VertexSelection.Add(vertex);
                    continue;
                }

                List<BeamEdgeSelection> beamEdges = GetBeamEdgeSelections(docObj, partComponent);

                if (beamEdges != null)
                {
                    foreach (BeamEdgeSelection edge in beamEdges)
                    {
                        selections.BeamEdgeSelection.Add(edge);
                    }

                    continue;
                }

                // Last classifier: an object that matched nothing is dropped without any error.
                ModelerVertex beamVertex = GetBeamVertexSelections(docObj, partComponent);

                if (beamVertex != null)
                {
                    selections.BeamVertexSelection.Add(beamVertex);
                }
            }

            return selections;
        }

        public string Name { get; private set; }

        public ICollection<IDocObject> DocumentObjects { get; private set; }

        public int OrderId { get; private set; }

        public List<ModelerMeshFace> MeshFaces { get; set; }

        /// <summary>
        /// Returns the master when one is set and the part itself otherwise, so tracker lookups
        /// always go through the master part.
        /// </summary>
        private static TransferPartComponent GetMasterPartComponent(TransferPartComponent partComponent)
        {
            if (partComponent.MasterPartComponent != null)
            {
                return partComponent.MasterPartComponent;
            }

            return partComponent;
        }

        /// <summary>
        /// Accepts only IDesignBody objects, and returns the label of the body component found in
        /// this part, not in the master.
        /// </summary>
        private static SimpleLabel GetBodySelection(IDocObject docObject, TransferPartComponent partComponent)
        {
            IDesignBody designBody = docObject as IDesignBody;

            if (designBody == null)
            {
                return null;
            }

            TransferStandardBodyComponent standardBody = partComponent.GetParentStandardBodyComponent(docObject);

            if (standardBody == null)
            {
                return null;
            }

            return standardBody.Label;
        }

        /// <summary>
        /// Accepts only IDesignMesh objects and returns the mesh label from the part's own mesh
        /// body component.
        /// </summary>
        private static SimpleLabel GetMeshBodySelection(IDocObject docObject, TransferPartComponent partComponent)
        {
            IDesignMesh designMesh = docObject as IDesignMesh;

            if (designMesh == null)
            {
                return null;
            }

            TransferMeshBodyComponent meshBody = partComponent.GetParentMeshBodyComponent(docObject);

            if (meshBody == null)
            {
                return null;
            }

            return meshBody.MeshBodyInfo.MeshLabel;
        }

        /// <summary>
        /// Gets the selected MeshFaces based on the given document object
        /// </summary>
        /// <param name="docObject">IDocObject containing MeshFaces selected</param>
        /// <param name="partComponent">Part containing this IDocObject</param>
        /// <returns>List of ModelerMeshFaces</returns>
        private static List<ModelerMeshFace> GetMeshFaceSelections(IDocObject docObject, TransferPartComponent partComponent)
        {
            // The mesh body check comes before the type checks, so any object outside the part's
            // mesh bodies returns null here whatever its kind.
            List<ModelerMeshFace> faceList = new List<ModelerMeshFace>();
            TransferMeshBodyComponent meshBody = partComponent.GetParentMeshBodyComponent(docObject);

            if (meshBody == null)
            {
                return null;
            }

            // CastAsMeshRegion also looks at the object's Original, so a region reached through
            // another object is still found.
            IDesignMeshRegion designMeshRegion = CastAsMeshRegion(docObject);

            if (designMeshRegion == null)
            {
                IDesignMeshTopology designMeshTopology = docObject as IDesignMeshTopology;

                if (designMeshTopology == null)
                {
                    return null;
                }

                // A single topology entry counts only if it is a mesh face; other topology returns
                // null.
                ModelerMeshFace meshFace = designMeshTopology.Topology as ModelerMeshFace;

                if (meshFace == null)
                {
                    return null;
                }

                // The face is kept only if its Index is a key in the body's
                // AllMeshFaceIdsToMeshFace. Otherwise an empty, non-null list is returned.
                if (meshBody.MeshBodyInfo.AllMeshFaceIdsToMeshFace.ContainsKey(meshFace.Index))
                {
                    faceList.Add(meshFace);
                }

                return faceList;
            }

            // Region faces go through the same Index filter one by one, so faces unknown to the
            // mesh body are left out.
            foreach (ModelerMeshFace meshFace in designMeshRegion.Faces)
            {
                if (meshBody.MeshBodyInfo.AllMeshFaceIdsToMeshFace.ContainsKey(meshFace.Index))
                {
                    faceList.Add(meshFace);
                }
            }

            return faceList;
        }

        /// <summary>
        /// Adds the ModelerFaces referenced by the SceFace to the selected list if TransferPartComponent
        /// has a valid Face Tracker. Otherwise, the ModelerFace is added.
        /// </summary>
        /// <param name="docObject">IDocObject containing faces selected from the model</param>
        /// <param name="partComponent">Part containing the IDocObject</param>
        /// <returns>List of selected ModelerFaces</returns>
        private static List<ModelerFace> GetFaceSelections(IDocObject docObject, TransferPartComponent partComponent)
        {
            List<ModelerFace> selectedFaces = new List<ModelerFace>();
            IDesignFace sceFace = docObject as IDesignFace;

            if (sceFace == null)
            {
                return null;
            }

            // The body component is resolved on the master part when there is one, so the mapped
            // face belongs to the master's topology.
            TransferStandardBodyComponent parentStandardBodyComponent = GetStandardBodyComponent(docObject, partComponent);

            if (parentStandardBodyComponent == null)
            {
                return null;
            }

            TransferShareTopologyGroupsInfo groupsInfo = parentStandardBodyComponent.ShareTopologyGroupsInfo;
            ModelerFace sourceFace = parentStandardBodyComponent.GetMappedFace(sceFace);

            // With a tracker, the mapped face is replaced by its survivors. This branch applies to
            // any part whose master has a tracker, unlike the edge path.
            if (GetMasterPartComponent(partComponent).Tracker != null)
            {
                ICollection<ModelerFace> survivors;
                // When TryGetSurvivors fails, survivors is set to null and the loop falls back to
                // Walk.Over on the source face.
                if (!GetMasterPartComponent(partComponent).Tracker.TryGetSurvivors(sourceFace, out survivors))
                {
                    survivors = null;
                }

                foreach (var trackedFace in survivors ?? Walk.Over<ModelerFace>(sourceFace))
                {
                    // Each face is swapped for its shared face when the body has shared topology
                    // groups.
                    selectedFaces.Add(groupsInfo != null ? groupsInfo.GetSharedFace(trackedFace) : trackedFace);
                }
            }
            else
            {
                selectedFaces.Add(groupsInfo != null ? groupsInfo.GetSharedFace(sourceFace) : sourceFace);
            }

            // Distinct removes faces that appear more than once. For example, survivors A and B
            // that both map to shared face S give just [S].
            return selectedFaces.Distinct().ToList();
        }

        /// <summary>
        /// Gets the ModelerEdges referenced by the SceEdge, following the part's tracker where it applies.
        /// </summary>
        /// <param name="docObject">IDocObject containing edges selected from the model</param>
        /// <param name="partComponent">Part containing the IDocObject</param>
        /// <returns>List of selected ModelerEdges</returns>
        private static List<ModelerEdge> GetEdgeSelections(IDocObject docObject, TransferPartComponent partComponent)
        {
            IDesignEdge sceEdge = docObject as IDesignEdge;

            if (sceEdge == null)
            {
                return null;
            }

            TransferStandardBodyComponent parentStandardBodyComponent = GetStandardBodyComponent(docObject, partComponent);

            if (parentStandardBodyComponent == null)
            {
                return null;
            }

            // The mapped edge is resolved on the master's body component and then expanded by
            // GetTrackedEdgeSelections.
            ModelerEdge sourceEdge = parentStandardBodyComponent.GetMappedEdge(sceEdge);

            return GetTrackedEdgeSelections(partComponent, sourceEdge);
        }

        /// <summary>
        /// Accepts a curve point only when its parent is a design edge with a mapped modeler edge,
        /// and then picks the matching end vertex of a tracked edge.
        /// </summary>
        private static ModelerVertex GetVertexSelections(IDocObject docObject, TransferPartComponent partComponent)
        {
            ICurvePoint sceVertex = docObject as ICurvePoint;

            if (sceVertex == null)
            {
                return null;
            }

            TransferStandardBodyComponent parentStandardBodyComponent = GetStandardBodyComponent(docObject, partComponent);

            if (parentStandardBodyComponent == null)
            {
                return null;
            }

            IDesignEdge owningEdge = sceVertex.Parent as IDesignEdge;
            if (owningEdge == null)
            {
                return null;
            }

            ModelerEdge sourceEdge = parentStandardBodyComponent.GetMappedEdge(owningEdge);
            if (sourceEdge == null)
            {
                return null;
            }

            // The point's position is compared with edge vertex positions mapped through the
            // inverse of the part transform, so both are in the same frame.
            Point sceVertexPoint = sceVertex.Position;
            Matrix inverseTransform = partComponent.Transform.Inverse;
            ModelerVertex selectedVertex = null;

            // There is no break, so if several tracked edges have a matching end, the last one
            // wins. On each edge the start is tested before the end, with that vertex's own
            // Precision as tolerance.
            foreach (var trackedEdge in GetTrackedEdgeSelections(partComponent, sourceEdge))
            {
                var startVertexPoint = inverseTransform * trackedEdge.StartVertex.Position;
                var endVertexPoint = inverseTransform * trackedEdge.EndVertex.Position;

                if (PointCompare(sceVertexPoint, startVertexPoint, trackedEdge.StartVertex.Precision) == 0)
                {
                    selectedVertex = trackedEdge.StartVertex;
                }
                else if (PointCompare(sceVertexPoint, endVertexPoint, trackedEdge.EndVertex.Precision) == 0)
                {
                    selectedVertex = trackedEdge.EndVertex;
                }
            }

            return selectedVertex;
        }

        /// <summary>
        /// Gets the surviving edges of the input edge of the part
        /// </summary>
        /// <param name="partComponent">Part containing the input edge</param>
        /// <param name="sourceEdge">Edge to find the surviving edges for</param>
        /// <returns>List of ModelerEdges that are surviving edges</returns>
        private static List<ModelerEdge> GetTrackedEdgeSelections(TransferPartComponent partComponent,
                                                                    ModelerEdge sourceEdge)
        {
            // Picks one of three cases. The tracker is used only when the part is a
            // TransferSharedPartComponent without shared topology groups and the master has a
            // tracker. A part that is not shared gets only the source edge, even if a tracker
            // exists.
            List<ModelerEdge> selectedEdges = new List<ModelerEdge>();
            TransferSharedPartComponent sharedPartComponent = partComponent as TransferSharedPartComponent;

            if (GetMasterPartComponent(partComponent).Tracker != null &&
                sharedPartComponent != null &&
                sharedPartComponent.ShareTopologyGroupsInfo == null)
            {
                ICollection<ModelerEdge> survivors;
                if (!GetMasterPartComponent(partComponent).Tracker.TryGetSurvivors(sourceEdge, out survivors))
                {
                    survivors = null;
                }

                // If the tracker has no survivors for the edge, this falls back to Walk.Over on
                // the source edge.
                var trackedEdges = survivors ?? Walk.Over<ModelerEdge>(sourceEdge);
                foreach (var trackedEdge in trackedEdges)
                {
                    selectedEdges.Add(trackedEdge);
                }
            }
            else if (sharedPartComponent != null && sharedPartComponent.ShareTopologyGroupsInfo != null)
            {
                // With shared topology groups, the single shared edge is returned and no survivor
                // lookup is done.
                selectedEdges.Add(sharedPartComponent.ShareTopologyGroupsInfo.GetSharedEdge(sourceEdge));
            }
            else
            {
                selectedEdges.Add(sourceEdge);
            }

            // Distinct drops edges that appear more than once in the survivor set.
            return selectedEdges.Distinct().ToList();
        }

        /// <summary>
        /// Finds the body in this part, then, when there is a master, looks up the master's
        /// component for the same DesignBody. The result can be null if the master has no such
        /// component.
        /// </summary>
        private static TransferStandardBodyComponent GetStandardBodyComponent(IDocObject docObject,
                                                                              TransferPartComponent partComponent)
        {
            var parentBodyComponent = partComponent.GetParentStandardBodyComponent(docObject);
            if (parentBodyComponent == null)
                return null;

            return partComponent.MasterPartComponent == null ? parentBodyComponent
                                                             : partComponent.MasterPartComponent
                                                                            .GetParentStandardBodyComponent(parentBodyComponent.DesignBody);
        }
        /// <summary>
        /// For the master lookup, the first entry of BeamBodies stands for the component. When a
        /// master exists, BeamBodies must be non-empty, or First throws InvalidOperationException.
        /// </summary>
        private static TransferBeamBodyComponent GetBeamBodyComponent(IDocObject docObject,
                                                                      TransferPartComponent partComponent)
        {
            var parentBeamBodyComponent = partComponent.GetParentBeamBodyComponent(docObject);
            if (parentBeamBodyComponent == null)
                return null;

            return partComponent.MasterPartComponent == null ? parentBeamBodyComponent
                                                             : partComponent.MasterPartComponent
                                                                .GetParentBeamBodyComponent(parentBeamBodyComponent.BeamBodies.First());
        }

        /// <summary>
        /// Tries the object itself and then its Original; docObject must not be null.
        /// </summary>
        private static IDesignMeshRegion CastAsMeshRegion(IDocObject docObject)
        {
            IDesignMeshRegion sceMeshRegion = docObject as IDesignMeshRegion;

            if (sceMeshRegion == null)
            {
                sceMeshRegion = docObject.Original as IDesignMeshRegion;
            }

            return sceMeshRegion;
        }

        /// <summary>
        /// Accepts a beam, or a curve that is resolved to its beam with BeamHelper.GetBeam. The
        /// result is every edge in EdgeUsage whose usage names that beam.
        /// </summary>
        private static List<BeamEdgeSelection> GetBeamEdgeSelections(IDocObject docObject,
                                                                     TransferPartComponent partComponent)
        {
            IDesignCurve sceCurve = docObject as IDesignCurve;
            IBeam sceBeam = docObject as IBeam;
            if (sceBeam == null && sceCurve == null)
            {
                return null;
            }

            TransferBeamBodyComponent beamBodyComponent = GetBeamBodyComponent(docObject, partComponent);
            if (beamBodyComponent == null)
            {
                return null;
            }

            var edgeToBeamMap = beamBodyComponent.EdgeUsage;
            if (sceBeam == null)
            {
                sceBeam = SyreNor.Utilities.BeamHelper.GetBeam(sceCurve);
            }

            List<BeamEdgeSelection> selectedBeamEdges = new List<BeamEdgeSelection>();
            // A map with a single key selects its edge whatever beam it names. For example, {e1→A}
            // with beam B selected gives [e1], while {e1→A, e2→B} gives [e2].
            foreach (var edge in edgeToBeamMap.Keys)
            {
                if (edgeToBeamMap[edge].Beam == sceBeam)
                {
                    selectedBeamEdges.Add(new BeamEdgeSelection(beamBodyComponent, edge));
                }
                else if (edgeToBeamMap.Keys.Count == 1)
                {
                    selectedBeamEdges.Add(new BeamEdgeSelection(beamBodyComponent, edge));
                }
            }

            // An empty list is non-null, so a beam or curve that matches no edge still ends the
            // chain before the beam vertex check.
            return selectedBeamEdges;
        }

        /// <summary>
        /// Matches the curve point against beam edge ends with exact point equality and no
        /// tolerance, unlike GetVertexSelections. It stops at the first edge whose start or end
        /// matches.
        /// </summary>
        private static ModelerVertex GetBeamVertexSelections(IDocObject docObject, TransferPartComponent partComponent)
        {
            ICurvePoint sceVertex = docObject as ICurvePoint;

            if (sceVertex == null)
            {
                return null;
            }

            TransferBeamBodyComponent beamBodyComponent = GetBeamBodyComponent(docObject, partComponent);
            if (beamBodyComponent == null)
            {
                return null;
            }

            var edgeToBeamMap = beamBodyComponent.EdgeUsage;

            Matrix inverseTransform = partComponent.Transform.Inverse;

            ModelerVertex selectedVertex = null;
            foreach (var edge in edgeToBeamMap.Keys)
            {
                Point beamVertexPoint = sceVertex.Position;
                Point startVertexPoint = inverseTransform * edge.StartVertex.Position;
                Point endVertexPoint = inverseTransform * edge.EndVertex.Position;

                if (beamVertexPoint == startVertexPoint)
                {
                    selectedVertex = edge.StartVertex;
                    break;
                }
                else if (beamVertexPoint == endVertexPoint)
                {
                    selectedVertex = edge.EndVertex;
                    break;
                }
            }

            return selectedVertex;
        }

        /// <summary>
        /// Returns 0 at once for equal points. Otherwise it compares X, then Y, then Z with
        /// DoubleHelper.Compare within tolerance and returns the first non-zero result. So 0 means
        /// all three coordinates agree within tolerance. Callers here only test for 0, and the
        /// default 1e-13 applies only when no tolerance is passed.
        /// </summary>
        static int PointCompare(Point a, Point b, double tolerance = 1e-13)
        {
            if (a == b) return 0;
            int value = DoubleHelper.Compare(a.X, b.X, tolerance);
            if (value != 0) return value;
            value = DoubleHelper.Compare(a.Y, b.Y, tolerance);
            if (value != 0) return value;
            value = DoubleHelper.Compare(a.Z, b.Z, tolerance);
            if (value != 0) return value;
            return 0;
        }

    }
}
