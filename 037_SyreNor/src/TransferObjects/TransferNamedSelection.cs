/*
 * Resolves a stored group of document objects, for one part component at a time, into typed
 * selections collected in an AllSelections result. GetSelections passes each object through a
 * fixed chain of resolvers (body, mesh body, mesh faces, faces, edges, vertex, datum point, beam
 * edges, beam vertex), and the first resolver that returns a value usually ends the chain for that
 * object. Face, edge and vertex lookups go through the master part component when one exists. The
 * master's Tracker, when set, maps source topology to its surviving topology, and shared topology
 * groups replace each result with its shared face or edge.
 */
namespace SyreNor.TransferObjects
{
    using OblaLio.Api.V23;
    using OblaLio.Api.V23.Geometry;
    using OblaLio.Api.V23.Modeler;
    using OblaLio.Collections;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    using SyreNor.Processing.Timestamps;
    using SyreNor.TransferComponents;
    using SyreNor.Utilities;

    /// <summary>
    /// This class holds information about named selection that was copied from OblaLio
    /// </summary>
    internal class TransferNamedSelection
    {
        /// <summary>
        /// Enumerates objs once, here, into a new collection, so later changes to the source
        /// sequence do not change DocumentObjects; MeshFaces starts empty and OrderId keeps id
        /// unchanged.
        /// </summary>
        public TransferNamedSelection(string name, IEnumerable<IDocObject> objs, int id)
        {
            this.Name = name;

            this.DocumentObjects = new Collection<IDocObject>();
            foreach (var obj in objs)
            {
                this.DocumentObjects.Add(obj);
            }

            this.MeshFaces = new List<MeshFace>();

            this.OrderId = id;
        }

        public string Name { get; private set; }
        public ICollection<IDocObject> DocumentObjects { get; private set; }
        public int OrderId { get; private set; }

        /// <summary>
        /// Gets or sets the MeshFaces.
        /// </summary>
        /// <value>
        /// The mesh faces.
        /// </value>
        public List<MeshFace> MeshFaces { get; set; }

        /// <summary>
        /// Get all selections of each type which are related to given part component.
        /// </summary>
        /// <param name="partComponent">Part component which is to be searched for applicable selections.</param>
        /// <returns>All related selections</returns>
        public AllSelections GetSelections(TransferPartComponent partComponent)
        {
            // A fresh result is built on each call, so results for different part components never
            // share lists.
            var selections = new AllSelections();
            foreach (var docObject in this.DocumentObjects)
            {
                // Order matters: an object accepted by an earlier resolver is never offered to a
                // later one, so a design body can only end up as a body label.
                var bodySelection = GetBodySelection(docObject, partComponent);
                if (bodySelection != null)
                {
                    selections.BodySelection.Add(bodySelection);
                    continue;
                }

                var meshBodySelection = GetMeshBodySelection(docObject, partComponent);
                if (meshBodySelection != null)
                {
                    selections.MeshBodySelection.Add(meshBodySelection);
                    continue;
                }

                // Null means the object is not inside a mesh body of this part or is neither a
                // region nor a mesh face; an empty list means none of its faces are in the body's
                // face map. Unlike the other branches there is no continue, so after a mesh-face
                // match the same object is still tried as a face and further down the chain.
                var meshFaceSelections = GetMeshFaceSelections(docObject, partComponent);
                if (meshFaceSelections != null)
                {
                    foreach (var meshFaceSelection in meshFaceSelections)
                    {
                        selections.MeshFaces.Add(meshFaceSelection);
                    }
                }

                var faceSelections = GetFaceSelections(docObject, partComponent);
                if (faceSelections != null)
                {
                    foreach (var faceSelection in faceSelections)
                    {
                        selections.FaceSelection.Add(faceSelection);
                    }

                    continue;
                }

                var edgeSelections = GetEdgeSelections(docObject, partComponent);
                if (edgeSelections != null)
                {
                    foreach (var edgeSelection in edgeSelections)
                    {
                        selections.EdgeSelection.Add(edgeSelection);
                    }

                    continue;
                }

                var vertexSelection = GetVertexSelections(docObject, partComponent);
                if (vertexSelection != null)
                {
                    selections.VertexSelection.Add(vertexSelection);
                    continue;
                }

                // This resolver signals no match with default(Point) instead of null, so its
                // result is compared against that value.
                var datumPointSelection = GetDatumPointSelections(docObject, partComponent);
                if (datumPointSelection != default(Point))
                {
                    selections.DatumPointSelections.Add(datumPointSelection);
                    continue;
                }

                var beamEdgeSelection = GetBeamEdgeSelections(docObject, partComponent);
                if (beamEdgeSelection != null)
                {
                    foreach (var edgeSelection in beamEdgeSelection)
                    {
                        selections.BeamEdgeSelection.Add(edgeSelection);
                    }

                    continue;
                }

                // Last resolver in the chain, so no continue is needed; an object that matches
                // nothing adds nothing.
                var beamVertexSelection = GetBeamVertexSelections(docObject, partComponent);
                if (beamVertexSelection != null)
                {
                    selections.BeamVertexSelection.Add(beamVertexSelection);
                }
            }

            return selections;
        }

        /// <summary>
        /// Shared or instanced parts point at a master; lookups of Tracker and body components use
        /// the master so all instances resolve to the same topology.
        /// </summary>
        private static TransferPartComponent GetMasterPartComponent(TransferPartComponent partComponent) => partComponent.MasterPartComponent ?? partComponent;

        /// <summary>
        /// Returns the label of the standard body component that owns the design body in this part,
        /// or null when the object is not a design body or no such component exists.
        /// </summary>
        private static SimpleLabel GetBodySelection(IDocObject docObject, TransferPartComponent partComponent)
        {
            if (!(docObject is IDesignBody))
            {
                return null;
            }

            var bodyComponent = partComponent.GetParentStandardBodyComponent(docObject);
            return bodyComponent?.Label ?? null;
        }

        /// <summary>
        /// Same pattern as GetBodySelection, but for design meshes, returning the mesh label of the
        /// owning mesh body component.
        /// </summary>
        private static SimpleLabel GetMeshBodySelection(IDocObject docObject, TransferPartComponent partComponent)
        {
            if (!(docObject is IDesignMesh))
            {
                return null;
            }

            var meshComponent = partComponent.GetParentMeshBodyComponent(docObject);
            return meshComponent?.MeshBodyInfo.MeshLabel ?? null;
        }

        /// <summary>
        /// Keeps only mesh faces whose Index is a key of the body's AllMeshFaceIdsToMeshFace map.
        /// Example: a region with faces of index 3 and 7, where the map holds only 3, yields a list
        /// with just face 3.
        /// </summary>
        private static List<MeshFace> GetMeshFaceSelections(IDocObject docObject, TransferPartComponent partComponent)
        {
            List<MeshFace> selections = new List<MeshFace>();

            var component = partComponent.GetParentMeshBodyComponent(docObject);
            if (component == null)
            {
                return null;
            }

            // CastAsMeshRegion also checks docObject.Original, so an object whose original is a
            // region is handled as that region.
            var meshRegion = CastAsMeshRegion(docObject);

            if (meshRegion == null)
            {
                // Not a region: falls back to a single mesh face taken from the object's topology,
                // and gives up with null if it is not one.
                var meshFace = (docObject as IDesignMeshTopology)?.Topology as MeshFace;

                if (meshFace == null)
                {
                    return null;
                }

                if (component.MeshBodyInfo.AllMeshFaceIdsToMeshFace.ContainsKey(meshFace.Index))
                {
                    selections.Add(meshFace);
                }

                return selections;
            }

            foreach (var region in meshRegion.Faces)
            {
                if (component.MeshBodyInfo.AllMeshFaceIdsToMeshFace.ContainsKey(region.Index))
                {
                    selections.Add(region);
                }
            }

            return selections;
        }

        /// <summary>
        /// Returns null when the object is not a design face or its body has no standard body
        /// component; otherwise a list of one or more faces after mapping, tracking and sharing.
        /// </summary>
        private static List<Face> GetFaceSelections(IDocObject docObject, TransferPartComponent partComponent)
        {
            List<Face> selections = new List<Face>();

            var faceObject = docObject as IDesignFace;
            if (faceObject == null)
            {
                return null;
            }

            // The component comes from the master part when one exists, so the mapped face and
            // shared groups belong to the master's body.
            TransferStandardBodyComponent component = GetStandardBodyComponent(docObject, partComponent);
            if (component == null)
            {
                return null;
            }

            var sharedTopologies = component.ShareTopologyGroupsInfo;
            var face = component.GetMappedFace(faceObject);

            if (GetMasterPartComponent(partComponent).Tracker != null)
            {
                // Uses the tracker's survivors for the mapped face when it has any; otherwise
                // iterates Walk.Over(face).
                var survivors = GetMasterPartComponent(partComponent).Tracker.TryGetSurvivors(face, out var col) ? col : null;
                var trackedFaces = survivors ?? Walk.Over(face);
                foreach (var trackedFace in trackedFaces)
                {
                    // When the body belongs to shared topology groups each tracked face is swapped
                    // for its shared face.
                    selections.Add(sharedTopologies != null ? sharedTopologies.GetSharedFace(trackedFace) : trackedFace);
                }
            }
            else
            {
                // Without a tracker only the mapped face is used, still swapped for its shared
                // face when groups exist.
                selections.Add(sharedTopologies != null ? sharedTopologies.GetSharedFace(face) : face);
            }

            // Distinct collapses repeats, for example two survivors that map to the same shared
            // face give one entry.
            return selections.Distinct().ToList();
        }

        /// <summary>
        /// Returns null for non-edge objects or edges outside any standard body of the part;
        /// otherwise the mapped edge expanded by GetTrackedEdgeSelections.
        /// </summary>
        private static List<Edge> GetEdgeSelections(IDocObject docObject, TransferPartComponent partComponent)
        {
            var edgeObject = docObject as IDesignEdge;
            if (edgeObject == null)
            {
                return null;
            }

            TransferStandardBodyComponent component = GetStandardBodyComponent(docObject, partComponent);
            if (component == null)
            {
                return null;
            }

            var edge = component.GetMappedEdge(edgeObject);
            return GetTrackedEdgeSelections(partComponent, edge);
        }

        /// <summary>
        /// Resolves a curve point lying on a design edge to a vertex of one of that edge's tracked
        /// edges, or null when any step fails or no end matches.
        /// </summary>
        private static Vertex GetVertexSelections(IDocObject docObject, TransferPartComponent partComponent)
        {
            var curvePoint = docObject as ICurvePoint;
            if (curvePoint == null)
            {
                return null;
            }

            TransferStandardBodyComponent component = GetStandardBodyComponent(docObject, partComponent);
            if (component == null)
            {
                return null;
            }

            var designCurve = curvePoint.Parent as IDesignEdge;
            if (designCurve == null)
            {
                return null;
            }

            var edge = component.GetMappedEdge(designCurve);
            if (edge == null)
            {
                return null;
            }

            Vertex foundVertex = null;
            var point = curvePoint.Position;
            // Vertex positions are brought through the inverse of the part transform before being
            // compared with the curve point's position.
            Matrix transform = partComponent.Transform.Inverse;
            var edges = GetTrackedEdgeSelections(partComponent, edge);
            // The loop never breaks, so if several tracked edges have a matching end, the vertex
            // from the last one is returned.
            foreach (var tEdge in edges)
            {
                Point sPoint = transform * tEdge.StartVertex.Position;
                Point ePoint = transform * tEdge.EndVertex.Position;

                // Tolerance is the vertex's own Precision; the start vertex is tested first, so
                // when both ends match the start wins.
                if (PointCompare(point, sPoint, tEdge.StartVertex.Precision) == 0)
                {
                    foundVertex = tEdge.StartVertex;
                }
                else if (PointCompare(point, ePoint, tEdge.EndVertex.Precision) == 0)
                {
                    foundVertex = tEdge.EndVertex;
                }
            }

            return foundVertex;
        }

        /// <summary>
        /// Returns the datum point's position when one of its determinants is a face or edge of a
        /// standard body in this part whose shape contains the point, else default(Point).
        /// </summary>
        private static Point GetDatumPointSelections(IDocObject docObject, TransferPartComponent partComponent)
        {
            var datumPoint = docObject as DatumPoint;
            if (datumPoint == null)
            {
                return default(Point);
            }

            var transform = partComponent.Transform.Inverse;

            foreach (var determinant in datumPoint.Determinants)
            {
                // The component is looked up for every determinant, but only face and edge
                // determinants use it.
                TransferStandardBodyComponent component = GetStandardBodyComponent(determinant, partComponent);
                if (determinant is IDesignFace && component != null)
                {
                    var faceObject = determinant as IDesignFace;

                    // The containment test uses the inverse-transformed point, yet the
                    // untransformed Position is what gets returned.
                    var point = transform * datumPoint.Position;

                    if (!faceObject.Shape.ContainsPoint(point))
                    {
                        continue;
                    }

                    return datumPoint.Position;
                }
                else if (determinant is IDesignEdge && component != null)
                {
                    var edgeObject = determinant as IDesignEdge;

                    var point = transform * datumPoint.Position;
                    if (edgeObject.Shape.ContainsPoint(point))
                    {
                        return datumPoint.Position;
                    }
                }
            }

            return default(Point);
        }

        /// <summary>
        /// Accepts either a design curve or a beam; a curve is first turned into its beam through
        /// BeamHelper.GetBeam.
        /// </summary>
        private static List<BeamEdgeSelection> GetBeamEdgeSelections(IDocObject docObject, TransferPartComponent partComponent)
        {
            var edgeObject = docObject as IDesignCurve;
            var beamObject = docObject as IBeam;

            if (beamObject == null && edgeObject == null)
            {
                return null;
            }

            var component = GetBeamBodyComponent(docObject, partComponent);
            if (component == null)
            {
                return null;
            }

            var usage = component.EdgeUsage;

            if (beamObject == null)
            {
                beamObject = BeamHelper.GetBeam(edgeObject);
            }

            List<BeamEdgeSelection> selections = new List<BeamEdgeSelection>();
            // Collects every edge in the component's EdgeUsage whose usage refers to this beam.
            // When EdgeUsage has exactly one edge, that edge is taken even if its beam differs.
            // With two edges and no beam match the result is an empty list, which still ends the
            // chain in GetSelections.
            foreach (var currEdge in usage.Keys)
            {
                if (usage[currEdge].Beam == beamObject)
                {
                    selections.Add(new BeamEdgeSelection(component, currEdge));
                }
                else if (usage.Keys.Count == 1)
                {
                    selections.Add(new BeamEdgeSelection(component, currEdge));
                }
            }

            return selections;
        }

        /// <summary>
        /// Finds a vertex of the beam body's edges at the curve point's position, or null when the
        /// object is not a curve point, has no beam body component, or nothing matches.
        /// </summary>
        private static Vertex GetBeamVertexSelections(IDocObject docObject, TransferPartComponent partComponent)
        {
            var curvePoint = docObject as ICurvePoint;
            if (curvePoint == null)
            {
                return null;
            }

            var component = GetBeamBodyComponent(docObject, partComponent);
            if (component == null)
            {
                return null;
            }

            var usage = component.EdgeUsage;

            Matrix transform = partComponent.Transform.Inverse;

            Vertex vertexResult = null;
            foreach (var currEdge in usage.Keys)
            {
                Point point = curvePoint.Position;
                Point startPoint = transform * currEdge.StartVertex.Position;
                Point endPoint = transform * currEdge.EndVertex.Position;
                // Uses exact point equality rather than PointCompare with a tolerance, and stops
                // at the first edge with a matching end.
                if (point == startPoint)
                {
                    vertexResult = currEdge.StartVertex;
                    break;
                }
                else if (point == endPoint)
                {
                    vertexResult = currEdge.EndVertex;
                    break;
                }
            }

            return vertexResult;
        }

        /// <summary>
        /// This (mostly) applies for the main selection. If a shared/welded body is the main selection we need to retrieve the path
        /// to that specific body which only exists in Discovery Mechanical. This is because when to shared/welded bodies are merged
        /// the original master/source bodies are deleted but the tracker still keeps track of them. Therefore we can track edges that no longer exist.
        /// </summary>
        /// <param name="partComponent">Partcomponent which contains alteration information</param>
        /// <param name="sourceEdge">Source edge which we need to track into Discovery Mechanical</param>
        /// <returns>Tracked edge</returns>
        private static List<Edge> GetTrackedEdgeSelections(TransferPartComponent partComponent, Edge sourceEdge)
        {
            // Three cases. A shared part component without shared groups goes through the master's
            // tracker when one is set. A shared part component with shared groups yields the
            // single shared edge. Anything else yields the source edge unchanged. Unlike
            // GetFaceSelections, the tracker is only used for shared part components.
            List<Edge> edges = new List<Edge>();
            var partComponentLocalized = partComponent as TransferSharedPartComponent;
            if ((GetMasterPartComponent(partComponent).Tracker != null) && (partComponentLocalized != null) && (partComponentLocalized.ShareTopologyGroupsInfo == null))
            {
                var survivors = (GetMasterPartComponent(partComponent).Tracker.TryGetSurvivors(sourceEdge, out var col)) ? col : null;
                // Survivors are used when the tracker has them; otherwise iterates
                // Walk.Over(sourceEdge).
                var trackedEdges = survivors ?? Walk.Over(sourceEdge);
                foreach (var edge in trackedEdges)
                {
                    edges.Add(edge);
                }
            }
            else if ((partComponentLocalized != null) && (partComponentLocalized.ShareTopologyGroupsInfo != null))
            {
                edges.Add(partComponentLocalized.ShareTopologyGroupsInfo.GetSharedEdge(sourceEdge));
            }
            else
            {
                edges.Add(sourceEdge);
            }

            // Distinct removes repeated survivors so each edge is selected once.
            return edges.Distinct().ToList();
        }

        /// <summary>
        /// Finds the owning body in this part, then, when a master exists, looks up the same design
        /// body in the master. The result can be null when the master has no component for it.
        /// </summary>
        private static TransferStandardBodyComponent GetStandardBodyComponent(IDocObject docObject, TransferPartComponent partComponent)
        {
            var parentBody = partComponent.GetParentStandardBodyComponent(docObject);
            if (parentBody == null)
            {
                return null;
            }
            else
            {
                return partComponent.MasterPartComponent == null ? parentBody : partComponent.MasterPartComponent.GetParentStandardBodyComponent(parentBody.DesignBody);
            }
        }

        private static TransferBeamBodyComponent GetBeamBodyComponent(IDocObject docObject, TransferPartComponent partComponent)
        {
            var parentBody = partComponent.GetParentBeamBodyComponent(docObject);
            if (parentBody == null)
            {
                return null;
            }
            else
            {
                // Uses the first of the parent's BeamBodies as the lookup key in the master, so
                // that collection must be non-empty, as First throws otherwise.
                return partComponent.MasterPartComponent == null ? parentBody : partComponent.MasterPartComponent.GetParentBeamBodyComponent(parentBody.BeamBodies.First());
            }
        }

        /// <summary>
        /// Casts from IDocObject which has to be a Meshregion or a Tracked Meshregion from the original to a IDesignMeshRegion.
        /// </summary>
        /// <param name="docObject">DocObject which might be a IDesignMeshRegion.</param>
        /// <returns>Return meshregion.</returns>
        private static IDesignMeshRegion CastAsMeshRegion(IDocObject docObject)
        {
            // Falls back to the object's Original, so an object derived from a region still
            // resolves to that region; yields null if neither is a region.
            if (docObject is IDesignMeshRegion)
            {
                return docObject as IDesignMeshRegion;
            }
            else
            {
                return docObject.Original as IDesignMeshRegion;
            }
        }

        /// <summary>
        /// Similar to Comparable.Compare. Do not use with NaN.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <param name="tolerance"></param>
        /// <returns>-1=less, 0=equal, 1=greater</returns>
        private static int PointCompare(Point a, Point b, double tolerance = 1e-13)
        {
            // Exact equality short-circuits; otherwise the points are ordered by X, then Y, then
            // Z, each compared by DoubleHelper.Compare within the tolerance.
            if (a == b)
            {
                return 0;
            }

            // The first coordinate that differs decides the result: if X differs, Y and Z are not
            // examined.
            int result = DoubleHelper.Compare(a.X, b.X, tolerance);
            if (result != 0)
            {
                return result;
            }

            result = DoubleHelper.Compare(a.Y, b.Y, tolerance);
            if (result != 0)
            {
                return result;
            }

            result = DoubleHelper.Compare(a.Z, b.Z, tolerance);
            if (result != 0)
            {
                return result;
            }

            // Reached only when all three coordinates compare as equal within the tolerance.
            return 0;
        }
    }
}
