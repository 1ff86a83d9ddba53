/*
 * Deletes a user selection of model objects by running three passes over it. First
 * DeleteFacesAndEdges removes faces and edges, grouped per master body. Then DeleteMeshPoints
 * removes area and facet mesh points and reports them to the OnDeleteMeshPoints handler before
 * they go. Finally the main loop in DeleteObjects handles what is left: it skips or rejects some
 * kinds of object, clears design attributes, cleans up dependent sheet-metal components and parts,
 * and deletes each remaining object. Objects already deleted by an earlier pass are skipped
 * through their IsDeleted flag, so the order of the passes matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Api.V18;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Properties;

using OblaLio.SheetMetal;

namespace OblaLio.Commands
{
    public static class DeleteHelper
    {
        /// <summary>
        /// Receives the mesh points about to be deleted, keyed by master mesh, and the facet
        /// indices they cover per mesh; the first argument is null when no undo data was requested
        /// or none was collected.
        /// </summary>
        public delegate void DeleteMeshPointsEventHandler(Dictionary<IMesh, List<IMeshPoint>> perMeshPoints, Dictionary<IMesh, HashSet<int>> meshesWithIndices);
        /// <summary>
        /// A single shared handler slot, invoked by DeleteMeshPoints just before the points are
        /// deleted, so the handler can still read them.
        /// </summary>
        public static DeleteMeshPointsEventHandler OnDeleteMeshPoints;

        /// <summary>
        /// The face/edge and mesh-point passes run before this loop, which then skips anything they
        /// already deleted.
        /// </summary>
        public static void DeleteObjects(IEnumerable<IEvaluation> items)
        {
            DeleteFacesAndEdges(items);
            DeleteMeshPoints(items, true);

            foreach (IEvaluation eval in items)
            {
                if (eval == null || eval.IsDeleted)
                {
                    continue;
                }

                // Parts are kept unless the item is a redline part whose parent holds more than
                // one redline part, so the last redline part is never removed here.
                if (eval is IPart && !(eval is IRedlinePart && eval.Parent.GetChildren<IRedlinePart>().Count > 1))
                {
                    continue;
                }

                // With super-sketch feature tracking on, deletion is allowed only for curve,
                // constraint and dimension proxies inside a part that has a super-sketch datum; an
                // object outside any part is rejected outright.
                if (DCMDataManagerBase.Instance.IsFeatureTracksSuperSketching)
                {
                    var parentPart = eval.GetParent<IPart>();
                    if (parentPart == null)
                    {
                        throw CommandException.Create(Resources.FeatureTracksNotSupportedError);
                    }

                    bool isSuperSketching = parentPart.GetChildren<IDatum>().Any(datum => datum.GetChildren<IHasSuperSketchAxes>().Any());
                    if (isSuperSketching && !(eval is IHasCurveProxy) && !(eval is IGenericConstraintProxy) && !(eval is IHasDimensionProxy))
                    {
                        throw CommandException.Create(Resources.FeatureTracksNotSupportedError);
                    }
                }

                if (eval is IDatumBase && eval.Parent is IHasSuperSketchAxes)
                {
                    // don't mess around with the obsolete 2DCurve object.
                    continue;
                }

                if (eval is IRedlineComponent)
                {
                    continue;
                }

                Design design = (Design)Design.GetDesign(eval.Context);
                // Attributes are removed for every remaining item, including faces and edges,
                // before the type-specific handling below.
                design.RemoveAttributes(eval);

                if (eval is INominalEdge || eval is INominalFace)
                {
                    // faces and edges have already been handled by DeleteFacesAndEdges.
                    continue;
                }

                // Each helper returns at once when the cast gives null, so both can be called on
                // any item.
                DeleteNominalBody(eval as INominalBody);
                DeleteComponent(eval as IPartComponent);

                // For a cutout pattern, the punch faces and their body are captured before
                // deletion so they can be marked modified once the pattern is gone.
                var p = eval as IEvaluationPattern;
                INominalFace face1 = null;
                INominalFace face2 = null;
                INominalBody body = null;
                if (p != null)
                {
                    var cutoutInfo = p.CutoutPatternInfo;
                    if (cutoutInfo != null)
                    {
                        face1 = cutoutInfo.PunchFace1;
                        face2 = cutoutInfo.PunchFace2;

                        body = face1.Parent;
                    }
                }

                // Special-results evaluations go through the application helper instead of a
                // direct Delete, and they skip the punch-face refresh.
                if (eval is ISpecialResultsEvaluation)
                {
                    ApplicationHelperBase.Instance.TryDeleteSrEval(eval);
                }
                else
                {
                    eval.Delete();

                    if (body != null && face1 != null && face2 != null)
                    {
                        face1.SetModified();
                        face2.SetModified();
                        body.SetModified();
                    }
                }
            }
        }

        /// <summary>
        /// Removes components of the body's part that show the unfolded state of a folded
        /// sheet-metal part when their unfold anchor face lies on the master of the body being
        /// deleted, because such a component depends on that face.
        /// </summary>
        private static void DeleteNominalBody(INominalBody nomBody)
        {
            if (nomBody == null)
            {
                return;
            }

            var part = nomBody.GetParent<IPart>();
            foreach (IComponent child in part.Components)
            {
                var partOccurence = child.SourceOccurrence;
                if (partOccurence != null && SheetMetalHelper.IsUnfoldedSheetMetal(partOccurence) && SheetMetalHelper.IsFoldedSheetMetal(part))
                {
                    var nomAnchorFace = SheetMetalUnfoldInfo.GetUnfoldInfo(partOccurence).UnfoldAnchorFace;
                    if (Occurrence.GetMaster(nomBody).Faces.Contains(nomAnchorFace))
                    {
                        child.Delete();
                    }
                }
            }
        }

        /// <summary>
        /// Component occurrences are left alone. For a source part used exactly once, an unfolded
        /// sheet-metal part has its children deleted recursively through DeleteObjects. Any other
        /// such part only has each descendant's master definition checked with ThrowIfLocked
        /// against the current document, which can abort the whole deletion.
        /// </summary>
        private static void DeleteComponent(IComponent component)
        {
            if (component == null)
            {
                return;
            }

            if (component is IComponentOcc)
            {
                return;
            }
            else
            {
                var part = component.Source;

                if (part != null && part.Definition.UsageCount.Count == 1)
                {
                    if (part.Type == PartType.SheetMetalUnfolded)
                    {
                        DeleteObjects(part.GetChildren<IEvaluation>());
                    }
                    else
                    {
                        foreach (IEvaluation child in part.WalkChildren<IEvaluation>(null))
                        {
                            var master = Occurrence.GetMaster(child);
                            if (master != null)
                            {
                                Definition def = (Definition)master.Definition;
                                if (def != null)
                                {
                                    def.ThrowIfLocked(child.Context.Document);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only points whose Code is Area or Facet are collected. Each point is grouped under the
        /// master of its parent mesh, so points reached through different occurrences of one mesh
        /// land in a single entry.
        /// </summary>
        public static void DeleteMeshPoints(IEnumerable<IEvaluation> items, bool createUndo)
        {
            // Undo data is gathered only when requested; otherwise the handler receives null for
            // it.
            Dictionary<IMesh, List<IMeshPoint>> perMeshPoints = createUndo ? new Dictionary<IMesh, List<IMeshPoint>>() : null;

            var deleteList = new List<IMeshPoint>();
            var perMeshInfo = new Dictionary<IMesh, HashSet<int>>();
            foreach (IEvaluation item in items)
            {
                var meshPoint = item as IMeshPoint;
                if (meshPoint == null || meshPoint.IsDeleted)
                {
                    continue;
                }

                if (!(meshPoint.Code == MeshPointCode.Area|| meshPoint.Code == MeshPointCode.Facet))
                {
                    continue;
                }

                deleteList.Add(meshPoint);
                IMesh master = Occurrence.GetMaster(meshPoint.Parent);

                if (createUndo)
                {
                    //Get the list for that mesh
                    List<IMeshPoint> perMeshList;
                    if (!perMeshPoints.TryGetValue(master, out perMeshList))
                    {
                        perMeshList = new List<IMeshPoint>();
                        perMeshPoints.Add(master, perMeshList);
                    }
                    perMeshList.Add(meshPoint);
                }

                HashSet<int> perMeshNodeIndices;
                if (!perMeshInfo.TryGetValue(master, out perMeshNodeIndices))
                {
                    perMeshNodeIndices = new HashSet<int>();
                    perMeshInfo[master] = perMeshNodeIndices;
                }

                // This branch reads the hit info's code rather than the point's own Code. For
                // example, an Area point with Facets {3, 4} and a Facet point with FacetIndex 4 on
                // the same mesh leave the set as {3, 4}, because the HashSet drops the duplicate.
                if (meshPoint.MeshHitInfoInternal.Code == MeshPointCode.Area) 
                {
                    perMeshNodeIndices.AddRange(meshPoint.Facets);
                }
                else if (meshPoint.MeshHitInfoInternal.Code == MeshPointCode.Facet)
                {
                    perMeshNodeIndices.Add(meshPoint.FacetIndex);
                }
            }

            // An empty undo map is turned into null, so handlers see null both when undo was not
            // requested and when nothing qualified.
            if (createUndo && perMeshPoints.Count < 1)
            {
                perMeshPoints = null;
            }

            if (OnDeleteMeshPoints != null)
            {
                OnDeleteMeshPoints(perMeshPoints, perMeshInfo);
            }

            // Deletion happens after the handler call and rechecks IsDeleted, since deleting one
            // point or running the handler may already have removed another.
            foreach (IMeshPoint meshPoint in deleteList)
            {
                if (!meshPoint.IsDeleted)
                    meshPoint.Delete();
            }
        }

        /// <summary>
        /// Faces and edges are grouped by the parent body of their master, so each body gets one
        /// batched DeleteFaces call and one batched DeleteEdges call.
        /// </summary>
        private static void DeleteFacesAndEdges(IEnumerable<IEvaluation> items)
        {
            var nomEdges = new MultiValueDictionary<INominalBody, INominalEdge>();
            var nomFaces = new MultiValueDictionary<INominalBody, INominalFace>();
            var swappedBodies = new List<INominalBody>();
            foreach (IEvaluation item in items)
            {
                INominalEdge nomEdge = item as INominalEdge;
                if (nomEdge != null)
                {
                    Design design = (Design)Design.GetDesign(nomEdge.Context);
                    design.RemoveAttributes(nomEdge);

                    nomEdge = Occurrence.GetMaster(nomEdge);
                    nomEdges.Add(nomEdge.Parent, nomEdge);
                }
                else
                {
                    INominalFace nomFace = item as INominalFace;
                    if (nomFace != null)
                    {
                        Design design = (Design)Design.GetDesign(nomFace.Context);
                        design.RemoveAttributes(nomFace);

                        nomFace = Occurrence.GetMaster(nomFace);
                        nomFaces.Add(nomFace.Parent, nomFace);
                    }
                }
            }

            // Faces are deleted before edges; edges on those faces may vanish with them and are
            // filtered out in the next loop by their IsDeleted flag.
            foreach (var kvp in nomFaces)
            {
                INominalBody nomBody = kvp.Key;
                ISolidBody body;
                if (!nomBody.IsDeleted)
                {
                    body = nomBody.Form.Body;
                    if (!body.IsDeleted)
                    {
                        // Openness is read before the delete, so a body that was open beforehand
                        // is recorded even if deleting the faces changes it.
                        bool wasOpenBody = !body.IsClosedBody;
                        kvp.Key.DeleteFaces(kvp.Value);

                        if (wasOpenBody && !swappedBodies.Contains(nomBody))
                        {
                            swappedBodies.Add(nomBody);
                        }
                    }
                }
            }

            foreach (var kvp in nomEdges)
            {
                INominalBody nomBody = kvp.Key;
                var edges = kvp.Value;

                if (!nomBody.IsDeleted)
                {
                    var remainingEdges = new List<INominalEdge>();
                    foreach (INominalEdge nomEdge in edges)
                    {
                        // Planar edges are left in place; only edges that are still present and
                        // not planar are passed to DeleteEdges, and the call is skipped when none
                        // are left.
                        if (!nomEdge.IsDeleted && nomEdge.ModelerEdge.Type != EdgeType.Planar)
                        {
                            remainingEdges.Add(nomEdge);
                        }
                    }

                    if (remainingEdges.Count > 0)
                    {
                        nomBody.DeleteEdges(remainingEdges, null);
                    }
                }
            }
        }
    }
}
