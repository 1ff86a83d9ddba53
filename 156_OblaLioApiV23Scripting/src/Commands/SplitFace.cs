/*
 * Script-callable commands that split design faces. Each entry point turns its inputs into a set
 * of trimmed split curves, builds a command initializer and runs it, then wraps the boolean
 * outcome and the command info in a SplitFaceResult. Execute computes the curves from edge split
 * points and hands them to ByCurves. ByParametric, ByCutter and ByTwoPoints check the selection
 * first, build a FaceSplitter, get curves from SplitFaceCommandHelper.GetPreviewCurves and run the
 * command themselves. When those three reject their input, they post a message to the active
 * scripting environment and return a failed result. ByCurves instead throws ArgumentException when
 * no face is selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IronPython.Runtime.Operations;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using ScriptFoundation.Source;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Geometry;
using OblaLio.UserInterface;
using OblaLio.Commands;
using System.Collections.ObjectModel;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Api.V23.Unsupported;
using SplitterType = OblaLio.Commands.SplitterType;
using TrimmedCurve = OblaLio.Api.V23.Geometry.TrimmedCurve;

namespace OblaLio.Api.V23.Scripting.Commands
{
    /// <summary>
    /// Contains static methods for splitting faces
    /// </summary>
    public class SplitFace
    {
        /// <summary>
        /// The private constructor stops instances from being created, so the class is used only
        /// through its static members.
        /// </summary>
        private SplitFace() { }

        #region Execute(ISelection faces, FaceEdgeSplitter faceEdgeSplitter, ICommandInfo info = null)
        /// <summary>
        /// Splits the specified faces by the specified edges
        /// </summary>
        /// <param name="faces">The faces to be split</param>
        /// <param name="faceEdgeSplitter">The <see cref="FaceEdgeSplitter" /> to split with.  This should be a valid design edge from the faces parent body</param>
        /// <param name="info">Additional command information.</param>
        /// <returns><see cref="SplitFaceResult" /></returns>
        [ScriptIntellisenseUsage(UsageFilter.Script)]
        public static SplitFaceResult Execute(ISelection faces, FaceEdgeSplitter faceEdgeSplitter, ICommandInfo info = null)
        {
            // Casting null to SplitFaceOptions sends the call to the options overload, which then
            // substitutes default options.
            return Execute(faces, faceEdgeSplitter, (SplitFaceOptions)null, info);
        }
        #endregion

        #region Execute(ISelection faces, FaceEdgeSplitter faceEdgeSplitter, SplitFaceOptions opts, ICommandInfo info = null)
        /// <summary>
        /// Splits the specified faces by the specified edges
        /// </summary>
        /// <param name="faces">The faces to be split</param>
        /// <param name="faceEdgeSplitter">The <see cref="FaceEdgeSplitter" /> to split with.  This should be a valid design edge from the faces parent body</param>
        /// <param name="opts"><see cref="SplitFaceOptions" /> options for how this command should be performed</param>
        /// <param name="info">Additional command information.</param>
        /// <returns><see cref="SplitFaceResult" /></returns>
        [ScriptIntellisenseUsage(UsageFilter.Script)]
        public static SplitFaceResult Execute(ISelection faces, FaceEdgeSplitter faceEdgeSplitter, SplitFaceOptions opts, ICommandInfo info = null)
        {
            // Only evaluations that are nominal faces are kept, so other items in the selection
            // are dropped without an error rather than rejected.
            var inFaces = SelectionMethods.GetEvaluations(faces).OfType<INominalFace>().ToList();
            // Each split point pairs an object (the key) with an optional point. When the point
            // has a value, the splitter carries the unwrapped Point3D. Otherwise it holds just the
            // object. The projection is deferred and runs only when the sequence is enumerated.
            var splitters = faceEdgeSplitter.SplitPoints.Select(kP => { return kP.Value.HasValue ? new FaceSplitter(DocObjectGeneral.Unwrap("key", kP.Key), OblaLio.Api.V23.Geometry.Point.Unwrap("value", kP.Value.Value)) : new FaceSplitter(DocObjectGeneral.Unwrap("key", kP.Key)); });
            if (opts == null)
            {
                opts = new SplitFaceOptions();
            }
            // The sequence is materialized once unless it is already a list. This stops First and
            // Skip below from each re-running the unwrapping projection. With no split points,
            // First throws InvalidOperationException before any geometry is computed.
            var splitList = splitters as IList<FaceSplitter> ?? splitters.ToList();
            // The first splitter is the primary one and the rest are the additional splitters. The
            // part comes from TargetPart when it is set and is null otherwise. The sheet metal rip
            // mode is passed through unchanged.
            var splitCurves = SplitFaceCommandHelper.GetPreviewCurves(SplitterHelper.GetInternalInfillType(faceEdgeSplitter.Type),
                splitList.First(),
                splitList.Skip(1).ToList(),
                opts.TargetPart != null ? PartGeneral.Unwrap("part", opts.TargetPart) : null,
                inFaces, opts.SheetMetalRipMode);

            // The computed internal curves are wrapped back into API curves and handed to ByCurves
            // with the same opts. ByCurves unwraps them again, so MakeCurves and the command info
            // are handled there.
            return ByCurves(faces, TrimmedCurve.Wrap(splitCurves), opts, info);
        }
        #endregion

        /// <summary>
        /// ByParametric splits the selected faces from one point. In Perpendicular mode, the point
        /// must lie on an edge of a selected face. In other modes, it may lie on such an edge or
        /// inside a selected face. All selected items must be design faces with a common parent
        /// body.
        /// </summary>
        [SelectionValidationAttribute2("SplitFace", "target", SelectionType.Any, BuildJournalComputation.AlwaysEdit, ValidationComparer.Continue, "ScriptTarget", "ScriptSelectSplitFace", "ScriptSelectionError")]
        [LocalizedParameter("point", "ScriptPoint")]
        [LocalizedParameter("faceSplitType", "ScriptFaceSplitType")]
        public static SplitFaceResult ByParametric(ISelection target, Point point, FaceSplitType faceSplitType, SplitFaceOptions opts = null, ICommandInfo info = null)
        {
            if (opts == null)
            {
                opts = new SplitFaceOptions();
            }

            // The check for all faces runs first because later loops cast each item to IDesignFace
            // and read its Edges without a null check.
            foreach (IDocObject docObj in ((IScriptSelection)target).Items)
            {
                if (!(docObj is IDesignFace))
                {
                    OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage("Selection does not contain all faces");
                    return new SplitFaceResult(false, info);
                }
            }
            IDesignBody designBody = null;
            // The first item's parent body becomes the reference, and any later item with a
            // different parent aborts the call. A single face never reaches a comparison.
            foreach (IDocObject docObj in ((IScriptSelection)target).Items)
            {
                if (designBody == null)
                {
                    designBody = docObj.Parent as IDesignBody;
                    continue;
                }

                if (designBody != (docObj.Parent as IDesignBody))
                {
                    OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage("Faces do not all have the same parent");
                    return new SplitFaceResult(false, info);
                }
            }
            // splitterFaces holds the unwrapped nominal faces in selection order.
            // possibleSplitterEdges holds every edge of every selected face. An edge shared by two
            // selected faces is therefore listed twice, which does no harm because the searches
            // below stop at the first match.
            Collection<INominalFace> splitterFaces = new Collection<INominalFace>();
            Collection<IDesignEdge> possibleSplitterEdges = new Collection<IDesignEdge>();
            foreach (IDocObject item in ((IScriptSelection)target).Items)
            {
                foreach (IDesignEdge designEdge in (item as IDesignFace).Edges)
                {
                    possibleSplitterEdges.Add(designEdge);
                }

                splitterFaces.Add(WrapperHelper.RemoveWrapper(item) as INominalFace);
            }

            // spt is the primary splitter and splitterFace is the face the split is confined to.
            // additionalFaceSplitters is never filled in this method, so only the single point
            // drives the split.
            IDesignFace? splitterFace = null;
            FaceSplitter? spt = null;
            List<FaceSplitter> additionalFaceSplitters = new List<FaceSplitter>();
            if (faceSplitType == FaceSplitType.Perpendicular)
            {
                // The first edge whose geometry contains the point wins. The search order follows
                // the selection order and then each face's edge order.
                foreach (IDesignEdge item in possibleSplitterEdges)
                {
                    if (item.Shape.Geometry.ContainsPoint(point))
                    {
                        IEvaluation eval = (IEvaluation)WrapperHelper.RemoveWrapper((IDocObject)item);
                        OblaLio.Geometry.Point3D p3d = point.Unwrap("");
                        spt = new FaceSplitter(eval, p3d);
                        // An edge lies between faces. The first adjacent face is used if it is in
                        // the selection. Otherwise the second one is taken.
                        var edgeFaces = item.Faces;
                        if (((IScriptSelection)target).Items.Contains(edgeFaces.ElementAt(0)))
                        {
                            splitterFace = edgeFaces.ElementAt(0);
                        }
                        else
                        {
                            splitterFace = edgeFaces.ElementAt(1);
                        }
                        break;
                    }
                }
                // No edge contained the point. Perpendicular mode has no interior fallback, so the
                // call fails here.
                if (spt == null)
                {
                    OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage("Point does not lie on a face edge");
                    return new SplitFaceResult(false, info);
                }
            }
            else
            {
                // find if the point is on a preselected edge
                foreach (IDesignEdge item in possibleSplitterEdges)
                {
                    if (item.Shape.Geometry.ContainsPoint(point))
                    {
                        IEvaluation eval = (IEvaluation)WrapperHelper.RemoveWrapper((IDocObject)item);
                        OblaLio.Geometry.Point3D p3d = point.Unwrap("");
                        // When the point is on an edge, splitterFace stays null. GetPreviewCurves
                        // then receives all the selected faces instead of a single one.
                        spt = new FaceSplitter(eval, p3d);
                        break;
                    }
                }
                if (spt == null)
                {
                    // not on an edge, so check to see if the point is in the perimeter of a face
                    foreach (IDocObject item in ((IScriptSelection)target).Items)
                    {
                        // This is the interior fallback. The first selected face whose shape
                        // contains the point supplies the splitter and becomes splitterFace, which
                        // limits the split to that face.
                        if (((IDesignFace)((IDocObject)item)).Shape.ContainsPoint(point))
                        {
                            OblaLio.Geometry.Point3D p3d = point.Unwrap("");
                            spt = new FaceSplitter(WrapperHelper.RemoveWrapper(item), p3d);
                            splitterFace = ((IDocObject)item) as IDesignFace;
                            break;
                        }
                    }
                }
                // Reaching this check with spt still null means neither the edge search nor the
                // interior search matched.
                if (spt == null)
                {
                    OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage("Point does not lie in the face or on a face edge");
                    return new SplitFaceResult(false, info);
                }
            }
            var previewCurves = new List<OblaLio.Geometry.ITrimmedCurve>();
            previewCurves.Clear();
            ICollection<OblaLio.Geometry.ITrimmedCurve> curvesArray = null;
            // Perpendicular mode passes every selected face, along with the part of the first
            // selected face, to GetPreviewCurves.
            if (faceSplitType == FaceSplitType.Perpendicular)
            {
                curvesArray = SplitFaceCommandHelper.GetPreviewCurves(SplitterType.FaceEdgePerpendicular, (FaceSplitter)spt, additionalFaceSplitters, splitterFaces[0].GetParent<OblaLio.IPart>(), splitterFaces, false);
            }
            else
            {
                // splitterFace is null only when the point was found on an edge. In that case the
                // curves are computed over every selected face.
                if (splitterFace == null)
                {
                    curvesArray = SplitFaceCommandHelper.GetPreviewCurves(SplitterType.FaceEdge, (FaceSplitter)spt, additionalFaceSplitters, splitterFaces[0].GetParent<OblaLio.IPart>(), splitterFaces, false);
                }
                else
                {
                    // When the point was found inside a face, only that face, unwrapped and put
                    // into a single-item collection, is passed. Its own part is passed with it, so
                    // the curves are limited to it.
                    var foodlesSplitterFace = WrapperHelper.RemoveWrapper(splitterFace) as INominalFace;
                    var foodlesDang = new Collection<INominalFace>();
                    foodlesDang.Add(foodlesSplitterFace);
                    curvesArray = SplitFaceCommandHelper.GetPreviewCurves(SplitterType.FaceEdge, (FaceSplitter)spt, additionalFaceSplitters, foodlesSplitterFace.GetParent<OblaLio.IPart>(), foodlesDang, false);
                }
            }

            // The computed curves are copied into the list that the command initializer receives.
            previewCurves.AddRange(curvesArray);

            // When no command info was supplied, a temporary one is created. The same instance
            // goes to the initializer and into the returned result.
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            SplitCommandResults results = new SplitCommandResults();

            var executed = false;

            SplitFacesByEdgePointsCommandInitializer spc;

            // The selected faces are split by the preview curves. opts.MakeCurves is passed as the
            // initializer's flag.
            spc = new SplitFacesByEdgePointsCommandInitializer(InteractionWindow.ActiveWindow,
                                                                splitterFaces,
                                                                previewCurves,
                                                                opts.MakeCurves, results, info);
            // An ArgumentException is rethrown unchanged. Any other exception that wraps an
            // ArgumentException has that inner exception thrown instead. Every other exception is
            // swallowed, so executed stays false and the result reports failure.
            try
            {
                executed = spc.Execute();
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (Exception ex)
            {
                if (ex.InnerException is ArgumentException)
                    throw ex.InnerException;
            }

            // The result carries the initializer's boolean outcome, or false if it threw.
            return new SplitFaceResult(executed, info);
        }

        /// <summary>
        /// ByCutter splits the target faces where a cutter crosses them. Only the first cutter item
        /// is used, and it must be a datum plane, a design face or a design curve. Every target
        /// must be a design face, and all targets must belong to the same part.
        /// </summary>
        [SelectionValidationAttribute2("SplitFace", "target", SelectionType.Any, BuildJournalComputation.AlwaysEdit, ValidationComparer.Continue, "ScriptTarget", "ScriptSelectSplitFace", "ScriptSelectionError")]
        [SelectionValidationAttribute2("SplitFace", "cutter", SelectionType.Any, BuildJournalComputation.AlwaysEdit, ValidationComparer.Continue, "ScriptCutter", "ScriptSelectSplitFace", "ScriptSelectionError")]
        public static SplitFaceResult ByCutter(ISelection target, ISelection cutter, SplitFaceOptions opts = null, ICommandInfo info = null)
        {
            if (opts == null)
            {
                opts = new SplitFaceOptions();
            }
            // part starts null and is set from the first face. Each later face's part is compared
            // with it.
            OblaLio.IPart part = null;

            ICollection<INominalFace> splitterFaces = new Collection<INominalFace>();
            foreach (IDocObject item in ((IScriptSelection)target).Items)
            {
                if (!(item is IDesignFace))
                {
                    OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage("Selection contains something other than a face");
                    return new SplitFaceResult(false, info);
                }

                // Each face is unwrapped to its nominal face. The part check and the list of faces
                // both use the unwrapped object.
                var n = WrapperHelper.RemoveWrapper(item) as INominalFace;
                if (part == null)
                {
                    part = n.GetParent<OblaLio.IPart>();
                }
                else
                {
                    if (n.GetParent<OblaLio.IPart>() != part)
                    {
                        OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage("Faces do not all belong to the same part");
                        return new SplitFaceResult(false, info);
                    }
                }
                splitterFaces.Add(n);
            }
            // check type of cutter
            if (!(((IScriptSelection)cutter).Items.First() is IDatumPlane ||
                  ((IScriptSelection)cutter).Items.First() is IDesignFace ||
                  ((IScriptSelection)cutter).Items.First() is IDesignCurve))
            {
                // Only the first cutter item is type-checked. An empty cutter selection makes
                // First throw InvalidOperationException rather than post this message.
                OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage("Illegal cutter type");
                return new SplitFaceResult(false, info);
            }

            // The splitter is built from the unwrapped cutter object alone, with no point. Any
            // cutter items after the first are ignored.
            FaceSplitter sp = new FaceSplitter(WrapperHelper.RemoveWrapper(((IScriptSelection)cutter).Items.First()));

            var additionalFaceSplitters = new List<FaceSplitter>();

            var previewCurves = new List<OblaLio.Geometry.ITrimmedCurve>();
            previewCurves.Clear();

            // IntersectionSplitter is used with no additional splitters. The shared part and the
            // validated faces bound the search for intersection curves.
            var curvesArray = SplitFaceCommandHelper.GetPreviewCurves(SplitterType.IntersectionSplitter, sp, additionalFaceSplitters, part, splitterFaces, false);

            previewCurves.AddRange(curvesArray);

            // When no command info was supplied, a temporary one is created here, as in the other
            // commands.
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            SplitCommandResults results = new SplitCommandResults();

            var executed = false;

            SplitFacesByEdgePointsCommandInitializer spc;

            spc = new SplitFacesByEdgePointsCommandInitializer(InteractionWindow.ActiveWindow,
                                                                splitterFaces,
                                                                previewCurves,
                                                                opts.MakeCurves, results, info);
            // Exceptions are handled as in ByParametric. An ArgumentException, whether direct or
            // wrapped, is thrown to the caller, and anything else becomes a false result.
            try
            {
                executed = spc.Execute();
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (Exception ex)
            {
                if (ex.InnerException is ArgumentException)
                    throw ex.InnerException;
            }

            return new SplitFaceResult(executed, info);
        }

        /// <summary>
        /// ByTwoPoints splits a single face along a segment between two points. The start point may
        /// lie on an edge or inside a face. The end point must lie on an edge of the face where the
        /// start was found. All selected items must be design faces with a common parent body.
        /// </summary>
        [SelectionValidationAttribute2("SplitFace", "target", SelectionType.Any, BuildJournalComputation.AlwaysEdit, ValidationComparer.Continue, "ScriptTarget", "ScriptSelectSplitFace", "ScriptSelectionError")]
        [LocalizedParameter("pointStart", "ScriptPointStart")]
        [LocalizedParameter("pointEnd", "ScriptPointEnd")]
        public static SplitFaceResult ByTwoPoints(ISelection target, Point pointStart, Point pointEnd, SplitFaceOptions opts = null, ICommandInfo info = null)
        {
            if (opts == null)
            {
                opts = new SplitFaceOptions();
            }

            foreach (IDocObject docObj in ((IScriptSelection)target).Items)
            {
                if (!(docObj is IDesignFace))
                {
                    OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage("Selection does not contain all faces");
                    return new SplitFaceResult(false, info);
                }
            }
            IDesignBody designBody = null;
            foreach (IDocObject docObj in ((IScriptSelection)target).Items)
            {
                if (designBody == null)
                {
                    designBody = docObj.Parent as IDesignBody;
                    continue;
                }

                if (designBody != (docObj.Parent as IDesignBody))
                {
                    OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage("Faces do not all have the same parent");
                    return new SplitFaceResult(false, info);
                }
            }

            FaceSplitter? spt = null;
            List<FaceSplitter> additionalFaceSplitters = new List<FaceSplitter>();
            IDesignFace? inputFace = null;

            // Each selected face is tried in turn. The start point is sought on its edges, then
            // inside any selected face, and then the end point is sought on the edges of whichever
            // face matched. The loop stops at the first face that gives both points. For example,
            // with faces A and B, a start inside B and an end on an edge of B, the first pass
            // finds no edge of A and falls back to B's interior. It then finds the end on B's edge
            // and stops.
            foreach (IDocObject item in ((IScriptSelection)target).Items)
            {
                foreach (IDesignEdge designEdge in (item as IDesignFace).Edges)
                {
                    // check first point.  This is a bit janky.  We just find the first edge that the point satisfies
                    if (designEdge.Shape.Geometry.ContainsPoint(pointStart))
                    {
                        IEvaluation eval = (IEvaluation)WrapperHelper.RemoveWrapper((IDocObject)designEdge);
                        OblaLio.Geometry.Point3D p3d = pointStart.Unwrap("");
                        spt = new FaceSplitter(eval, p3d);
                        inputFace = item as IDesignFace;
                        break;
                    }
                }
                if (spt == null)
                {
                    // not on an edge, so check to see if the point is in the perimeter of a face
                    foreach (IDocObject docObj in ((IScriptSelection)target).Items)
                    {
                        // This fallback scans every selected face, not only the current one. So
                        // inputFace can be a different face from the one the outer loop is
                        // visiting.
                        if (((IDesignFace)(docObj as IDesignFace)).Shape.ContainsPoint(pointStart))
                        {
                            OblaLio.Geometry.Point3D p3d = pointStart.Unwrap("");
                            spt = new FaceSplitter(WrapperHelper.RemoveWrapper(docObj), p3d);
                            inputFace = docObj as IDesignFace;
                            break;
                        }
                    }
                }

                // found pointStart, check pointEnd
                if (spt != null)
                {
                    // The end point is checked only against edges of inputFace. An end point in
                    // the interior of the face is never accepted.
                    foreach (IDesignEdge designEdge in inputFace.Edges)
                    {
                        // check second point.  Also janky :)
                        if (designEdge.Shape.Geometry.ContainsPoint(pointEnd))
                        {
                            IEvaluation eval = (IEvaluation)WrapperHelper.RemoveWrapper((IDocObject)designEdge);
                            OblaLio.Geometry.Point3D p3d = pointEnd.Unwrap("");
                            additionalFaceSplitters.Add(new FaceSplitter(eval, p3d));
                            break;
                        }
                    }
                }

                // check to see if we found both points
                if (spt != null && additionalFaceSplitters.Count > 0)
                {
                    // Both points were found on one face. The loop stops so the later faces cannot
                    // replace the match.
                    break;
                }
                else
                {
                    // we found the start point but not the end point, need to restart
                    spt = null;
                    // A start point without a matching end point is discarded, so the next face
                    // starts its search from scratch.
                    inputFace = null;
                }
            }

            // This fails when no selected face yields both points, and also when the selection is
            // empty and the loop never runs.
            if (spt == null || additionalFaceSplitters.Count == 0)
            {
                OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage("Points do not lie on a single face's edge(s)");
                return new SplitFaceResult(false, info);
            }

            var previewCurves = new List<OblaLio.Geometry.ITrimmedCurve>();
            previewCurves.Clear();

            // The first splitter is the start point and the single additional splitter is the end
            // point. The part comes from inputFace, while the faces passed are every nominal face
            // in the target selection.
            var curvesArray = SplitFaceCommandHelper.GetPreviewCurves(SplitterType.FaceEdgeCurveSegment, (FaceSplitter)spt, additionalFaceSplitters, WrapperHelper.RemoveWrapper(inputFace).GetParent<OblaLio.IPart>(), new List<INominalFace>(OblaLio.Collections.Walk.Filter<INominalFace>(SelectionMethods.GetEvaluations(target))), false);

            previewCurves.AddRange(curvesArray);

            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            SplitCommandResults results = new SplitCommandResults();

            var executed = false;
            CommandInitializer? commandInitializer = null;
            // A subdivision face is split with SplitFacesCommandInitializer from the two splitters
            // directly. That path uses only this face and its grandparent (Parent.Parent). Any
            // other face is split by the computed preview curves across all the selected nominal
            // faces, with the make-curves flag set to false.
            var thisFace = WrapperHelper.RemoveWrapper(inputFace) as INominalFace;
            if (thisFace is not null && thisFace.ModelerFace is ISubDivFace)
            {
                commandInitializer = new SplitFacesCommandInitializer(new List<INominalFace> { thisFace }, SplitterType.FaceEdgeCurveSegment, (FaceSplitter)spt, additionalFaceSplitters, thisFace!.Parent!.Parent!, false);
            }
            else
            {
                commandInitializer = new SplitFacesByEdgePointsCommandInitializer(InteractionWindow.ActiveWindow,
                                                                                     new List<INominalFace>(OblaLio.Collections.Walk.Filter<INominalFace>(SelectionMethods.GetEvaluations(target))),
                                                                                     previewCurves,
                                                                                     false, results, info);
            }

            // Both initializers share the same exception handling as the other commands.
            // ArgumentException, direct or wrapped, reaches the caller, and anything else gives a
            // false result.
            try
            {
                executed = commandInitializer.Execute();
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (Exception ex)
            {
                if (ex.InnerException is ArgumentException)
                    throw ex.InnerException;
            }

            return new SplitFaceResult(executed, info);
        }

        /// <summary>
        /// This overload passes null options, so the options overload treats MakeCurves as false.
        /// </summary>
        public static SplitFaceResult ByCurves(ISelection target, ICollection<CurveSegment> splitCurves, ICommandInfo info = null)
        {
            return ByCurves(target, splitCurves, null, info);
        }

        /// <summary>
        /// Splits the specified faces by the specified curves
        /// </summary>
        /// <param name="target">The faces to be split</param>
        /// <param name="splitCurves">The curves to split with.  This should be a series of trimmed curves</param>
        /// <param name="opts"><see cref="SplitFaceOptions" /> options for how this command should be performed</param>
        /// <param name="info">Additional command information.</param>
        /// <returns><see cref="SplitFaceResult" /></returns>
        public static SplitFaceResult ByCurves(ISelection target, ICollection<CurveSegment> splitCurves, SplitFaceOptions? opts = null, ICommandInfo info = null)
        {
            var executed = false;
            // Non-face evaluations are filtered out. Unlike ByParametric, ByCutter and
            // ByTwoPoints, an empty result throws instead of posting a message and returning a
            // failed result.
            var inputFaces = new List<INominalFace?>(SelectionMethods.GetEvaluations(target).Select(eval => (eval as INominalFace))).Where(nomFace => nomFace != null).ToList();

            if (inputFaces.Count == 0)
            {
                throw new ArgumentException("No face selected to split");
            }

            // Get list of TrimmedCurve objects from CurveSegments
            var curves = new List<OblaLio.Geometry.ITrimmedCurve>(splitCurves.Select(tc => TrimmedCurve.Unwrap("splitCurves", tc)));

            // NOTE: use of a separate temp command info means no interactive Reshelve available
            var makeCurves = false;
            // When opts is null, makeCurves keeps its false default.
            if (opts != null)
            {
                makeCurves = opts.MakeCurves;
            }

            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            var results = new SplitCommandResults();
            // The filtered faces and the unwrapped curves go to the initializer. There is no
            // validation of a shared body or part, unlike the point and cutter commands.
            var thisSPC = new SplitFacesByEdgePointsCommandInitializer(InteractionWindow.ActiveWindow, inputFaces!, curves, makeCurves, results, info);
            try
            {
                // Exceptions follow the same rule as the other commands. ArgumentException, direct
                // or wrapped, is thrown, and any other exception leaves executed false.
                executed = thisSPC.Execute();
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (Exception ex)
            {
                if (ex.InnerException is ArgumentException)
                    throw ex.InnerException;
            }
            return new SplitFaceResult(executed, info);
        }

        /// <summary>
        /// Splits the specified faces by the specified curves
        /// </summary>
        /// <param name="target">The faces to be split</param>
        /// <param name="splitCurves">The curves to split with.  This should be a series of trimmed curves</param>
        /// <param name="opts"><see cref="SplitFaceOptions" /> options for how this command should be performed</param>
        /// <param name="info">Additional command information.</param>
        /// <returns><see cref="SplitFaceResult" /></returns>
        public static SplitFaceResult ByCurves(ISelection target, ICollection<OblaLio.Api.V23.Geometry.ITrimmedCurve> splitCurves, SplitFaceOptions? opts, ICommandInfo info = null)
        {
            // This overload repeats the CurveSegment overload for API trimmed curves. Faces are
            // filtered the same way, and an empty face list again throws ArgumentException.
            var executed = false;
            var inputFaces = new List<INominalFace?>(SelectionMethods.GetEvaluations(target).Select(eval => (eval as INominalFace))).Where(nomFace => nomFace != null).ToList();

            if (inputFaces.Count == 0)
            {
                throw new ArgumentException("No face selected to split");
            }

            // Each API curve is unwrapped into the internal trimmed curve type that the
            // initializer needs.
            var curves = new List<OblaLio.Geometry.ITrimmedCurve>(splitCurves.Select(tc => TrimmedCurve.Unwrap("splitCurves", tc)));

            // NOTE: use of a separate temp command info means no interactive Reshelve available
            var makeCurves = false;
            // As above, makeCurves stays false unless options are supplied.
            if (opts != null)
            {
                makeCurves = opts.MakeCurves;
            }

            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            var results = new SplitCommandResults();
            // The initializer receives the faces and the unwrapped curves, and the command runs
            // with the exception handling below.
            var thisSPC = new SplitFacesByEdgePointsCommandInitializer(InteractionWindow.ActiveWindow, inputFaces!, curves!, makeCurves, results, info);
            try
            {
                executed = thisSPC.Execute();
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (Exception ex)
            {
                if (ex.InnerException is ArgumentException)
                    throw ex.InnerException;
            }
            // The result pairs the execution outcome with the command info, which may be the
            // temporary one created above.
            return new SplitFaceResult(executed, info);
        }

        /// <summary>
        /// Splits the specified faces by the specified curves
        /// </summary>
        /// <param name="target">The faces to be split</param>
        /// <param name="splitCurves">The curves to split with.  This should be a series of trimmed curves</param>
        /// <param name="info">Additional command information.</param>
        /// <returns><see cref="SplitFaceResult" /></returns>
        public static SplitFaceResult ByCurves(ISelection target, ICollection<OblaLio.Api.V23.Geometry.ITrimmedCurve> splitCurves, ICommandInfo info = null)
        {
            // This delegates with null options, so MakeCurves is false.
            return ByCurves(target, splitCurves, null, info);
        }
    }
}
