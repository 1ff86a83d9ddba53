/*
 * Splits surfaces in a design using sketch curves that lie on a sketching plane. It also builds a
 * surface body from the closed regions those curves enclose. The static Execute overloads gather
 * the sketch curve containers to process and queue a command through the session. There are two
 * ways to build it: with a ready map from container to curves, or with a datum whose layout
 * sketches Prepare first moves into part containers. Apply then handles one container at a time.
 * It filters the curves, then imprints them and builds the layout surface in one transaction. Next
 * it replaces the consumed sketch curves with their uncovered leftovers, then prunes interior
 * faces, mirror relations, construction lines and the selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;

namespace OblaLio.Commands
{
    public sealed class SubdivideSketchCommand : DesignContextCommand, ICommand, OblaLio.ICommandBase, OblaLio.SessionCore.ICommandWithNominalBodyTracking
    {
        /// <summary>
        /// Plane in the coordinates of the design context; Apply transforms it into each
        /// container's master space before imprinting.
        /// </summary>
        private readonly OblaLio.Geometry.IPlane sectionPlane;
        /// <summary>
        /// Maps each container (possibly an occurrence) to the curves to imprint from it. Set by
        /// the dictionary constructor, or filled by Prepare when the command was built from a
        /// datum; Apply and DefiningEvaluations read it.
        /// </summary>
        private IDictionary<OblaLio.Sketch.ISketchCurveContainer, ICollection<OblaLio.Sketch.ISketchCurve>> sketchCurveOccs;
        /// <summary>
        /// Set only by the datum constructor; when non-null, Prepare replaces sketchCurveOccs with
        /// the curves moved out of this datum's layout sketches.
        /// </summary>
        private readonly OblaLio.IDatum superSketchDatum;

        /// <summary>
        /// Entry point from the root context: runs the three-argument overload on the native
        /// sketching context's own plane. CommandException raised inside is swallowed, so a failed
        /// subdivide leaves the caller running; without a native design context nothing happens.
        /// </summary>
        public static void Execute(OblaLio.UserInterface.IRootContext rootContext)
        {
            OblaLio.UserInterface.IDesignContext nativeSketchingContext = OblaLio.UserInterface.NativeContextHelper.GetNativeSketchingContext((OblaLio.UserInterface.IInteractionContext)rootContext) as OblaLio.UserInterface.IDesignContext;
            if (nativeSketchingContext != null)
            {
                try
                {
                    SubdivideSketchCommand.Execute((OblaLio.UserInterface.IInteractionContext)nativeSketchingContext, rootContext, ((OblaLio.UserInterface.IInteractionContext)nativeSketchingContext).SketchingPlane);
                }
                catch (OblaLio.CommandException)
                {
                }
            }
        }

        /// <summary>
        /// Picks one of two command forms. If the active sketching datum owns layout (DCM)
        /// containers, the command is built from the datum and curve gathering is deferred to
        /// Prepare. Otherwise it collects containers from the current part itself. No command is
        /// queued when the context is not a design context, the plane is null, or nothing was
        /// collected.
        /// </summary>
        public static void Execute(OblaLio.UserInterface.IInteractionContext context, OblaLio.UserInterface.IRootContext rootContext, OblaLio.Geometry.IPlane sketchingPlane)
        {
            OblaLio.UserInterface.IDesignContext designContext = context as OblaLio.UserInterface.IDesignContext;
            if (designContext == null)
                return;
            if (sketchingPlane == null)
                return;
            OblaLio.IDatum activeDatumForSketching = designContext.ActiveDatumForSketching;
            if (activeDatumForSketching != null && ((OblaLio.IEvaluation)activeDatumForSketching).GetChildren<OblaLio.Sketch.IDCMSketchCurveContainer>().Any<OblaLio.Sketch.IDCMSketchCurveContainer>())
            {
                OblaLio.UserInterface.Session.Current.ExecuteCommand((ICommand)new SubdivideSketchCommand(rootContext, sketchingPlane, activeDatumForSketching));
            }
            else
            {
                // Collects containers from the current part. Containers that are not ISketch are
                // taken regardless of plane. Sketches are taken only when SketchHelper reports
                // them on the sketching plane. Either way, each entry keeps only the curves
                // SectionPlaneInfo finds on that plane.
                Dictionary<OblaLio.Sketch.ISketchCurveContainer, ICollection<OblaLio.Sketch.ISketchCurve>> dictionary = new Dictionary<OblaLio.Sketch.ISketchCurveContainer, ICollection<OblaLio.Sketch.ISketchCurve>>();
                OblaLio.IPart currentPart = designContext.CurrentPart;
                foreach (OblaLio.Sketch.ISketchCurveContainer child in ((OblaLio.IEvaluation)currentPart).GetChildren<OblaLio.Sketch.ISketchCurveContainer>())
                {
                    if (child.UsableForGeometry)
                    {
                        OblaLio.Sketch.ISketch sketch = child as OblaLio.Sketch.ISketch;
                        if (sketch == null || OblaLio.Sketch.SketchHelper.IsSketchOnPlane(sketch, sketchingPlane))
                            dictionary[child] = (ICollection<OblaLio.Sketch.ISketchCurve>)OblaLio.Sketch.SectionPlaneInfo.GetCurvesOnPlane(child, sketchingPlane);
                    }
                }
                // With the super sketcher licensed and purging of non-layout sketches turned off,
                // layout containers under every datum are added too. Each of these is cut against
                // its own datum's plane, not the sketching plane.
                if (OblaLio.License.Instance.IsSuperSketcherEnabled && !OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchPurgeNonLayoutOn3D)
                {
                    foreach (OblaLio.IDatum child in ((OblaLio.IEvaluation)currentPart).GetChildren<OblaLio.IDatum>())
                    {
                        foreach (OblaLio.Sketch.IDCMSketchCurveContainer container in ((OblaLio.IEvaluation)child).GetChildren<OblaLio.Sketch.IDCMSketchCurveContainer>())
                        {
                            if (((OblaLio.Sketch.ISketchCurveContainer)container).UsableForGeometry)
                                dictionary[(OblaLio.Sketch.ISketchCurveContainer)container] = (ICollection<OblaLio.Sketch.ISketchCurve>)OblaLio.Sketch.SectionPlaneInfo.GetCurvesOnPlane((OblaLio.Sketch.ISketchCurveContainer)container, ((OblaLio.IPlanarEvaluation)child).Plane);
                        }
                    }
                }
                // Count here is the number of collected containers, so a container with an empty
                // curve list still produces a command.
                if (dictionary.Values.Count <= 0)
                    return;
                OblaLio.UserInterface.Session.Current.ExecuteCommand((ICommand)new SubdivideSketchCommand(rootContext, sketchingPlane, dictionary));
            }
        }

        /// <summary>
        /// Single-container form: queues a command for just the curves of the given container that
        /// lie on the plane, keyed by that container.
        /// </summary>
        public static void Execute(OblaLio.UserInterface.IRootContext rootContext, OblaLio.Geometry.IPlane sketchingPlane, OblaLio.Sketch.ISketchCurveContainer partSketchCurveContainer)
        {
            if (sketchingPlane == null)
                return;
            Dictionary<OblaLio.Sketch.ISketchCurveContainer, ICollection<OblaLio.Sketch.ISketchCurve>> dictionary = new Dictionary<OblaLio.Sketch.ISketchCurveContainer, ICollection<OblaLio.Sketch.ISketchCurve>>()
      {
        {
          partSketchCurveContainer,
          (ICollection<OblaLio.Sketch.ISketchCurve>) OblaLio.Sketch.SectionPlaneInfo.GetCurvesOnPlane(partSketchCurveContainer, sketchingPlane)
        }
      };
            if (dictionary.Values.Count <= 0)
                return;
            OblaLio.UserInterface.Session.Current.ExecuteCommand((ICommand)new SubdivideSketchCommand(rootContext, sketchingPlane, dictionary));
        }

        /// <summary>
        /// Dictionary form: the caller has already chosen the curves, so Prepare does nothing and
        /// Apply uses this map as given. A null map is rejected through Argument.IsNotNull.
        /// </summary>
        private SubdivideSketchCommand(OblaLio.UserInterface.IRootContext rootContext, OblaLio.Geometry.IPlane plane, Dictionary<OblaLio.Sketch.ISketchCurveContainer, ICollection<OblaLio.Sketch.ISketchCurve>> sketchCurves)
          : base(rootContext)
        {
            OblaLio.Argument.IsNotNull("sketch", (object)sketchCurves);
            this.sketchCurveOccs = (IDictionary<OblaLio.Sketch.ISketchCurveContainer, ICollection<OblaLio.Sketch.ISketchCurve>>)sketchCurves;
            this.sectionPlane = plane;
        }

        /// <summary>
        /// Datum form: sketchCurveOccs stays unset until Prepare runs PurgeNonLayoutDCMSketches on
        /// the datum.
        /// </summary>
        private SubdivideSketchCommand(OblaLio.UserInterface.IRootContext rootContext, OblaLio.Geometry.IPlane plane, OblaLio.IDatum superSketchDatum)
          : base(rootContext)
        {
            this.superSketchDatum = superSketchDatum;
            this.sectionPlane = plane;
        }

        /// <summary>
        /// Reports the containers being processed as the evaluations this command depends on, read
        /// from sketchCurveOccs.
        /// </summary>
        protected override IEnumerable<OblaLio.IEvaluation> DefiningEvaluations
        {
            get
            {
                return (IEnumerable<OblaLio.IEvaluation>)this.sketchCurveOccs.Keys;
            }
        }

        /// <summary>
        /// Passed through ImprintCurvesOnDesign to CreateLayoutSurface and to the face-split
        /// helper.
        /// </summary>
        public OblaLio.INominalBodyTracker NominalBodyTracker { get; set; }

        public string Name
        {
            get
            {
                return OblaLio.Properties.Resources.SubdivideSketchCommandName;
            }
        }

        /// <summary>
        /// For the datum form, moves the datum's layout sketch curves into part containers and
        /// keeps the resulting container-to-curves map for Apply. Apply needs sketchCurveOccs,
        /// which this form only gets here.
        /// </summary>
        public void Prepare()
        {
            if (this.superSketchDatum == null)
                return;
            this.sketchCurveOccs = SubdivideSketchCommand.PurgeNonLayoutDCMSketches(this.superSketchDatum);
        }

        /// <summary>
        /// Runs the imprint for each container. Nothing is done when the context's object is a
        /// redline part.
        /// </summary>
        public void Apply()
        {
            OblaLio.IRedlinePart redlinePart = ((OblaLio.UserInterface.IInteractionContext)this.Context).Object as IRedlinePart;
            if (redlinePart != null)
                return;
            foreach (KeyValuePair<OblaLio.Sketch.ISketchCurveContainer, ICollection<OblaLio.Sketch.ISketchCurve>> sketchCurveOcc in (IEnumerable<KeyValuePair<OblaLio.Sketch.ISketchCurveContainer, ICollection<OblaLio.Sketch.ISketchCurve>>>) this.sketchCurveOccs)
            {
                // Occurrence containers carry a transform from their master. The inverse maps the
                // section plane into master space, which is where the master curves and bodies are
                // edited.
                OblaLio.Geometry.Matrix matrix = OblaLio.Geometry.Matrix.Identity;
                OblaLio.ITransformOcc transformOcc = sketchCurveOcc.Key as OblaLio.ITransformOcc;
                if (transformOcc != null)
                    matrix = transformOcc.TransformFromMaster.Inverse;
                OblaLio.Geometry.IPlane plane = this.sectionPlane.CreateTransformedCopy(matrix);
                // Master curves are kept separately because the filtered list excludes
                // construction curves. The construction-line conversion and the mirror-flag step
                // below need every master curve, not just the imprinted ones.
                ICollection<OblaLio.Sketch.ISketchCurve> masters = OblaLio.Occurrence.GetMasters<OblaLio.Sketch.ISketchCurve>(sketchCurveOcc.Value);
                OblaLio.ILayer commonLayer;
                ICollection<OblaLio.Sketch.ISketchCurve> filteredSketchCurves = SubdivideSketchCommand.GetFilteredSketchCurves(this.DesignContext, sketchCurveOcc.Value, ((OblaLio.IHasVisualOverrideProvider)this.Context).VisualOverrides, out commonLayer);
                // The document's update state is read before imprinting. The selection filter at
                // the end of this iteration compares edge Ids against this captured value.
                OblaLio.ObjectId maxUpdateState = ((OblaLio.IEvaluation)OblaLio.Occurrence.GetMaster<OblaLio.Sketch.ISketchCurveContainer>(sketchCurveOcc.Key)).Context.Document.UpdateState;
                // Imprint first, then let RemoveInteriorFacesOnSketchFinish prune the new surface
                // body; a null body (nothing created) is ignored by that method.
                SubdivideSketchCommand.RemoveInteriorFacesOnSketchFinish(SubdivideSketchCommand.ImprintCurvesOnDesign(this.DesignContext, ((OblaLio.IHasVisualOverrideProvider)this.Context).VisualOverrides, plane, filteredSketchCurves, commonLayer, this.NominalBodyTracker));
                this.ConvertConstructionLinesToDatumLines((IEnumerable<OblaLio.Sketch.ISketchCurve>)masters);
                // Mirror curves that belonged to this container lose their mirror setting once
                // processed; selected mirror curves from other containers are left untouched.
                foreach (OblaLio.Sketch.ISketchCurve mirrorCurve in SubdivideSketchCommand.GetMirrorCurves(this.Context))
                {
                    if (masters.Contains(mirrorCurve))
                        SetSketchCurveMirror.SetCurveMirror(false, mirrorCurve, this.Context);
                }
                ((OblaLio.UserInterface.IHasSelection)this.Context).SelectionPoints = ((IEnumerable<OblaLio.UserInterface.SelectionPoint>)((OblaLio.UserInterface.IHasSelection)this.Context).SelectionPoints).Where<OblaLio.UserInterface.SelectionPoint>((Func<OblaLio.UserInterface.SelectionPoint, bool>)(p =>
                {
                    if (p.Target is OblaLio.INominalEdge)
                        return ((OblaLio.IEvaluation)OblaLio.Occurrence.GetMaster<OblaLio.IEvaluation>(p.Target)).Id < maxUpdateState;
                    return true;
                })).ToArray<OblaLio.UserInterface.SelectionPoint>();
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// The command never reports itself as aborted.
        /// </summary>
        public override bool IsAborted
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Imprints one container's master curves and returns the new layout surface body, or null.
        /// Null comes back when the list is empty or CreateLayoutSurface built nothing. All edits
        /// run in one transaction that is committed in the finally block, so edits made before an
        /// exception are still committed.
        /// </summary>
        private static OblaLio.INominalBody ImprintCurvesOnDesign(OblaLio.UserInterface.IDesignContext designContext, OblaLio.IHasVisualOverride visualOverride, OblaLio.Geometry.IPlane sectionPlane, ICollection<OblaLio.Sketch.ISketchCurve> sketchCurves, OblaLio.ILayer commonLayer, OblaLio.INominalBodyTracker nomBodyTracker)
        {
            if (sketchCurves.Count == 0)
                return (OblaLio.INominalBody)null;
            OblaLio.INominalBody nominalBody = null;
            using (OblaLio.Transaction transaction = new OblaLio.Transaction())
            {
                try
                {
                    // The target part is the master of the part holding the first curve. The
                    // design context's master part is used when no such part is found.
                    OblaLio.IPart targetPart = OblaLio.Occurrence.GetMaster<OblaLio.IPart>(((OblaLio.IEvaluation)sketchCurves.GetFirstMember<OblaLio.Sketch.ISketchCurve>()).GetParentOrSelf<OblaLio.IPart>());
                    if (targetPart == null)
                        targetPart = designContext.MasterPart;
                    // Curve-to-trimmed-curve map; CleanupSketch needs it to trace which edges each
                    // original sketch curve produced.
                    Dictionary<OblaLio.Sketch.ISketchCurve, OblaLio.Geometry.ITrimmedCurve> dictionary = new Dictionary<OblaLio.Sketch.ISketchCurve, OblaLio.Geometry.ITrimmedCurve>();
                    foreach (OblaLio.Sketch.ISketchCurve sketchCurve in (IEnumerable<OblaLio.Sketch.ISketchCurve>)sketchCurves)
                        dictionary.Add(sketchCurve, sketchCurve.TrimmedCurve);
                    IMultiValueDictionary<OblaLio.INominalBody, OblaLio.INominalFace> affectedFaces = new OblaLio.Collections.MultiValueDictionary<OblaLio.INominalBody, OblaLio.INominalFace>();
                    // Existing faces are split only when the root part has no sheet metal unfold
                    // info. With unfold info the affected-face set stays empty, and only a new
                    // surface body can be made.
                    if (OblaLio.SheetMetal.SheetMetalUnfoldInfo.GetUnfoldInfo(designContext.RootPart) == null)
                    {
                        foreach (KeyValuePair<OblaLio.INominalBody, ICollection<OblaLio.INominalFace>> affectedFace in (IEnumerable<KeyValuePair<OblaLio.INominalBody, ICollection<OblaLio.INominalFace>>>)SubdivideSketchHelper.GetAffectedFaces(designContext.CurrentPart, (OblaLio.Geometry.ISurface)sectionPlane, visualOverride))
                        {
                            // Faces on locked bodies are never offered for splitting.
                            if (!OblaLio.NominalHelper.IsLocked(affectedFace.Key))
                                affectedFaces.AddRange<OblaLio.INominalFace>(affectedFace.Key, (IEnumerable<OblaLio.INominalFace>)affectedFace.Value);
                        }
                    }
                    IMultiValueDictionary<OblaLio.Geometry.ITrimmedCurve, OblaLio.INominalEdge> curvesToEdges;
                    IDictionary<OblaLio.Geometry.ITrimmedCurve, OblaLio.Geometry.IntervalSet> unusedIntervals;
                    nominalBody = SubdivideSketchCommand.CreateLayoutSurface(designContext, sectionPlane, dictionary.Values, affectedFaces, targetPart, commonLayer, true, nomBodyTracker, true, out curvesToEdges, out unusedIntervals);
                    // Sketch cleanup runs only if a body was made or faces were offered for
                    // splitting; otherwise the sketch curves are left as they were.
                    if (nominalBody != null || affectedFaces.KeyCount > 0)
                        SubdivideSketchCommand.CleanupSketch(dictionary, curvesToEdges, unusedIntervals, nominalBody);
                }
                finally
                {
                    transaction.Commit();
                }
            }
            return nominalBody;
        }

        /// <summary>
        /// Removes inner regions of a freshly created multi-face surface body, leaving protected
        /// faces and faces on its open boundary. Returns true only when faces were deleted. It does
        /// nothing when the session setting is off, the body is null or not a surface, or the body
        /// has one face or fewer.
        /// </summary>
        private static bool RemoveInteriorFacesOnSketchFinish(OblaLio.INominalBody nomBody)
        {
            if (!OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.RemoveInteriorFacesOnSketchExit || nomBody == null || (!OblaLio.NominalBody.IsSurface(nomBody) || nomBody.Faces.Count <= 1))
                return false;
            List<OblaLio.INominalFace> protectedFaces = new List<OblaLio.INominalFace>();
            List<OblaLio.INominalFace> outerLoopFaces = new List<OblaLio.INominalFace>();
            IList<OblaLio.INominalFace> boundaryFaces = new List<OblaLio.INominalFace>();
            foreach (OblaLio.INominalEdge edge in nomBody.Edges)
            {
                OblaLio.Modeler.IEdge modelerEdge = ((OblaLio.IDesignEdge)OblaLio.Occurrence.GetMaster<OblaLio.INominalEdge>(edge)).ModelerEdge;
                // An edge with one fin lies on the open border of the sheet. Its only face becomes
                // a boundary face and a starting point for the flood fill below.
                if (modelerEdge.Fins.Count == 1)
                {
                    boundaryFaces.AddUnique<OblaLio.INominalFace>(edge.Faces.GetFirstMember<OblaLio.INominalFace>());
                }
                else if (modelerEdge.Fins.Count == 2)
                {
                    // For an edge shared by two fins, loops are split into outer and inner.
                    // outerLoop and innerLoop hold the last loop of each kind seen.
                    IList<OblaLio.Modeler.ILoop> innerLoops = new List<OblaLio.Modeler.ILoop>();
                    IList<OblaLio.Modeler.ILoop> outerLoops = new List<OblaLio.Modeler.ILoop>();
                    OblaLio.Modeler.ILoop outerLoop = null;
                    OblaLio.Modeler.ILoop innerLoop = null;
                    foreach (OblaLio.Modeler.ILoop loop in (IEnumerable<OblaLio.Modeler.ILoop>)modelerEdge.Loops)
                    {
                        if (loop.IsOuter)
                        {
                            outerLoop = loop;
                            outerLoops.Add(loop);
                        }
                        else
                        {
                            innerLoop = loop;
                            innerLoops.Add(loop);
                        }
                    }
                    if (outerLoop != null)
                    {
                        int noInnerLoop;
                        // noInnerLoop is 1 only when no inner loop was found at all. The branch
                        // below therefore runs when this edge is on at least one inner loop.
                        if (innerLoops.Count == 0)
                        {
                            noInnerLoop = innerLoop == null ? 1 : 0;
                        }
                        else
                        {
                            noInnerLoop = 0;
                        }
                        if (noInnerLoop == 0)
                        {
                            int count = outerLoop.Edges.Count;
                            List<OblaLio.INominalEdge> innerLoopEdges = innerLoop.Edges.Select<OblaLio.Modeler.IEdge, OblaLio.INominalEdge>((Func<OblaLio.Modeler.IEdge, OblaLio.INominalEdge>)(loopEdge => nomBody.Form.GetDesignEdge(loopEdge))).ToList<OblaLio.INominalEdge>();
                            List<OblaLio.INominalEdge> outerLoopEdges = outerLoop.Edges.Select<OblaLio.Modeler.IEdge, OblaLio.INominalEdge>((Func<OblaLio.Modeler.IEdge, OblaLio.INominalEdge>)(loopEdge => nomBody.Form.GetDesignEdge(loopEdge))).ToList<OblaLio.INominalEdge>();
                            OblaLio.INominalFace designFace = nomBody.Form.GetDesignFace(outerLoop.Face);
                            outerLoopFaces.AddUnique<OblaLio.INominalFace>(designFace);
                            // The outer loop's face is protected unless the inner loop's edges
                            // cover every outer loop edge. Example: the outer loop has 4 edges and
                            // the inner loop shares 3 of them, so the distinct intersection count
                            // 3 ≠ 4 and the face is protected. With all 4 shared it is not
                            // protected.
                            if (innerLoopEdges.Intersect<OblaLio.INominalEdge>((IEnumerable<OblaLio.INominalEdge>)outerLoopEdges).Count<OblaLio.INominalEdge>() != count)
                                protectedFaces.AddUnique<OblaLio.INominalFace>(designFace);
                        }
                        else
                        {
                            // Edge shared only by outer loops: the faces on both sides are
                            // protected.
                            foreach (OblaLio.Modeler.ILoop loop in (IEnumerable<OblaLio.Modeler.ILoop>)outerLoops)
                            {
                                OblaLio.INominalFace designFace = nomBody.Form.GetDesignFace(loop.Face);
                                protectedFaces.AddUnique<OblaLio.INominalFace>(designFace);
                                outerLoopFaces.AddUnique<OblaLio.INominalFace>(designFace);
                            }
                        }
                    }
                }
            }
            outerLoopFaces.RemoveRange<OblaLio.INominalFace>((IEnumerable<OblaLio.INominalFace>)boundaryFaces);
            List<OblaLio.INominalFace> facesToDelete = new List<OblaLio.INominalFace>();
            List<OblaLio.INominalFace> pendingFaces = new List<OblaLio.INominalFace>((IEnumerable<OblaLio.INominalFace>)boundaryFaces);
            List<OblaLio.INominalFace> visitedFaces = new List<OblaLio.INominalFace>();
            // Flood fill from the boundary faces. Neighbours that are protected or on the boundary
            // are queued but never deleted. Any other neighbour is marked for deletion once, and
            // its own neighbours are queued, so deletion spreads through every face reachable from
            // the border.
            while (!pendingFaces.IsEmpty<OblaLio.INominalFace>())
            {
                OblaLio.INominalFace firstMember = pendingFaces.GetFirstMember<OblaLio.INominalFace>();
                foreach (OblaLio.INominalFace adjacentFace in (IEnumerable<OblaLio.INominalFace>)firstMember.AdjacentFaces)
                {
                    if (protectedFaces.Contains(adjacentFace) || boundaryFaces.Contains(adjacentFace))
                    {
                        if (!visitedFaces.Contains(adjacentFace))
                            pendingFaces.AddUnique<OblaLio.INominalFace>(adjacentFace);
                    }
                    else if (!visitedFaces.Contains(adjacentFace))
                    {
                        facesToDelete.Add(adjacentFace);
                        visitedFaces.AddUnique<OblaLio.INominalFace>(adjacentFace);
                        List<OblaLio.INominalFace> neighbours = new List<OblaLio.INominalFace>((IEnumerable<OblaLio.INominalFace>)adjacentFace.AdjacentFaces);
                        neighbours.RemoveRange<OblaLio.INominalFace>((IEnumerable<OblaLio.INominalFace>)visitedFaces);
                        neighbours.Remove(firstMember);
                        foreach (OblaLio.INominalFace found in neighbours)
                            pendingFaces.AddUnique<OblaLio.INominalFace>(found);
                    }
                }
                visitedFaces.AddUnique<OblaLio.INominalFace>(firstMember);
                // Removing every visited face from the queue also drops the face just processed,
                // which ends the loop once no unvisited face remains.
                pendingFaces.RemoveRange<OblaLio.INominalFace>((IEnumerable<OblaLio.INominalFace>)visitedFaces);
            }
            // Safety net: a protected face never ends up in the delete list.
            if (!protectedFaces.IsEmpty<OblaLio.INominalFace>())
                facesToDelete.RemoveRange<OblaLio.INominalFace>((IEnumerable<OblaLio.INominalFace>)protectedFaces);
            if (facesToDelete.IsEmpty<OblaLio.INominalFace>())
                return false;
            nomBody.DeleteFaces((ICollection<OblaLio.INominalFace>)facesToDelete);
            return true;
        }

        /// <summary>
        /// Keeps the curves worth imprinting and returns their masters. A curve must be visible in
        /// the window under the visual overrides, not generated, not construction, not infinite,
        /// and not a beam segment. commonLayer reports the layer shared by all kept curves, or null
        /// when they differ or none are kept.
        /// </summary>
        private static ICollection<OblaLio.Sketch.ISketchCurve> GetFilteredSketchCurves(OblaLio.UserInterface.IInteractionContext context, IEnumerable<OblaLio.Sketch.ISketchCurve> sketchCurves, OblaLio.IHasVisualOverride visualOverride, out OblaLio.ILayer commonLayer)
        {
            List<OblaLio.Sketch.ISketchCurve> sketchCurveList = new List<OblaLio.Sketch.ISketchCurve>();
            bool layersDiffer = false;
            commonLayer = (OblaLio.ILayer)null;
            foreach (OblaLio.Sketch.ISketchCurve sketchCurve in sketchCurves)
            {
                if (OblaLio.UserInterface.AppearanceHelper.IsVisible((OblaLio.IHasVisibility)((OblaLio.UserInterface.IHasSelection)context).ConvertToWindow<OblaLio.Sketch.ISketchCurve>(sketchCurve), visualOverride) && !sketchCurve.IsGeneratedCurve && (!sketchCurve.IsConstruction && !sketchCurve.IsInfinite) && OblaLio.BeamReferenceHelper.GetBeamForSegment((OblaLio.ISegment)sketchCurve) == null)
                {
                    if (!layersDiffer)
                    {
                        // The first kept curve sets the layer. The first mismatch clears it for
                        // good. Example: layers A, A, B give null, and layers A, A give A.
                        if (commonLayer == null)
                            commonLayer = ((OblaLio.IHasLayer)sketchCurve).Layer;
                        else if (commonLayer != (OblaLio.ILayer)((OblaLio.IHasLayer)sketchCurve).Layer)
                        {
                            commonLayer = (OblaLio.ILayer)null;
                            layersDiffer = true;
                        }
                    }
                    OblaLio.Sketch.ISketchCurve master = OblaLio.Occurrence.GetMaster<OblaLio.Sketch.ISketchCurve>(sketchCurve);
                    sketchCurveList.Add(master);
                }
            }
            return (ICollection<OblaLio.Sketch.ISketchCurve>)sketchCurveList;
        }

        /// <summary>
        /// Keeps the trimmed curves that can bound a face: not point curves, lying in the plane,
        /// and longer than DegenerateCurveThreshold. box is the union of the kept curves' bounding
        /// boxes, and stays Box.Empty when none are kept.
        /// </summary>
        private static List<OblaLio.Geometry.ITrimmedCurve> GetProcessedTrimmedCurves(OblaLio.Geometry.IPlane plane, IEnumerable<OblaLio.Geometry.ITrimmedCurve> sketchTrimmedCurves, out OblaLio.Geometry.Box box)
        {
            box = OblaLio.Geometry.Box.Empty;
            List<OblaLio.Geometry.ITrimmedCurve> list = new List<OblaLio.Geometry.ITrimmedCurve>();
            foreach (OblaLio.Geometry.ITrimmedCurve sketchTrimmedCurve in sketchTrimmedCurves)
            {
                if (!sketchTrimmedCurve.IsGeometry<OblaLio.Geometry.IPointCurve>() && plane.ContainsCurve(sketchTrimmedCurve) && !OblaLio.Geometry.TrimmedCurve.IsTiny(sketchTrimmedCurve, SubdivideSketchCommand.DegenerateCurveThreshold))
                {
                    box += sketchTrimmedCurve.GetBoundingBox(OblaLio.Geometry.Matrix.Identity);
                    list.Add(sketchTrimmedCurve);
                }
            }
            return list;
        }

        /// <summary>
        /// Builds a surface body from the regions the curves enclose, and optionally imprints the
        /// curves on the affected faces. The out parameters are created before any early return.
        /// curvesToEdges maps each trimmed curve to the nominal edges it produced on the new body
        /// and on split faces. unusedIntervals is filled by the modeler with the curve spans not
        /// used as edges.
        /// </summary>
        public static OblaLio.INominalBody CreateLayoutSurface(OblaLio.UserInterface.IInteractionContext context, OblaLio.Geometry.IPlane plane, IEnumerable<OblaLio.Geometry.ITrimmedCurve> curves, OblaLio.Collections.IMultiValueDictionary<OblaLio.INominalBody, OblaLio.INominalFace> affectedFaces, OblaLio.IPart part, OblaLio.ILayer layer, bool imprint, OblaLio.INominalBodyTracker nomBodyTracker, bool primaryskipAffectedFaceInnerLoops, out OblaLio.Collections.IMultiValueDictionary<OblaLio.Geometry.ITrimmedCurve, OblaLio.INominalEdge> curvesToEdges, out IDictionary<OblaLio.Geometry.ITrimmedCurve, OblaLio.Geometry.IntervalSet> unusedIntervals)
        {
            OblaLio.Geometry.Box box;
            List<OblaLio.Geometry.ITrimmedCurve> processedTrimmedCurves = SubdivideSketchCommand.GetProcessedTrimmedCurves(plane, curves, out box);
            curvesToEdges = (IMultiValueDictionary<OblaLio.Geometry.ITrimmedCurve, OblaLio.INominalEdge>)new OblaLio.Collections.MultiValueDictionary<OblaLio.Geometry.ITrimmedCurve, OblaLio.INominalEdge>();
            unusedIntervals = (IDictionary<OblaLio.Geometry.ITrimmedCurve, OblaLio.Geometry.IntervalSet>)new Dictionary<OblaLio.Geometry.ITrimmedCurve, OblaLio.Geometry.IntervalSet>();
            // With no usable curves no body is made and no faces are split, even when imprint is
            // true.
            if (processedTrimmedCurves.Count == 0)
                return (OblaLio.INominalBody)null;
            IMultiValueDictionary<OblaLio.Modeler.ISolidBody, OblaLio.Modeler.IFace> affectedModelerFaces = new OblaLio.Collections.MultiValueDictionary<OblaLio.Modeler.ISolidBody, OblaLio.Modeler.IFace>();
            // The modeler works on modeler bodies and faces, so each nominal body's face list is
            // translated key by key.
            foreach (KeyValuePair<OblaLio.INominalBody, ICollection<OblaLio.INominalFace>> keyValuePair in (IEnumerable<KeyValuePair<OblaLio.INominalBody, ICollection<OblaLio.INominalFace>>>)affectedFaces)
                affectedModelerFaces.AddRange<OblaLio.Modeler.IFace>(((OblaLio.IBodyForm)keyValuePair.Key.Form).Body, keyValuePair.Value.Select<OblaLio.INominalFace, OblaLio.Modeler.IFace>((Func<OblaLio.INominalFace, OblaLio.Modeler.IFace>)(f => ((OblaLio.IDesignFace)f).ModelerFace)));
            IMultiValueDictionary<OblaLio.Geometry.ITrimmedCurve, OblaLio.Modeler.IEdge> modelerCurvesToEdges;
            // The fifth modeler argument depends on primaryskipAffectedFaceInnerLoops. When that
            // flag is true, it is true only for parts of type Sheet1; when the flag is false, it
            // is false.
            OblaLio.Modeler.ISolidBody modelerSheetBody = !primaryskipAffectedFaceInnerLoops ? OblaLio.Modeler.ModelerSubdivideSketchHelper.CreateModelerLayoutSurface(plane, box, (ICollection<OblaLio.Geometry.ITrimmedCurve>)processedTrimmedCurves, affectedModelerFaces, false, out modelerCurvesToEdges, out unusedIntervals) : OblaLio.Modeler.ModelerSubdivideSketchHelper.CreateModelerLayoutSurface(plane, box, (ICollection<OblaLio.Geometry.ITrimmedCurve>)processedTrimmedCurves, affectedModelerFaces, part.Type == OblaLio.PartType.Sheet1, out modelerCurvesToEdges, out unusedIntervals);
            OblaLio.INominalBody nominalBody = null;
            if (modelerSheetBody != null)
            {
                // The new body uses the given layer, or the context's current layer when that is
                // null, and the context's creation color.
                nominalBody = OblaLio.NominalBody.CreateComplete(part, modelerSheetBody, OblaLio.DesignBodyType.Surface, layer ?? ((OblaLio.UserInterface.IHasPresentation)context).CurrentLayer, ((OblaLio.UserInterface.IHasPresentation)context).CreationColor);
                foreach (KeyValuePair<OblaLio.Geometry.ITrimmedCurve, ICollection<OblaLio.Modeler.IEdge>> keyValuePair in (IEnumerable<KeyValuePair<OblaLio.Geometry.ITrimmedCurve, ICollection<OblaLio.Modeler.IEdge>>>)modelerCurvesToEdges)
                {
                    // Null entries from GetNominalEdges are filtered out, so curvesToEdges only
                    // holds edges that exist on the nominal body.
                    curvesToEdges.AddRange<OblaLio.INominalEdge>(keyValuePair.Key, (IEnumerable<OblaLio.INominalEdge>)OblaLio.Collections.Walk.Filter<OblaLio.INominalEdge>((IEnumerable<OblaLio.INominalEdge>)OblaLio.NominalHelper.GetNominalEdges(nominalBody, keyValuePair.Value), (Predicate<OblaLio.INominalEdge>)(e => e != null)));
                    OblaLio.CompositeRelationshipHelper.CreateRelationshipEdges(nominalBody, keyValuePair.Key, keyValuePair.Value);
                }
            }
            if (imprint)
            {
                List<OblaLio.INominalFace> nomFaces = new List<OblaLio.INominalFace>();
                foreach (KeyValuePair<OblaLio.INominalBody, ICollection<OblaLio.INominalFace>> keyValuePair in (IEnumerable<KeyValuePair<OblaLio.INominalBody, ICollection<OblaLio.INominalFace>>>)affectedFaces)
                {
                    foreach (OblaLio.INominalFace nomFace in (IEnumerable<OblaLio.INominalFace>)keyValuePair.Value)
                    {
                        OblaLio.IPart parent = nomFace.GetParent<OblaLio.IPart>();
                        // Chamfer info is removed from affected faces before they are split.
                        if (OblaLio.Chamfer3DHelper.IsChamferFace(nomFace))
                            OblaLio.Chamfer3DHelper.RemoveChamferInfo(parent, nomFace);
                    }
                    // Each affected body's faces are split with all processed curves. nomFaces is
                    // passed in for the helper to fill, and the edges each curve produced on the
                    // split body are merged into curvesToEdges.
                    foreach (KeyValuePair<OblaLio.Geometry.ITrimmedCurve, ICollection<OblaLio.Modeler.IEdge>> splitPair in (IEnumerable<KeyValuePair<OblaLio.Geometry.ITrimmedCurve, ICollection<OblaLio.Modeler.IEdge>>>)OblaLio.Nominal.SplitFaceHelper.SplitFaceWithCurves(keyValuePair.Key, keyValuePair.Value, (ICollection<OblaLio.Geometry.ITrimmedCurve>)processedTrimmedCurves, true, nomFaces, (List<OblaLio.INominalEdge>)null, nomBodyTracker))
                        curvesToEdges.AddRange<OblaLio.INominalEdge>(splitPair.Key, (IEnumerable<OblaLio.INominalEdge>)OblaLio.Collections.Walk.Filter<OblaLio.INominalEdge>((IEnumerable<OblaLio.INominalEdge>)OblaLio.NominalHelper.GetNominalEdges(keyValuePair.Key, splitPair.Value), (Predicate<OblaLio.INominalEdge>)(e => e != null)));
                }
                // Faces of the new body join the split faces, so mirror pairs can be found across
                // both sets.
                if (nominalBody != null)
                    nomFaces.AddRange((IEnumerable<OblaLio.INominalFace>)nominalBody.Faces);
                IList<OblaLio.Geometry.IPlane> mirrorPlanes = SubdivideSketchCommand.GetMirrorPlanes(context, plane);
                SubdivideSketchCommand.CreateMirroredFaces(part, mirrorPlanes, (IList<OblaLio.INominalFace>)nomFaces);
            }
            return nominalBody;
        }

        /// <summary>
        /// Consumes the sketch curves that became edges. Each curve with at least one edge is
        /// deleted. Its parts not covered by any edge are recreated as new sketch curves, and a
        /// replacement is logged from the old moniker to the new edges and curves, so references to
        /// the old curve can follow them. Curves with no edges are left alone.
        /// </summary>
        public static void CleanupSketch(IDictionary<OblaLio.Sketch.ISketchCurve, OblaLio.Geometry.ITrimmedCurve> sketchCurves, OblaLio.Collections.IMultiValueDictionary<OblaLio.Geometry.ITrimmedCurve, OblaLio.INominalEdge> curvesToEdges, IDictionary<OblaLio.Geometry.ITrimmedCurve, OblaLio.Geometry.IntervalSet> unusedIntervals, OblaLio.INominalBody createdBody)
        {
            List<OblaLio.Sketch.ISketchCurve> sketchCurveList = new List<OblaLio.Sketch.ISketchCurve>((IEnumerable<OblaLio.Sketch.ISketchCurve>)sketchCurves.Keys);
            // Sorts by descending Id, so the newest curves are handled first. Example: Ids 3, 7
            // and 5 are processed as 7, 5, 3.
            sketchCurveList.Sort((Comparison<OblaLio.Sketch.ISketchCurve>)((a, b) => -((OblaLio.IEvaluation)a).Id.CompareTo(((OblaLio.IEvaluation)b).Id)));
            foreach (OblaLio.Sketch.ISketchCurve key in sketchCurveList)
            {
                OblaLio.Geometry.ITrimmedCurve trimmedCurve = sketchCurves[key];
                ICollection<OblaLio.INominalEdge> values = curvesToEdges.GetValues(trimmedCurve);
                if (values.Count != 0)
                {
                    OblaLio.INominalEdge nomEdge = null;
                    // A chamfer sketch line that produced exactly one edge keeps that edge for the
                    // setback reset after the replacement.
                    if (OblaLio.Sketch.SketchHelper.IsSketchChamfer(key) && trimmedCurve.Curve is OblaLio.Geometry.ILine && values.Count == 1)
                        nomEdge = values.GetFirstMember<OblaLio.INominalEdge>();
                    // Starting set: the modeler's unused spans for this curve, or the curve's
                    // whole interval when no unused map was supplied.
                    OblaLio.Geometry.IntervalSet set = unusedIntervals == null ? new OblaLio.Geometry.IntervalSet(trimmedCurve.Curve.Parameterization, new OblaLio.Geometry.Interval[1]
                    {
            trimmedCurve.Interval
                    }) : unusedIntervals[trimmedCurve];
                    OblaLio.Collections.LazyList<OblaLio.Geometry.ITrimmedCurve> lazyList = new OblaLio.Collections.LazyList<OblaLio.Geometry.ITrimmedCurve>();
                    foreach (OblaLio.INominalEdge edge in (IEnumerable<OblaLio.INominalEdge>)values)
                    {
                        // Only live edges with a curve are subtracted. When unused spans came from
                        // the modeler, edges on the created body are subtracted only if both
                        // curves are periodic and their lengths agree within LengthAccuracy.
                        if (!((OblaLio.IDeleteStateProvider)edge).IsDeleted && ((OblaLio.IDesignEdge)edge).ModelerEdge.Curve != null && (unusedIntervals == null || edge.Parent != createdBody || trimmedCurve.Curve.Parameterization.IsPeriodic && ((OblaLio.IDesignEdge)edge).ModelerEdge.Curve.Parameterization.IsPeriodic && (Math.Abs(trimmedCurve.Length - ((OblaLio.Geometry.ITrimmedCurve)((OblaLio.IDesignEdge)edge).ModelerEdge).Length) <= OblaLio.Geometry.Accuracy.LengthAccuracy)))
                        {
                            OblaLio.Geometry.IntervalSet other;
                            if (trimmedCurve.SubCurves.Count > 0)
                            {
                                // For curves with sub-curves, the edge's span is found by
                                // projecting its end points onto the curve rather than mapping its
                                // interval.
                                double start = trimmedCurve.Curve.ProjectPoint(((OblaLio.Geometry.ITrimmedCurve)((OblaLio.IDesignEdge)edge).ModelerEdge).StartPoint).Param;
                                double end = trimmedCurve.Curve.ProjectPoint(((OblaLio.Geometry.ITrimmedCurve)((OblaLio.IDesignEdge)edge).ModelerEdge).EndPoint).Param;
                                OblaLio.Geometry.Interval interval = OblaLio.Geometry.Interval.CreatePositive(start, end);
                                // If the span exceeds π, the interval is rebuilt starting at the
                                // old end, with the old start adjusted against it through
                                // AngleHelper.ClampMin.
                                if (interval.Span > Math.PI)
                                    interval = new OblaLio.Geometry.Interval(interval.End, OblaLio.Geometry.AngleHelper.ClampMin(interval.Start, interval.End));
                                other = new OblaLio.Geometry.IntervalSet(set.Parameterization, new OblaLio.Geometry.Interval[1]
                                {
                  interval
                                });
                            }
                            else
                                other = new OblaLio.Geometry.IntervalSet(set.Parameterization, new OblaLio.Geometry.Interval[1]
                                {
                  OblaLio.Geometry.TrimHelper.MapInterval(((OblaLio.IDesignEdge)edge).ModelerEdge.Curve, trimmedCurve.Curve, ((OblaLio.Geometry.ITrimmedCurve)((OblaLio.IDesignEdge)edge).ModelerEdge).Interval)
                                });
                            // What is left after all subtractions is the part of the sketch curve
                            // that no edge covers.
                            set = set - other;
                        }
                    }
                    set = set.RemoveOverlaps();
                    foreach (OblaLio.Geometry.Interval interval in set.Intervals)
                    {
                        // Leftover spans are kept only if CompareDoubles(span, parameterization
                        // epsilon) returns 1 and the resulting curve is not below the minimum UI
                        // size; smaller slivers are dropped rather than recreated.
                        if (!interval.IsEmpty && OblaLio.Geometry.Accuracy.CompareDoubles(interval.Span, set.Parameterization.Epsilon) == 1)
                        {
                            OblaLio.Geometry.ITrimmedCurve curve = OblaLio.Geometry.TrimmedCurve.Create(trimmedCurve.Curve, interval);
                            if (!OblaLio.Geometry.TrimmedCurve.IsBelowMinimumUISize(curve))
                                lazyList.Add(curve);
                        }
                    }
                    OblaLio.Collections.NullableKeyMultiValueDictionary<OblaLio.Sketch.ISketchCurve, OblaLio.Sketch.ISketchCurve> nullableKeyMultiValueDictionary = SketchCurveModificationCommand.CreateOrCopyCurves((IList<OblaLio.Geometry.ITrimmedCurve>)lazyList.List, key, true, null, null);
                    // With several sub-curves, each sub sketch curve child logs its own
                    // replacement. Only edges and new curves that coincide with that child's
                    // geometry are included, and edges are further limited to Id at least the
                    // key's Id.
                    if (trimmedCurve.SubCurves.Count > 1)
                    {
                        foreach (OblaLio.Sketch.ISubSketchCurve child in ((OblaLio.IEvaluation)key).GetChildren<OblaLio.Sketch.ISubSketchCurve>())
                        {
                            List<OblaLio.IMoniker> monikerList = new List<OblaLio.IMoniker>();
                            foreach (OblaLio.INominalEdge nominalEdge in (IEnumerable<OblaLio.INominalEdge>)values)
                            {
                                if (((OblaLio.IEvaluation)nominalEdge).Id >= ((OblaLio.IEvaluation)key).Id && OblaLio.Geometry.GeometryComparisonHelper.CoincidentForms((OblaLio.Geometry.IHasGeometry)child.TrimmedCurve, (OblaLio.Geometry.IHasGeometry)((OblaLio.IDesignEdge)nominalEdge).TrimmedCurve))
                                    monikerList.Add((OblaLio.IMoniker)nominalEdge.Moniker);
                            }
                            foreach (OblaLio.Sketch.ISketchCurve sketchCurve in (IEnumerable<OblaLio.Sketch.ISketchCurve>)nullableKeyMultiValueDictionary.Values)
                            {
                                sketchCurve.OriginalTrimmedCurve = trimmedCurve;
                                if (OblaLio.Geometry.GeometryComparisonHelper.CoincidentForms((OblaLio.Geometry.IHasGeometry)child.TrimmedCurve, (OblaLio.Geometry.IHasGeometry)sketchCurve.TrimmedCurve))
                                    monikerList.Add((OblaLio.IMoniker)sketchCurve.Moniker);
                            }
                            if (monikerList.Count > 0)
                                ((OblaLio.IEvaluation)child).Context.Document.LogReplacement((OblaLio.IMoniker)child.Moniker, (ICollection<OblaLio.IMoniker>)monikerList);
                        }
                    }
                    else
                    {
                        // Single or no sub-curve: the key is replaced by every edge whose Id is
                        // not below its own, plus every new leftover curve.
                        List<OblaLio.IMoniker> monikerList = new List<OblaLio.IMoniker>();
                        foreach (OblaLio.INominalEdge nominalEdge in (IEnumerable<OblaLio.INominalEdge>)values)
                        {
                            if (((OblaLio.IEvaluation)nominalEdge).Id >= ((OblaLio.IEvaluation)key).Id)
                                monikerList.Add((OblaLio.IMoniker)nominalEdge.Moniker);
                        }
                        foreach (OblaLio.Sketch.ISketchCurve sketchCurve in (IEnumerable<OblaLio.Sketch.ISketchCurve>)nullableKeyMultiValueDictionary.Values)
                        {
                            sketchCurve.OriginalTrimmedCurve = trimmedCurve;
                            monikerList.Add((OblaLio.IMoniker)sketchCurve.Moniker);
                        }
                        if (monikerList.Count > 0)
                            ((OblaLio.IEvaluation)key).Context.Document.LogReplacement((OblaLio.IMoniker)key.Moniker, (ICollection<OblaLio.IMoniker>)monikerList);
                    }
                    // The chamfer edge kept earlier gets both setbacks set to zero if it still
                    // exists.
                    if (nomEdge != null && !((OblaLio.IDeleteStateProvider)nomEdge).IsDeleted)
                    {
                        OblaLio.SurfaceChamferHelper.SetLeftSetback(nomEdge, 0.0);
                        OblaLio.SurfaceChamferHelper.SetRightSetback(nomEdge, 0.0);
                    }
                    // Curves in a layout (DCM) container have a curve proxy on the owning datum,
                    // which is deleted if alive before the curve itself is removed.
                    if (key.Parent is OblaLio.Sketch.IDCMSketchCurveContainer parent)
                    {
                        OblaLio.IGenericCurveProxy curveProxy = ((OblaLio.IHasCurveProxy)key).CurveProxy((OblaLio.IDatum)((OblaLio.IEvaluation)parent).Parent);
                        if (OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)curveProxy))
                            ((OblaLio.IEvaluation)curveProxy).Delete();
                    }
                    ((OblaLio.IEvaluation)key).Delete();
                }
            }
        }

        /// <summary>
        /// Moves the curves of every non-drafting layout container under the datum's master into a
        /// part container built from the container's grandparent definition. It returns a map from
        /// that part container (or its equivalent occurrence, for a datum occurrence) to its
        /// curves. Layout changes are suspended while this runs. A null datum gives an empty map.
        /// </summary>
        public static IDictionary<OblaLio.Sketch.ISketchCurveContainer, ICollection<OblaLio.Sketch.ISketchCurve>> PurgeNonLayoutDCMSketches(OblaLio.IDatum datum)
        {
            using (new OblaLio.SetFlag(OblaLio.Sketch.DCMSketchCurveContainer.SuspendLayoutChanges, true, true))
            {
                Dictionary<OblaLio.Sketch.ISketchCurveContainer, ICollection<OblaLio.Sketch.ISketchCurve>> dictionary = new Dictionary<OblaLio.Sketch.ISketchCurveContainer, ICollection<OblaLio.Sketch.ISketchCurve>>();
                if (datum != null)
                {
                    OblaLio.IDatum master = OblaLio.Occurrence.GetMaster<OblaLio.IDatum>(datum);
                    IList<OblaLio.Sketch.IDCMSketchCurveContainer> children = ((OblaLio.IEvaluation)master).GetChildren<OblaLio.Sketch.IDCMSketchCurveContainer>();
                    bool hadContainers = children.Any<OblaLio.Sketch.IDCMSketchCurveContainer>();
                    bool sketchHasCurves = false;
                    foreach (OblaLio.Sketch.IDCMSketchCurveContainer sketchCurveContainer in (IEnumerable<OblaLio.Sketch.IDCMSketchCurveContainer>)children)
                    {
                        if (!((OblaLio.Sketch.ISketchCurveContainer)sketchCurveContainer).IsDraftingSketch)
                        {
                            OblaLio.Sketch.IPartSketchCurveContainer partContainer = ((OblaLio.Sketch.IPartSketchCurveContainerDef)new OblaLio.Sketch.PartSketchCurveContainerDef(((OblaLio.IEvaluation)sketchCurveContainer).Parent.Parent.Definition, OblaLio.Sketch.SketchCurveContainerType.Part)).GetEvaluation(((OblaLio.IEvaluation)sketchCurveContainer).Context);
                            foreach (OblaLio.Sketch.ISketchCurve sketchCurve in ((OblaLio.Sketch.ISketchCurveContainer)sketchCurveContainer).SketchCurves)
                            {
                                // Each curve's proxy on the master datum is deleted before the
                                // curve is re-parented into the part container.
                                OblaLio.IGenericCurveProxy genericCurveProxy = ((OblaLio.IHasCurveProxy)sketchCurve).CurveProxy((OblaLio.IDatum)master);
                                if (OblaLio.NominalHelper.IsAlive((OblaLio.IEvaluation)genericCurveProxy))
                                    ((OblaLio.IEvaluation)genericCurveProxy).Delete();
                                sketchCurve.Parent = (OblaLio.Sketch.ISketchCurveContainer)partContainer;
                            }
                            OblaLio.Sketch.IPartSketchCurveContainer wrapper;
                            if (!(datum is OblaLio.IDatumOcc occ))
                                wrapper = partContainer;
                            else
                                wrapper = ((OblaLio.IOccurrence)occ).GetEquivalentOccurrence<OblaLio.Sketch.IPartSketchCurveContainer>(partContainer);
                            // Several layout containers that resolve to the same part container
                            // share one key; the last assignment wins.
                            dictionary[(OblaLio.Sketch.ISketchCurveContainer)wrapper] = (ICollection<OblaLio.Sketch.ISketchCurve>)((OblaLio.Sketch.ISketchCurveContainer)wrapper).SketchCurves;
                        }
                        // Containers left with no curves are deleted, drafting sketches included.
                        // One that still has curves counts as content remaining.
                        if (!((OblaLio.Sketch.ISketchCurveContainer)sketchCurveContainer).SketchCurves.Any<OblaLio.Sketch.ISketchCurve>())
                            ((OblaLio.IEvaluation)sketchCurveContainer).Delete();
                        else
                            sketchHasCurves = true;
                    }
                    // If every layout container ended up empty and the datum has no annotations,
                    // the datum may be deleted as well. The first caption whose subject is the
                    // master decides: the datum is deleted only when that caption's name equals
                    // the Tag object name. Otherwise the search stops with the datum kept.
                    if (hadContainers && !sketchHasCurves && !((OblaLio.IEvaluation)master).GetChildren<OblaLio.Annotations.IAnnotation>().Any<OblaLio.Annotations.IAnnotation>())
                    {
                        foreach (OblaLio.ICaption caption in OblaLio.Presentation.GetPresentation((OblaLio.IEvaluation)master).Captions)
                        {
                            if (master.Equals(caption.Subject))
                            {
                                if (!caption.Name.Equals(OblaLio.ObjectNameFactory.Instance.GetName(OblaLio.ObjectNameType.Tag)))
                                    break;
                                ((OblaLio.IEvaluation)datum).Delete();
                                break;
                            }
                        }
                    }
                }
                return (IDictionary<OblaLio.Sketch.ISketchCurveContainer, ICollection<OblaLio.Sketch.ISketchCurve>>)dictionary;
            }
        }

        /// <summary>
        /// Turns construction lines among the given curves into datum lines and deletes the source
        /// curves. Nothing changes when the effective detail settings show construction curves off
        /// plane. Section curves, deleted curves, non-construction curves and non-line construction
        /// curves are skipped.
        /// </summary>
        private void ConvertConstructionLinesToDatumLines(IEnumerable<OblaLio.Sketch.ISketchCurve> sketchCurves)
        {
            OblaLio.IObjectDetailSettings settings;
            OblaLio.IDetailSettings detailSettings;
            OblaLio.DetailSettingsHelper.GetEffectiveDetailSettingsEvalAndSettings((OblaLio.IEvaluation)((OblaLio.UserInterface.IInteractionContext)this.Context).Object, out settings, out detailSettings);
            if (((OblaLio.IUserDetailSettings)detailSettings).ShowConstructionCurvesOffPlane)
                return;
            ICollection<OblaLio.IEvaluation> objs = new List<OblaLio.IEvaluation>();
            foreach (OblaLio.Sketch.ISketchCurve sketchCurve in sketchCurves)
            {
                if (!(sketchCurve is OblaLio.Sketch.ISectionCurve) && !((OblaLio.IDeleteStateProvider)sketchCurve).IsDeleted && sketchCurve.IsConstruction)
                {
                    OblaLio.Geometry.ILine curve = sketchCurve.TrimmedCurve.GetCurve<OblaLio.Geometry.ILine>();
                    if (curve != null)
                    {
                        // The datum line passes through the curve's midpoint with the curve's
                        // direction. It is created in the current part on the current layer with
                        // the default name and two handles.
                        OblaLio.Geometry.ILine line = new OblaLio.Geometry.Line(sketchCurve.TrimmedCurve.MidPoint, curve.Direction);
                        OblaLio.DatumLine.CreateComplete((OblaLio.IEvaluation)this.DesignContext.CurrentPart, line, ((OblaLio.UserInterface.IHasPresentation)this.Context).CurrentLayer, OblaLio.DatumLine.DefaultName, OblaLio.AxisType.TwoHandle);
                        objs.Add((OblaLio.IEvaluation)sketchCurve);
                    }
                }
            }
            DeleteHelper.DeleteObjects(objs);
        }

        /// <summary>
        /// Creates a mirror relationship for every pair of faces that map onto each other through
        /// one of the mirror planes. Nothing is done without mirrors or while a feature-track
        /// scripting environment is active.
        /// </summary>
        private static void CreateMirroredFaces(OblaLio.IPart part, IList<OblaLio.Geometry.IPlane> mirrors, IList<OblaLio.INominalFace> nomFaces)
        {
            int num = nomFaces.Count;
            if (mirrors.Count == 0 || ((OblaLio.Scripting.IScriptContext)OblaLio.UserInterface.Session.Current.ScriptingContext).HasEnvironment && OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment is OblaLio.UserInterface.IFeatureTrackEnvironment)
                return;
            // Pairs start at first == second, so a face can be paired with itself. For 3 faces the
            // pairs tested are (0,0), (0,1), (0,2), (1,1), (1,2), (2,2).
            for (int first = 0; first < num; ++first)
            {
                for (int second = first; second < num; ++second)
                {
                    int mirrorIndex;
                    if (SubdivideSketchCommand.FacesHaveSymmetry(nomFaces[first], nomFaces[second], mirrors, out mirrorIndex))
                        OblaLio.MirrorRelationship.Create(part, nomFaces[first], nomFaces[second], OblaLio.MirrorRelationshipHelper.DemandMirrorDatumByPartAndPlane(part, mirrors[mirrorIndex]));
                }
            }
        }

        /// <summary>
        /// Faces are symmetric when they have the same edge count and face 1's normal line,
        /// mirrored through a plane, compares Identical to face 2's normal line. mirrorIndex is the
        /// first such plane, or -1 when there is none.
        /// </summary>
        private static bool FacesHaveSymmetry(OblaLio.INominalFace nomFace1, OblaLio.INominalFace nomFace2, IList<OblaLio.Geometry.IPlane> mirrors, out int mirrorIndex)
        {
            if (nomFace1.Edges.Count != nomFace2.Edges.Count)
            {
                mirrorIndex = -1;
                return false;
            }
            for (int index = 0; index < mirrors.Count; ++index)
            {
                OblaLio.Geometry.ILine mirroredNormal = OblaLio.Modeler.FaceGeometry.NormalLine(((OblaLio.IDesignFace)nomFace1).ModelerFace).Mirror(mirrors[index]);
                OblaLio.Geometry.ILine normal = OblaLio.Modeler.FaceGeometry.NormalLine(((OblaLio.IDesignFace)nomFace2).ModelerFace);
                OblaLio.Geometry.GeometryComparison geometryComparison = mirroredNormal.CompareTo(normal);
                if (geometryComparison == OblaLio.Geometry.GeometryComparison.Identical)
                {
                    mirrorIndex = index;
                    return true;
                }
            }
            mirrorIndex = -1;
            return false;
        }

        /// <summary>
        /// Builds one mirror plane per selected mirror curve that is a line. Each plane contains
        /// the line and has normal Cross(line direction, sketch plane DirZ), so it stands
        /// perpendicular to the sketch plane. Non-line mirror curves are ignored.
        /// </summary>
        private static IList<OblaLio.Geometry.IPlane> GetMirrorPlanes(OblaLio.UserInterface.IHasSelection context, OblaLio.Geometry.IPlane plane)
        {
            ICollection<OblaLio.Sketch.ISketchCurve> mirrorCurves = SubdivideSketchCommand.GetMirrorCurves(context);
            if (mirrorCurves.Count == 0)
                return (IList<OblaLio.Geometry.IPlane>)OblaLio.Collections.EmptyList<OblaLio.Geometry.IPlane>.Default;
            List<OblaLio.Geometry.IPlane> planeList = new List<OblaLio.Geometry.IPlane>();
            foreach (OblaLio.Sketch.ISketchCurve sketchCurve in (IEnumerable<OblaLio.Sketch.ISketchCurve>)mirrorCurves)
            {
                OblaLio.Geometry.ILine line = sketchCurve.TrimmedCurve.GetCurve<OblaLio.Geometry.ILine>();
                if (line != null)
                    planeList.Add((OblaLio.Geometry.IPlane)new OblaLio.Geometry.Plane(((OblaLio.Geometry.IHasOrigin)line).Origin, OblaLio.Geometry.Vector.Cross(((OblaLio.Geometry.IHasDirection)line).Direction, ((OblaLio.Geometry.IHasFrame)plane).DirZ).Direction));
            }
            return (IList<OblaLio.Geometry.IPlane>)planeList;
        }

        /// <summary>
        /// Returns the sketch curves in the context's SketchMirror selection bucket; other selected
        /// objects in that bucket are filtered out.
        /// </summary>
        private static ICollection<OblaLio.Sketch.ISketchCurve> GetMirrorCurves(OblaLio.UserInterface.IHasSelection context)
        {
            return (ICollection<OblaLio.Sketch.ISketchCurve>)OblaLio.Collections.CollectionHelper.Filter<OblaLio.IEvaluation, OblaLio.Sketch.ISketchCurve>((IEnumerable<OblaLio.IEvaluation>)context.BucketSelections[OblaLio.UserInterface.SelectionBucket.SketchMirror]);
        }

        /// <summary>
        /// Curves whose length IsTiny judges against this value are excluded in
        /// GetProcessedTrimmedCurves; it equals the global length accuracy.
        /// </summary>
        internal static double DegenerateCurveThreshold
        {
            get
            {
                return OblaLio.Geometry.Accuracy.LengthAccuracy;
            }
        }
    }
}
