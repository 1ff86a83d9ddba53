/*
 * Rebuilds sketch curves on the active sketching plane from geometry already in the part. Apply
 * stops unless both a current part and a sketching plane exist, then picks the first sketch on
 * that plane that is usable for geometry. It calls Reconstitute and finally deletes everything
 * collected in toRemove. Reconstitute works in master coordinates. It re-creates existing sketch
 * curves from their untrimmed originals, turns planar faces and sheet-metal edges lying in the
 * plane into new sketch curves, and logs moniker replacements so references follow the new curves.
 * A single set of consumed edges is shared across all bodies, so an edge turns into at most one
 * curve.
 */
using OblaLio.Sketch;
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;
using OblaLio.Collections;
using OblaLio.Modeler;
using OblaLio.Properties;

namespace OblaLio.Commands
{
    #region ReconstituteSketchCommand

    public sealed class ReconstituteSketchCommand : ContextCommand, ICommand, ICommandBase
    {
        /// <summary>
        /// The design context supplies the current part and the sketching plane read in Apply.
        /// </summary>
        private readonly IDesignContext context;

        public ReconstituteSketchCommand(IRootContext rootContext, IDesignContext designContext)
            : base(rootContext)
        {
            this.context = designContext;
        }

        public string Name
        {
            get { return Resources.ReconstituteSketchCommandName; }
        }
        public void Prepare()
        {
        }

        public void Apply()
        {
            //Get the PartContext from the Context
            IPart activePartContext = context.CurrentPart;

            if (activePartContext is null)
            {
                return;
            }

            //Get the sketching plane from the Context
            Geometry.IPlane activePlane = this.context.SketchingPlane;

            if (activePlane is null)
            {
                return;
            }

            Set<IEvaluation> toRemove = new Set<IEvaluation>();
            // If no usable sketch exists, sketch is null here. The helpers below then demand one
            // only when they actually have a curve to add.
            ISketchCurveContainer sketch = Walk.Filter<ISketchCurveContainer>(SketchHelper.GetActivePartSketches(activePartContext, null, activePlane, EmptyCollection<ISectionSketch>.Default), s => s.UsableForGeometry).FirstOrDefault();

            Reconstitute(activePartContext, sketch, activePlane, toRemove);

            if (toRemove.Count > 0)
            {
                // Deletion is deferred until all rebuilding is done, because the collected objects
                // are still read while new curves are created.
                DeleteHelper.DeleteObjects(UserInterface.SelectionHelper.CompressSelection(toRemove));
            }
        }

        private void Reconstitute(IPart part, ISketchCurveContainer sketch, IPlane plane, ICollection<IEvaluation> toRemove)
        {
            // The command may run on an occurrence, so the plane is mapped into master space by
            // inverting the occurrence transform. All face and sketch tests below compare master
            // geometry with this master plane.
            IPart masterPart = Occurrence.GetMaster<IPart>(part);

            //Representing the occurrance
            Matrix invTransform = TransformOcc.GetTransformFromMaster(part).Inverse;
            //Plane of occurrence or master/design
            Geometry.IPlane masterPlane = plane.CreateTransformedCopy(invTransform);

            sketch = Occurrence.GetMaster(sketch);

            var curvesToEval = new Dictionary<ISketchCurve, IEvaluation>();

            #region Sketch Curves Reconstitution

            if (sketch != null) 
            {
                Set<ISketchCurve> createdCurves = new Set<ISketchCurve>();

                foreach (ISketchCurve curve in sketch.GetChildren< ISketchCurve>())
                {
                    // Only curves whose original untrimmed curve lies in the plane take part.
                    // Curves without an original, or with one off the plane, are left unchanged.
                    if (curve.OriginalTrimmedCurve != null && masterPlane.ContainsCurve(curve.OriginalTrimmedCurve))
                    {
                        bool intersects = false;

                        // Any curve coincident with one already re-created is a duplicate. It is
                        // removed, and no replacement is logged for it.
                        foreach (ISketchCurve c in createdCurves)
                        {
                            if (TrimmedCurve.AreCoincident(c.TrimmedCurve, curve.OriginalTrimmedCurve))
                            {
                                intersects = true; //same curve !
                                break;
                            }
                        }

                        if (!intersects)
                        {
                            //Redo it !
                            ISketchCurve newCurve = SketchCurve.CreateComplete(new SketchCurveCreationInfo(curve), curve.OriginalTrimmedCurve);
                            // The old moniker is mapped to the new curve, so references to the old
                            // curve follow it after the old one is deleted.
                            curve.Definition.Document.LogReplacement(curve.Moniker, Collections.CollectionHelper.Collection<IMoniker>(newCurve.Moniker));
                            toRemove.Add(curve);
                            createdCurves.Add(newCurve);
                        }
                        else
                        {
                            toRemove.Add(curve);
                        }
                    }
                }
            }

            #endregion

            #region Sketch Surface reconstitution

            Set<INominalEdge> edgesConsumed = new Set<INominalEdge>();

            // The two checks are exclusive, because CanReconstituteSketch rejects Empty bodies and
            // CanReconstituteSheetMetal accepts only Empty ones. Each body therefore takes at most
            // one path.
            foreach (INominalBody body in part.Bodies)
            {
                if (CanReconstituteSketch(body))
                {
                    ReconstituteSketch(toRemove, sketch, body, masterPlane, edgesConsumed, masterPart, curvesToEval);
                }
                else if (CanReconstituteSheetMetal(body))
                {
                    ReconstituteSheetMetal(toRemove, sketch, body, masterPlane, edgesConsumed, masterPart, curvesToEval);
                }
            }

            #endregion

            // Links each source edge to the curve built from it. Edges that are deleted by this
            // point get no replacement entry.
            foreach (var kvp in curvesToEval)
            {
                if (!kvp.Value.IsDeleted)
                {
                    kvp.Value.Definition.Document.LogReplacement(kvp.Value.Moniker, CollectionHelper.Collection<IMoniker>(kvp.Key.Moniker));
                }
            }
        }
       
      /// <summary>
      /// Finds where a line rebuilt from nomEdge should end at one vertex. It starts from the
      /// edge's own endpoint projected onto the plane. It then looks at the first other edge of the
      /// face that shares that master vertex. If that neighbour is a line, the projected point is
      /// kept. Otherwise it uses the neighbour's trimmed start or end point, whichever lies on the
      /// shared vertex once the neighbour's reversal is taken into account.
      /// </summary>
      private static Point3D GetAdjustedEndPosition(INominalFace nomFace, INominalEdge nomEdge, Geometry.IPlane plane, bool start)
        {
            IEdge modelerEdge = Occurrence.GetMaster(nomEdge).ModelerEdge;
            IVertex vertex = start ? modelerEdge.Start : modelerEdge.End;

            Point3D endPoint = start ? nomEdge.ModelerEdge.StartVertexPoint : nomEdge.ModelerEdge.EndVertexPoint;
            endPoint = plane.ProjectPoint(endPoint).Point;

            foreach (INominalEdge ne in nomFace.Edges)
            {
                if (!ReferenceEquals(ne, nomEdge))
                {
                    IEdge me = Occurrence.GetMaster(ne).ModelerEdge;
                    if (ReferenceEquals(me.Start, vertex) || ReferenceEquals(me.End, vertex))
                    {
                        if (me.GetCurve<ILine>() != null)
                        {
                            break;
                        }

                        // The start/reversed XOR picks the end of the neighbour's trimmed curve
                        // that touches the vertex. For example, a reversed neighbour whose modeler
                        // start is the vertex yields its trimmed EndPoint.
                        endPoint = (ReferenceEquals(me.Start, vertex) != me.IsReversed)
                            ? ne.TrimmedCurve.StartPoint
                            : ne.TrimmedCurve.EndPoint;
                        break;
                    }
                }
            }
          
            return endPoint;
        }

        /// <summary>
        /// Turns each master face coincident with the plane into sketch curves and queues the face
        /// for removal. Ordinary edges each become one curve. Edges that belong to a composite
        /// relationship are grouped and joined into polygons.
        /// </summary>
        private static void ReconstituteSketch(ICollection<IEvaluation> toRemove, ISketchCurveContainer sketch, INominalBody nomBody, Geometry.IPlane masterPlane, Set<INominalEdge> edgesConsumed, IPart masterPart, IDictionary<ISketchCurve, IEvaluation> curvesToEval)
        {
            INominalBody masterBody = Occurrence.GetMaster(nomBody);
            foreach (INominalFace nomFace in masterBody.Faces)
            {
                if (GeometryComparisonHelper.CoincidentForms(nomFace.ModelerFace, masterPlane))
                {
                    MultiValueDictionary<ICompositeEdgeRelationship, ITrimmedCurve> toAdd = new MultiValueDictionary<ICompositeEdgeRelationship, ITrimmedCurve>();

                    foreach (INominalEdge nomEdge in nomFace.Edges)
                    {
                        if (edgesConsumed.Contains(nomEdge))
                        {
                            continue;
                        }

                        // The edge is marked consumed before the tiny-curve test, so a skipped
                        // tiny edge is also never retried for another face.
                        edgesConsumed.Add(nomEdge);

                        ITrimmedCurve trimmedCurve = nomEdge.TrimmedCurve;
                        ITrimmedCurve trimmedCurveToAdd = new TrimmedCurve(trimmedCurve.Curve, trimmedCurve.Interval);

                        // Line edges are rebuilt from the adjusted end positions, so they meet
                        // neighbouring curved edges at those edges' trimmed ends.
                        if (trimmedCurve.GetCurve<ILine>() != null) //It's a Line
                        {
                            //Define the end points for the line
                            Point3D p1 = GetAdjustedEndPosition(nomFace, nomEdge, masterPlane, true);
                            Point3D p2 = GetAdjustedEndPosition(nomFace, nomEdge, masterPlane, false);
                            trimmedCurveToAdd = new LineSegment(p1, p2);
                        }

                        if (TrimmedCurve.IsTiny(trimmedCurveToAdd, SubdivideSketchCommand.DegenerateCurveThreshold))
                            continue;

                        //No sketch found and the curves are present
                        if (sketch is null)
                        {
                            // The sketch is created lazily, only once a non-tiny curve is about to
                            // be added.
                            sketch = SketchHelper.DemandSketch(masterPart, masterPlane, SketchCurveContainerType.Default);
                        }

                        // Edges with a composite relationship are held back and joined per
                        // relationship below. Other edges become separate curves at once and are
                        // paired with their source edge for replacement logging.
                        ICompositeEdgeRelationship rel = CompositeRelationshipHelper.FindEdgeRelationship(nomEdge);
                        if (rel != null)
                        {
                            toAdd.Add(rel, trimmedCurveToAdd);
                        }
                        else
                        {
                            ISketchCurve newCurve = SketchCurve.CreateComplete(new SketchCurveCreationInfo(sketch, nomBody.Layer), trimmedCurveToAdd);
                            curvesToEval.Add(newCurve, nomEdge);
                        }
                    }

                    if (sketch is null)
                    {
                        sketch = SketchHelper.DemandSketch(masterPart, masterPlane, SketchCurveContainerType.Default);
                    }
                    var modifiedCurves = new Dictionary<ISketchCurve, IEvaluation>();
                    foreach (var kvp in toAdd)
                    {
                        SketchCurveCreationInfo curveInfo = new SketchCurveCreationInfo(sketch, nomBody.Layer);

                        // Each relationship's curves are joined into polygons in a frame at the
                        // relationship's origin, whose normal is the plane normal. Every sub-curve
                        // is matched to the first face edge it coincides with, so that a
                        // replacement can be logged for it.
                        foreach (var polygon in Polygon.GetPolygons(new Frame(kvp.Key.Origin, masterPlane.DirZ), -1, kvp.Value))
                        {
                            ISketchCurve curve = SketchCurve.CreateComplete(curveInfo, polygon);
                            foreach (ISubSketchCurve c in curve.GetChildren<ISubSketchCurve>())
                            {
                                foreach (INominalEdge ne in nomFace.Edges)
                                {
                                    if (TrimmedCurve.AreCoincident(c.TrimmedCurve, ne.TrimmedCurve))
                                    {
                                        modifiedCurves.Add(c, ne);
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    foreach (KeyValuePair<ISketchCurve, IEvaluation> kvp in modifiedCurves)
                    {
                        if (!kvp.Value.IsDeleted)
                        {
                            kvp.Value.Context.Document.LogReplacement(kvp.Value.Moniker, CollectionHelper.Create(new IMoniker[] { kvp.Key.Moniker }));
                        }
                    }

                    // The whole face is removed, because its boundary now exists as sketch curves.
                    toRemove.Add(nomFace);
                }
            }
        }

        /// <summary>
        /// Handles sheet-metal faces lying in the plane. It keeps only edges that are smooth, whose
        /// adjacent face shares this face's surface geometry, and whose adjacent face is not a face
        /// of any sheet-metal form in the part. Each such edge becomes a sketch curve and is queued
        /// for removal, while the face itself is kept.
        /// </summary>
        private static void ReconstituteSheetMetal(ICollection<IEvaluation> toRemove, ISketchCurveContainer sketch, INominalBody nomBody, Geometry.IPlane masterPlane, Set<INominalEdge> edgesConsumed, IPart masterPart, IDictionary<ISketchCurve, IEvaluation> curvesToEval)
        {
            INominalBody masterBody = Occurrence.GetMaster(nomBody);

            foreach (INominalFace nomFace in masterBody.Faces)
            {
                if (GeometryComparisonHelper.CoincidentForms(nomFace.ModelerFace, masterPlane))
                {
                    if (!SheetMetalHelper.IsSheetFace(nomFace))
                    {
                        continue;
                    }

                    // The faces of every sheet-metal form in the part are gathered, so that edges
                    // bordering a form are skipped.
                    Set<INominalFace> firstLevelSheetAdjacentFaces = new Set<INominalFace>();
                    foreach (ISheetMetalForm sheetMetalForm in masterBody.Parent.GetChildren<ISheetMetalForm>())
                    {
                        firstLevelSheetAdjacentFaces.AddRange(sheetMetalForm.Faces);
                    }

                    foreach (INominalEdge nomEdge in nomFace.Edges)
                    {
                        if (edgesConsumed.Contains(nomEdge))
                        {
                            continue;
                        }

                        edgesConsumed.Add(nomEdge);

                        // Sharp edges are skipped at once; they are still marked consumed.
                        if (!nomEdge.ModelerEdge.IsSmooth)
                        {
                            continue;
                        }

                        INominalFace adjacentNominalFace = NominalHelper.GetAdjacentFace(nomEdge, nomFace);

                        if (adjacentNominalFace is null)
                            continue;

                        if (!GeometryComparisonHelper.CoincidentForms(adjacentNominalFace.ModelerFace.Surface.CompareGeometry(nomFace.ModelerFace.Surface)))
                        {
                            continue;
                        }

                        if (firstLevelSheetAdjacentFaces.Contains(adjacentNominalFace))
                        {
                            continue;
                        }

                        ITrimmedCurve trimmedCurve = nomEdge.TrimmedCurve;
                        ITrimmedCurve trimmedCurveToAdd = new TrimmedCurve(trimmedCurve.Curve, trimmedCurve.Interval);

                        if (TrimmedCurve.IsTiny(trimmedCurveToAdd, SubdivideSketchCommand.DegenerateCurveThreshold))
                            continue;

                        //No sketch found and the curves are present
                        if (sketch is null)
                        {
                            sketch = SketchHelper.DemandSketch(masterPart, masterPlane, SketchCurveContainerType.Default);
                        }

                        ISketchCurve newCurve = SketchCurve.CreateComplete(new SketchCurveCreationInfo(sketch, nomBody.Layer), trimmedCurveToAdd);

                        curvesToEval.Add(newCurve, nomEdge);
                        // Unlike the sketch path, the edge is removed here and not the face.
                        toRemove.Add(nomEdge);
                    }
                    if (sketch is null)
                    {
                        sketch = SketchHelper.DemandSketch(masterPart, masterPlane, SketchCurveContainerType.Default);
                    }
                }
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// A body qualifies for face reconstitution only if it is non-empty, visible under the
        /// context's visual override, unlocked, not a midsurface body, and its faces pass
        /// IsPlanarSet.
        /// </summary>
        private bool CanReconstituteSketch(INominalBody nomBody)
        {
            if (nomBody.Type == DesignBodyType.Empty)
            {
                return false;
            }
            if (!AppearanceHelper.IsVisible(nomBody, this.Context.Object as IHasVisualOverride))
            {
                return false;
            }
            if (NominalHelper.IsLocked(nomBody))
            {
                return false;
            }
            if (nomBody is INominalMidsurfaceBody)
                return false;

            return NominalFaceHelper.IsPlanarSet(nomBody.Faces);
        }

        /// <summary>
        /// True only for an Empty body whose parent part is of SheetMetal type. Every other body
        /// returns false.
        /// </summary>
        private bool CanReconstituteSheetMetal(INominalBody nomBody)
        {
            if (nomBody.Type == DesignBodyType.Empty)
            {
                if (nomBody.Parent.Type == PartType.SheetMetal)
                {
                    return true;
                }

                return false;
            }

            return false;
        }
    }
    #endregion
}
