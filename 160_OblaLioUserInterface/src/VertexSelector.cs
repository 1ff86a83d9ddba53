/*
 * Picks vertices inside a pick box. In 2D the work goes straight to the sketch-vertex helper. In
 * 3D it combines the vertices of visible, overlapping bodies with the endpoints of sketches found
 * in the part, in a drawing sheet's paper space, and in visible datums. Both paths run only when
 * VerticesAllowed accepts the filter. Body vertices are tested in occurrence coordinates through
 * each body's transform from its master. A hit is then mapped back to an edge endpoint occurrence,
 * or to the whole body for lightweight bodies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DxWrapper;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using Box = OblaLio.Geometry.Box;
using Matrix = OblaLio.Geometry.Matrix;
using OblaLio.Modeler;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Custom pick box selector for all vertices in the part
    /// </summary>
    internal class VertexSelector : AbstractPickBoxSelector
    {
        /// <inheritdoc />
        public override ICollection<IEvaluation> Select2D(PickBoxInfo pickBoxInfo)
        {
            LazyList<IEvaluation> newSelection = new LazyList<IEvaluation>();
            // 2D vertex picking happens only in plane section mode. Otherwise the empty list is
            // returned.
            if (pickBoxInfo.Window.SectionMode == SectionMode.Plane && VerticesAllowed(pickBoxInfo.Filter))
            {
                newSelection.AddRange(PickBoxHelper.SelectSketchVertices2D(pickBoxInfo));
            }
            return newSelection.List;
        }

        /// <inheritdoc />
        public override ICollection<IEvaluation> Select3D(PickBoxInfo pickBoxInfo)
        {
            LazyList<IEvaluation> newSelection = new LazyList<IEvaluation>();
            if (VerticesAllowed(pickBoxInfo.Filter))
            {
                newSelection.AddRange(SelectVertices(pickBoxInfo));
                newSelection.AddRange(SelectSketchEndpoints(pickBoxInfo));
            }
            return newSelection.List;
        }

        /// <summary>
        /// When the legacy check with the given value passes, the arcs filter decides instead of
        /// the vertices filter.
        /// </summary>
        private static bool VerticesAllowed(PickBoxFilter filter)
        {
            if (LegacyBehavior.IsLegacy(1.327))
            {
                return IsAllowed(filter, PickBoxFilter.Arcs);
            }

            return IsAllowed(filter, PickBoxFilter.Vertices);
        }

        private ICollection<IEvaluation> SelectVertices(PickBoxInfo pickBoxInfo)
        {
            LazyList<IEvaluation> newSelection = new LazyList<IEvaluation>();
            if (pickBoxInfo.Part != null)
            {
                // The pick box is computed with the same view-projection-screen transform that
                // Overlaps2D receives, so the coarse body test and the pick box share screen
                // space.
                Transform4 viewProjScreen = pickBoxInfo.View.TransformViewProjScreen;
                Box box = pickBoxInfo.PickBox.GetPickBox(viewProjScreen);
                IHasVisualOverride visualOverride = PickBoxHelper.GetVisualOverride(pickBoxInfo.Window);
                // Cheap rejections come first: assembly-context bodies in a non-assembly part,
                // enclosure bodies, hidden bodies, and bodies whose screen extent misses the box.
                // Only then are vertices tested one by one.
                foreach (INominalBody nomBody in pickBoxInfo.Part.WalkUnConcealedBodies)
                {
                    if (pickBoxInfo.Part.Type != PartType.Assembly &&
                        nomBody.Parent.Type == PartType.Assembly)
                    {
                        continue; // Not a chopped assembly body - a body created in the context of an assembly
                    }

                    if (IncubatorOptions.SpecialResultsTab &&
                        ((IEvaluation)nomBody).GetChildren<IEnclosureBodyAspect>().Any())
                    {
                        continue; // "Swept projection volume body" used for special results: enclosed volume, projected area, closest points.
                    }

                    if (!GraphicsSceneContext.IsBodyVisible(nomBody, visualOverride))
                    {
                        continue;
                    }

                    if (!PickBoxHelper.Overlaps2D(box, nomBody, viewProjScreen))
                    {
                        continue;
                    }

                    newSelection.AddRange(SelectVertices(pickBoxInfo, nomBody));
                }
            }
            // The hits from all bodies are passed through CompressSelection before being returned.
            return SelectionHelper.CompressSelection(newSelection.List);
        }

        /// <summary>
        /// Geometry is read from the master body and each vertex position is mapped through the
        /// master-to-occurrence matrix before the hit test. A lightweight body is selected as a
        /// whole. That happens when every vertex is hit, or, with partial select, when any vertex
        /// is hit. A body with no vertices starts with allVerticesHit false and so is never added.
        /// For other bodies each hit vertex adds the equivalent occurrence of the matching
        /// endpoint.
        /// </summary>
        private static List<IEvaluation> SelectVertices(PickBoxInfo pickBoxInfo, INominalBody nomBody)
        {
            List<IEvaluation> edges = new List<IEvaluation>();
            INominalBody masterBody = nomBody.GetMaster();
            Matrix matrix = nomBody.GetTransformFromMaster();
            if (masterBody.Definition.IsLightweight)
            {
                var vertices = ((IBodyWithVerticesInternal)masterBody.Form.Body).Vertices;
                bool someVertexHit = false;
                bool allVerticesHit = vertices.Count > 0;
                foreach (var vertex in vertices)
                {
                    var point = matrix * vertex.Position;
                    if (PickBoxHelper.SelectPoint(pickBoxInfo, point))
                    {
                        someVertexHit = true; 
                    }
                    else
                    {
                        allVerticesHit = false;
                        if (!pickBoxInfo.PartialSelect)
                        {
                            // Without partial select a single miss already rules the body out, so
                            // the remaining vertices are not tested.
                            break;
                        }
                    }
                }

                if (allVerticesHit || (pickBoxInfo.PartialSelect && someVertexHit))
                {
                    edges.Add(nomBody);
                }
            }
            else
            {
                foreach (IVertex vertex in ((IBodyWithVerticesInternal)masterBody.Form.Body).Vertices)
                {
                    // Leftovers from pattern occurrences
                    if (vertex.Edges.Count == 0)
                    {
                        continue;
                    }

                    Point3D point = matrix * vertex.Position;
                    if (PickBoxHelper.SelectPoint(pickBoxInfo, point))
                    {
                        // Any one edge at the vertex is used. Its end point lying within the
                        // vertex's precision identifies the vertex, and both positions are in
                        // master coordinates.
                        IEdge edge1 = CollectionHelper.GetFirstMember(vertex.Edges);
                        foreach (IEdgePoint edgePoint in masterBody.Form.GetDesignEdge(edge1).GetEndPoints())
                        {
                            if (edgePoint.Point.IsInVicinity(vertex.Position, vertex.ComputePrecision()))
                            {
                                edges.Add(nomBody.GetEquivalentOccurrence(edgePoint));
                                // Only the first matching end point is taken, so a closed edge
                                // whose two ends coincide adds one entry.
                                break;
                            }
                        }
                    }
                }
            }
            return edges;
        }

        /// <summary>
        /// Gathers sketch vertices from the same sources that SketchSelector uses for curves: part
        /// containers clipped by the area section plane, then the paper-space sketch, then visible
        /// datum sketches. The edited block instance is not included.
        /// </summary>
        private IEnumerable<IEvaluation> SelectSketchEndpoints(PickBoxInfo pickBoxInfo)
        {
            var selection = new LazyList<IEvaluation>();
            if (pickBoxInfo.Part != null)
            {
                var containers = pickBoxInfo.Part.WalkChildren<ISketchCurveContainer>(pickBoxInfo.Part);
                selection.AddRange(PickBoxHelper.SelectSketchVertices(pickBoxInfo, containers, pickBoxInfo.AreaSectionPlane));
            }

            if (pickBoxInfo.Context is IDrawingSheetContext drawingSheetContext)
            {
                if (drawingSheetContext.Object is IDrawingSheet sheet)
                {
                    selection.AddRange(PickBoxHelper.SelectSketchVertices(pickBoxInfo, Walk.Over<ISketchCurveContainer>((ISketchCurveContainer)sheet.PaperSpaceSketch), null));
                }
            }

            if (pickBoxInfo.Part != null)
            {
                // datums
                foreach (IDatum datum in pickBoxInfo.Part.WalkChildren<IDatum>(pickBoxInfo.Part))
                {
                    // As with curves, a datum is skipped only when it is hidden and its visible
                    // override compares equal to false.
                    if (!datum.IsVisible(PickBoxHelper.GetVisualOverride(pickBoxInfo.Window)) &&
                        datum.GetVisibleOverride() == false)
                    {
                        continue;
                    }

                    var sketch = datum.GetSketch();
                    if (sketch != null)
                    {
                        selection.AddRange(PickBoxHelper.SelectSketchVertices(pickBoxInfo, Walk.Over<ISketchCurveContainer>((ISketchCurveContainer)sketch), null));
                    }
                }
            }

            return selection;
        }
    }
}
