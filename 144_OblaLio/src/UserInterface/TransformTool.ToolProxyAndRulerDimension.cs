/*
 * Moves transform-tool state into and out of a tool proxy, and reads and writes the value of the
 * dimension in focus. CanCreateToolProxy and CreateToolProxy apply the same tests: a selected
 * dimension stalker, a derived double value, a ruler dimension, or an anchor point with a point or
 * target. CreateToolProxy then converts anchors and frames from this tool's context into the
 * interaction context and passes them to TransformToolProxy.Create. RestoreFromToolProxy converts
 * back, recomputes the selection frame from the current selection and re-derives the handle frame
 * by mapping stored frames onto recomputed ones. For rotate handles a reference face or edge is
 * recorded by master id so restoring can measure how it moved.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.Numeric;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    internal partial class TransformTool : MoveableTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, IHasSmtToolPersonality, ICustomBackgroundRender, IHasToolOptions, IHasToolProxy, ITool, IUndoableState<TransformTool.UndoState>, ICustomCursor, IHasToolHints, OblaLio.Commands.IHasRulerDimension, ICustomUIDimensionSelectability, ITreeHandler, ICustomSortSelectionPostFilter, ISelectionPostFilter, IHasMinimalInfo, ICurveGroupTool
    {
        /// <summary>
        /// Side-effect-free version of the test in CreateToolProxy; the ruler condition here is
        /// only a null check on RulerDimension, whereas CreateToolProxy asks Tool.GetCreateProxy.
        /// </summary>
        public bool CanCreateToolProxy(IInteractionContext context)
        {
            var canCreate = DimensionStalkers.Any(stalker => stalker.IsDimensionSelected);
            if (context.CurrentDerivedValue is IDerivedValue<double>)
                canCreate = true;

            canCreate |= RulerDimension != null;

            // The anchor point only matters when nothing above already allowed creation; then
            // either an approximate point or a target is enough.
            if (AnchorPoint != null)
            {
                var approximatePoint = AnchorPoint.SelectionPoint.ApproximatePoint;
                var target = AnchorPoint.SelectionPoint.Target;

                if (!canCreate)
                    canCreate = approximatePoint != null || target != null;
            }

            return canCreate;
        }

        /// <summary>
        /// Returns false and creates no proxy when none of the creation conditions hold; otherwise
        /// it gathers handle, anchor, frame and symmetry data and hands it to
        /// TransformToolProxy.Create.
        /// </summary>
        public bool CreateToolProxy(IInteractionContext context, IStoredSelection storedSelection)
        {
            Point3D? anchorPoint = null;
            IEvaluation anchor = null;
            Point3D? rulerAnchorPoint;
            IEvaluation rulerAnchor;
            var translateAxis = HandleAxis.X;
            var isRotate = false;
            var rulerDimension = RulerDimension;
            // When a ruler dimension exists its parent is treated as the handle, otherwise the
            // active handle is; this choice decides whether translate or rotate data is recorded
            // below.
            var uiObject = rulerDimension == null ? ActiveHandle : rulerDimension.Parent;

            var canCreate = DimensionStalkers.Any(stalker => stalker.IsDimensionSelected);

            var currentDerivedValue = context.CurrentDerivedValue as IDerivedValue<double>;
            if (currentDerivedValue != null)
                canCreate = true;

            // Besides widening canCreate, GetCreateProxy fills rulerAnchor and rulerAnchorPoint,
            // which are converted into the target context further down.
            canCreate |= Tool.GetCreateProxy(rulerDimension, out rulerAnchor, out rulerAnchorPoint);

            var translateHandle = uiObject as TranslateHandle;
            var rotateHandle = uiObject as RotateHandle;
            var rotateMasterEvalId = default(int?);
            IFrame rotateFrame = null;

            // A translate handle contributes only its axis; a rotate handle contributes its axis,
            // sets isRotate and may add a reference entity id and frame.
            if (translateHandle != null)
            {
                translateAxis = translateHandle.HandleAxis;
                isRotate = false;
            }
            else if (rotateHandle != null)
            {
                // When no rotate face is found, rotateMasterEvalId and rotateFrame stay null, but
                // the axis and isRotate are still set after this block.
                if (TryGetBestRotateFace(storedSelection, rotateHandle, out var nomFace))
                {
                    var surfaceDirection = SurfaceDirection(((IHasSurface)nomFace.ModelerFace).Surface);

                    //Rotate vectors parrallel to the face plane.
                    if (surfaceDirection.IsParallelTo(rotateHandle.Direction))
                    {
                        // The face direction is parallel to the rotate direction here, so the
                        // longest alive edge becomes the reference. GetLongestEdge returns null
                        // when no alive edge exists, and then no reference is stored.
                        var longestEdge = GetLongestEdge(nomFace.Edges);
                        if (longestEdge != null)
                        {
                            // The master's id is stored rather than the occurrence's, because
                            // TryGetEvaluationById compares master ids when the proxy is restored.
                            var nomEdge = (INominalEdge)Occurrence.GetMaster(longestEdge);
                            rotateMasterEvalId = nomEdge.Id.Value;
                            // GetEdgeFrame returns null when the face direction is parallel to the
                            // edge tangent, so the id can be set while rotateFrame stays null.
                            rotateFrame = GetEdgeFrame(nomEdge.ModelerEdge, surfaceDirection);
                        }
                    }
                    else
                    {
                        //Save master object for look up in restoring proxy.
                        var nomSurface = Occurrence.GetMaster(nomFace);
                        rotateMasterEvalId = nomSurface.Id.Value;
                        //Rotate vectors not parrallel to the face plane.
                        rotateFrame = GetSurfaceFrame(((IHasSurface)nomFace.ModelerFace).Surface, ((IDesignFace)nomFace).ModelerFace.IsReversed);
                    }
                }

                // Runs whether or not a reference face was found.
                translateAxis = rotateHandle.HandleAxis;
                isRotate = true;
            }

            if (AnchorPoint != null)
            {
                anchorPoint = AnchorPoint.SelectionPoint.ApproximatePoint;
                anchor = AnchorPoint.SelectionPoint.Target;

                // Same anchor rule as in CanCreateToolProxy.
                if (!canCreate)
                    canCreate = anchorPoint != null || anchor != null;
            }

            if (canCreate)
            {
                var placeFreedom = PlacementFreedomType.None;

                // The converter moves an evaluation from this tool's context to the window and
                // then into the target context; transform composes the same two steps for points
                // and frames.
                Converter<IEvaluation, IEvaluation> converter = eval =>
                context.ConvertToContext(CurrentContext.ConvertToWindow(eval));

                var transform = context.TransformToContext * CurrentContext.TransformToWindow;
                // item is the selection frame and item2 the handle frame, both still in this
                // tool's context until they are transformed below.
                var item = GetSelectionFrame(HandleFrame, ref placeFreedom, null, out var transformationToModel);
                var item2 = HandleFrame;
                IPlane symmetricalPlaneTifForTranslate = null;
                IFrame symmetricalFrameFSForTranslate = null;

                // For a symmetric translate, the mirror plane passes through the anchor point, or
                // the handle origin when there is none, with the translate direction as its
                // normal. Evaluations classified FRONT of that plane are passed to
                // GetSelectionFrame to get a second frame that is stored with the proxy.
                if (moveSymmetric && translateHandle != null)
                {
                    symmetricalPlaneTifForTranslate = new Plane(anchorPoint ?? item2.Origin, translateHandle.Direction);
                    var evaluationsSymmetricInfo = SymmetricMoveHelper.GetEvaluationsSymmetricInfo(selectionCache.Selection, symmetricalPlaneTifForTranslate);
                    var symmetricalFrontSideRejectedEvaluations = new List<IEvaluation>();

                    foreach (var item4 in evaluationsSymmetricInfo)
                    {
                        if (item4.Value == SymmetricMoveHelper.SymmetricSide.FRONT)
                            symmetricalFrontSideRejectedEvaluations.Add(item4.Key);
                    }

                    // This call overwrites transformationToModel from the first GetSelectionFrame
                    // call.
                    symmetricalFrameFSForTranslate = GetSelectionFrame(HandleFrame, ref placeFreedom, symmetricalFrontSideRejectedEvaluations, out transformationToModel);
                }

                // Each anchor value is converted only when present, so a null target or missing
                // point stays unset in the proxy.
                if (anchor != null)
                    anchor = converter(anchor);

                if (anchorPoint.HasValue)
                    anchorPoint = (transform * anchorPoint.Value);

                if (rulerAnchor != null)
                    rulerAnchor = converter(rulerAnchor);

                if (rulerAnchorPoint.HasValue)
                    rulerAnchorPoint = (transform * rulerAnchorPoint.Value);

                if (item != null)
                    item = item.CreateTransformedCopy(transform);

                // item2 is reassigned to the transformed copy, so the HandleFrame property itself
                // is not reassigned here.
                if (item2 != null)
                    item2 = item2.CreateTransformedCopy(transform);

                // An accurate mass-center frame is recorded only when every selected item is a
                // nominal body, because the filtered count must equal the full count. Only the
                // first body is measured. Example: two bodies and one face gives counts 2 and 3,
                // so no frame is stored.
                IFrame accurateMassCenterFrame = null;

                var filteredSelection = this.SelectionCache.Selection.Filter<IEvaluation, INominalBody>();

                if (filteredSelection.Count == this.SelectionCache.Selection.Count)
                {
                    var firstNominalBody = (INominalBody)filteredSelection.GetFirstMember<INominalBody>();
                    var body = NominalMassProperties.TryCreate(firstNominalBody, onlyAccurateData: true);

                    if (body.HasValue)
                        accurateMassCenterFrame = body.Value.VolumeOrAreaProperties.Frame;
                }

                // The radial flag is derived from whether radialMoveInformation is non-null.
                TransformToolProxy.Create(storedSelection, anchor, anchorPoint, rulerAnchor, rulerAnchorPoint, currentDerivedValue, translateAxis, isRotate, item, item2, flipX, flipY, moveSymmetric, symmetricalPlaneTifForTranslate, symmetricalFrameFSForTranslate, rotateMasterEvalId, rotateFrame, radialMoveInformation != null, userSetDirection, accurateMassCenterFrame, true);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gathers candidate faces from the primary selection survivors: directly selected faces
        /// other than TransformedFace, every face of a selected body, and every face of every body
        /// under a selected component. Returns false when there is no candidate. It then picks the
        /// face whose surface direction gives the smallest absolute dot product with the rotate
        /// axis. Example: a face normal along the axis gives 1 and a face normal across it gives 0,
        /// so the second face wins.
        /// </summary>
        public bool TryGetBestRotateFace(IStoredSelection storedSelection, RotateHandle rotateHandle, out INominalFace rotateNomFace)
        {
            rotateNomFace = null;

            bool allNomFaces = false;
            // A set, so a face that is both selected and part of a selected body is counted once.
            var faceAndEdges = new Set<INominalFace>();
            foreach (var nominal in storedSelection.GetSelectionSurvivors(SelectionBucket.Primary))
            {
                if (nominal is INominalFace face && !(nominal is TransformedFace))
                {
                    allNomFaces = false;
                    faceAndEdges.Add(face as INominalFace);
                }
                else if (nominal is INominalBody)
                {
                    var body = nominal as INominalBody;
                    faceAndEdges.AddRange(body.Faces);
                }
                else if (nominal is IComponent)
                {
                    foreach (var body in (nominal as IComponent).Source.WalkAllBodies)
                    {
                        faceAndEdges.AddRange(body.Faces);
                    }
                }
            }

            if (allNomFaces || faceAndEdges.IsEmpty())
                return false;

            var handleDirection = rotateHandle.Axis.Direction;
            double cos45 = 0.707;
            var parrallelCosFaces = new Set<INominalFace>();
            INominalFace normalFace = null;
            // minCos starts at 2, above any absolute cosine of unit vectors, so the first face is
            // always taken; the strict comparison keeps the earlier face on ties.
            double minCos = 2;

            foreach (var face in faceAndEdges)
            {
                var cos = Math.Abs(Vector.Dot(SurfaceDirection(((IHasSurface)face.ModelerFace).Surface), handleDirection));

                if (cos < cos45)
                {
                    parrallelCosFaces.Add(face);
                }
                if (cos < minCos)
                {
                    normalFace = face;
                    minCos = cos;
                }
            }

            rotateNomFace = normalFace ?? normalFace;

            return rotateNomFace != null;
        }

        /// <summary>
        /// Returns null for a null or empty collection and when no edge is alive. The result ==
        /// null test accepts the first alive edge even at length 0, and ties keep the earlier edge.
        /// </summary>
        private INominalEdge GetLongestEdge(ICollection<INominalEdge> nomEdges)
        {
            if (nomEdges == null || nomEdges.Count == 0)
                return null;

            INominalEdge result = null;
            double maxLength = 0;

            foreach (var nomEdge in NominalHelper.GetAliveNomEdges(nomEdges))
            {
                var length = nomEdge.ModelerEdge.Length;

                if (result == null || length>maxLength)
                {
                    result = nomEdge;
                    maxLength = length;
                }
            }

            return result;
        }

        /// <summary>
        /// Builds a frame at the edge midpoint with X along the tangent at proportion 0.5 and Y
        /// taken from dirY made perpendicular to that tangent. Returns null when dirY is parallel
        /// to the tangent, since no perpendicular part is left.
        /// </summary>
        private IFrame GetEdgeFrame(OblaLio.Modeler.IEdge edge, Direction dirY)
        {
            var edgeTangent = edge.EvalProportion(0.5).Tangent;

            if (dirY.IsParallelTo(edgeTangent))
                return null;

            if(!dirY.IsPerpendicularTo(edgeTangent))
            {
                // Crossing tangent with dirY and then the result with the tangent gives the part
                // of dirY perpendicular to the tangent, in the same sense as dirY: for a unit
                // tangent t, (t × d) × t = d − t(t·d).
                var newDirY = Vector.Cross(edgeTangent, dirY);
                newDirY = Vector.Cross(newDirY.Direction, edgeTangent);
                dirY = newDirY.Direction;
            }

            return new Frame(edge.MidPoint, edgeTangent, dirY);
        }

        /// <summary>
        /// Evaluates the surface at the range start of a periodic parameter and at the range
        /// midpoint otherwise. Example: a non-periodic range 0 to 10 gives 5, a periodic range
        /// gives its start. X is the U-curve tangent there and Y is normal × X, negated for
        /// reversed faces so the frame follows face orientation.
        /// </summary>
        private IFrame GetSurfaceFrame(ISurface surface, bool isReversed)
        {
            var uParamSurface = ((IHasSurface)surface).ParameterizationU;
            var vParamSurface = ((IHasSurface)surface).ParameterizationV;

            var uvStart = uParamSurface.IsPeriodic ? uParamSurface.Range.Start : (uParamSurface.Range.Start + uParamSurface.Range.End) / 2;
            var vvStart = vParamSurface.IsPeriodic ? vParamSurface.Range.Start : (vParamSurface.Range.Start + vParamSurface.Range.End) / 2;
            var evaluation = ((IHasSurface)surface).Evaluate(new ParamUV(uvStart, vvStart));

            var normal = evaluation.Normal;
            var dirZ = ((IHasSurface)surface).GetUParamCurve(vvStart).Evaluate(uvStart).Tangent;
            var cross = Vector.Cross(normal, dirZ).Direction;
            return new Frame(evaluation.Point, dirZ, isReversed ? -cross : cross);
        }

        /// <summary>
        /// Planar geometry yields the plane direction, axial geometry the axis direction, and any
        /// other surface the normal at the same parameter choice used by GetSurfaceFrame.
        /// </summary>
        private static Direction SurfaceDirection(ISurface surface)
        {
            var plane = ((IHasGeometry)surface).GetGeometry<IHasPlaneGeometry>();
            if (plane != null)
                return plane.Direction;
            var axis = ((IHasGeometry)surface).GetGeometry<IHasAxisGeometry>();
            if (axis != null)
                return axis.Direction;

            var uParamSurface = ((IHasSurface)surface).ParameterizationU;
            var vParamSurface = ((IHasSurface)surface).ParameterizationV;
            var uvStart = uParamSurface.IsPeriodic ? uParamSurface.Range.Start : (uParamSurface.Range.Start + uParamSurface.Range.End) / 2;
            var vvStart = vParamSurface.IsPeriodic ? vParamSurface.Range.Start : (vParamSurface.Range.Start + vParamSurface.Range.End) / 2;
            return ((IHasSurface)surface).Evaluate(new ParamUV(uvStart, vvStart)).Normal;
        }

        /// <summary>
        /// Reverses CreateToolProxy: converts proxy frames into this tool's context, recomputes
        /// frames from the current selection and sets HandleFrame, flips, anchors and dimension
        /// focus. Returns early when the proxy is not a TransformToolProxy or no selection frame
        /// can be computed.
        /// </summary>
        public void RestoreFromToolProxy(IInteractionContext context, IToolProxy toolProxy)
        {
            var proxy = toolProxy as TransformToolProxy;
            if (proxy == null)
                return;

            // The converter and transform run in the opposite direction to CreateToolProxy, from
            // the interaction context through the window into this tool's context.
            Converter<IEvaluation, IEvaluation> converter = eval => this.CurrentContext.ConvertToContext(context.ConvertToWindow(eval));
            var transform = this.CurrentContext.TransformToContext * context.TransformToWindow;
            var handlePoint = proxy.HandleFrame;
            if (handlePoint != null)
                handlePoint = handlePoint.CreateTransformedCopy(transform);
            var selectedFrame = proxy.SelectionFrame;
            if (selectedFrame != null)
                selectedFrame = selectedFrame.CreateTransformedCopy(transform);
            var placeFreedom = PlacementFreedomType.None;
            // Radial mode is set, and secondary selection modes cleared, before the selection
            // frame is computed.
            if (proxy.IsRadialMove)
            {
                this.AltSelectMode = TransformSelectMode.RadialAxis;
                this.selectionCache.ClearSecondarySelectionModes();
            }
            Transformations transformationToModel;
            // Uses the restored handle frame, not the tool's current HandleFrame, as the basis of
            // the selection frame.
            var selectionFrame = this.GetSelectionFrame(handlePoint, ref placeFreedom, null, out transformationToModel);
            if (selectionFrame == null)
                return;

            // For a rotate proxy with a principal frame, the selection frame's axes are turned by
            // the mapping from the stored principal frame to the current accurate mass-center
            // frame while its origin is kept. The same every-item-is-a-body rule as in
            // CreateToolProxy applies.
            if (proxy.IsRotate && proxy.PrincipalFrame != null)
            {
                var filteredSelection = this.SelectionCache.Selection.Filter<IEvaluation, INominalBody>();

                if (filteredSelection.Count == this.SelectionCache.Selection.Count)
                {
                    var firstNominalBody = (INominalBody)filteredSelection.GetFirstMember<INominalBody>();
                    var body = NominalMassProperties.TryCreate(firstNominalBody, onlyAccurateData: true);

                    if (body.HasValue)
                    {
                        var acc_selection = new Frame(selectionFrame, Matrix.CreateTransformFromFrameToFrame(proxy.PrincipalFrame, body.Value.VolumeOrAreaProperties.Frame));
                        selectionFrame = new Frame(selectionFrame.Origin, acc_selection.DirX, acc_selection.DirY);
                    }
                }
            }

            // selectionFrameMson is the frame used below as the current counterpart of the stored
            // selection frame.
            var selectionFrameMson = selectionFrame.CreateTransformedCopy(transform);
            if (proxy.IsRadialMove)
                this.UpdateRadialMoveAxis(this.Window, TransformSelectMode.RadialAxis);
            this.HandleFrame = handlePoint;
            this.moveSymmetric = proxy.IsMoveSymmetric;

            // The proxy's symmetric plane is moved to the origin of the recomputed selection frame
            // before its plane is read.
            if (selectionFrameMson != null)
                proxy.SetSymmetricPlaneOrigin(selectionFrameMson.Origin);

            var symmetricalPlaneTifForTranslate = proxy.SymmetricPlaneInTranslate;
            var symmetricalFrameFS = proxy.SymmetricFrameInFrontSide;
            IFrame symmetricalFrameFsForTranslateMoved = null;

            // The FRONT-side frame is recomputed only for a symmetric move with both a stored
            // plane and a stored frame, and only when at least one evaluation lies on the FRONT
            // side. It uses HandleFrame, which was just set to handlePoint.
            if ((this.moveSymmetric && symmetricalPlaneTifForTranslate != null) && symmetricalFrameFS != null)
            {
                var evaluationsSymmetricInfo = SymmetricMoveHelper.GetEvaluationsSymmetricInfo(selectionCache.Selection, symmetricalPlaneTifForTranslate);
                var symmetricalFrontSideRejectedEvaluations = new List<IEvaluation>();
                foreach (var pair in evaluationsSymmetricInfo)
                {
                    if (pair.Value == SymmetricMoveHelper.SymmetricSide.FRONT)
                        symmetricalFrontSideRejectedEvaluations.Add(pair.Key);
                }

                if (symmetricalFrontSideRejectedEvaluations.Count > 0)
                    symmetricalFrameFsForTranslateMoved = this.GetSelectionFrame(HandleFrame, ref placeFreedom, symmetricalFrontSideRejectedEvaluations, out transformationToModel);
            }

            var rotateEvaluationFrame = proxy.RotateEvaluationFrame;
            IFrame rotateEvaluationFrameMoved = null;

            // For a rotate proxy, the reference entity is looked up by master id; a face frame is
            // rebuilt with GetSurfaceFrame and an edge frame with GetEdgeFrame using the stored Y
            // direction. The stored origin then replaces the new one, so only the change in
            // orientation is measured.
            if (proxy.IsRotate)
            {
                if (proxy.RotateEvaluationId.HasValue && rotateEvaluationFrame != null)
                {
                    if (this.TryGetEvaluationById(selectionCache.Selection, proxy.RotateEvaluationId.Value, out var evaluation))
                    {
                        if (evaluation is INominalFace face)
                            rotateEvaluationFrameMoved = GetSurfaceFrame(((IHasSurface)face.ModelerFace).Surface, face.IsReversed);

                        if (evaluation is INominalEdge edge)
                            rotateEvaluationFrameMoved = GetEdgeFrame(edge.ModelerEdge, rotateEvaluationFrame.DirY);

                        if (rotateEvaluationFrameMoved != null)
                            rotateEvaluationFrameMoved = new Frame(rotateEvaluationFrame.Origin, rotateEvaluationFrameMoved.DirX, rotateEvaluationFrameMoved.DirY);
                    }
                }
            }

            // Precedence: change of the symmetric FRONT frame, then change of the rotate reference
            // frame, then change of the selection frame. When none applies, HandleFrame stays as
            // handlePoint.
            if (handlePoint != null && symmetricalFrameFS != null && symmetricalFrameFsForTranslateMoved != null)
            {
                this.HandleFrame = new Frame(handlePoint, Matrix.CreateTransformFromFrameToFrame(symmetricalFrameFS, symmetricalFrameFsForTranslateMoved));
            }
            else if (proxy.IsRotate && rotateEvaluationFrame != null && rotateEvaluationFrameMoved != null)
            {
                // The handle keeps its origin and only takes on the rotation of the reference
                // entity.
                var origin = handlePoint.Origin;
                var newFrame = new Frame(handlePoint, Matrix.CreateTransformFromFrameToFrame(rotateEvaluationFrame, rotateEvaluationFrameMoved));
                this.HandleFrame = new Frame(origin, newFrame.DirX, newFrame.DirY);
            }
            else if (handlePoint != null && selectedFrame != null && selectionFrameMson != null)
            {
                // A user-set direction or an anchored translate moves the handle by the change of
                // selection origin only. Example: a selection moved by (10,0,0) shifts the handle
                // by (10,0,0) with unchanged axes. Otherwise the full frame-to-frame mapping also
                // turns the handle.
                if (proxy.UserSetDirection || (proxy.AnchorPoint.HasValue && !proxy.IsRotate))
                    this.HandleFrame = new Frame(handlePoint, Matrix.CreateTranslation(((IHasOrigin)selectionFrameMson).Origin - ((IHasOrigin)selectedFrame).Origin));
                else
                    this.HandleFrame = new Frame(handlePoint, Matrix.CreateTransformFromFrameToFrame(selectedFrame, selectionFrameMson));
            }

            // When the proxy had no selection frame but one exists now, the command named
            // "ImportComponentGroups" is executed and its delegate waits for the journal task.
            if (handlePoint != null && selectedFrame == null && selectionFrameMson != null)
            {
                UICommand validatedUiCommand = UICommandHelper.GetValidatedUICommand("ImportComponentGroups");
                this.Session.ExecuteCommand(validatedUiCommand.Text, delegate
                {
                    this.Session.JournalWaitForTask();
                });
            }

            this.flipX = proxy.FlipX;

            this.flipY = proxy.FlipY;

            // ProxyHandleUpdate runs here and again after an anchor is restored; handleCenter is
            // cleared before the second call.
            this.ProxyHandleUpdate(proxy);

            // The anchor is restored only when the proxy has both a point and a target and the
            // tool has an anchor point object to receive them.
            if (proxy.AnchorPoint.HasValue && proxy.Anchor != null && this.AnchorPoint != null)
            {
                IEvaluation eval = converter(proxy.Anchor);
                var local_transform = transform;
                var point = local_transform * proxy.AnchorPoint.Value;
                this.AnchorPoint.SelectionPoint = new SelectionPoint(eval, point, null);
                this.handleCenter = null;
                this.ProxyHandleUpdate(proxy);
            }

            var stalkerSelected = false;

            // Each selected stalker receives focus in turn; whether any was selected is passed on
            // to ConfigureRulerDimension.
            foreach (var dimensionStalker in DimensionStalkers)
            {
                if (dimensionStalker.IsDimensionSelected)
                {
                    Window.RootUIObject.SetFocus(dimensionStalker);
                    stalkerSelected = true;
                }
            }

            // With a ruler dimension, the proxy's symmetric end point is updated and the ruler is
            // configured from the proxy. Without one, handles are reset, the alternate mode is
            // cleared and the previously focused handle is selected again.
            if (RulerDimension != null)
            {
                var isNamedSelection = proxy.Parent is INamedSelection;
                proxy.UpdateEndPointInSymmetricMove();
                Tool.ConfigureRulerDimension(proxy, handlePoint == null ? null : new Point3D?(handlePoint.Origin), transform, converter, this.RulerDimension, stalkerSelected, isNamedSelection);
            }
            else
            {
                IInteractionHandler focusedHandle = this.FocusedHandle;
                this.ResetHandles();
                this.AltSelectMode = TransformSelectMode.None;
                this.UpdateSelectedHandle(focusedHandle);
            }

            this.setupFromProxy = true;
            if (!this.Session.IsJournalRunning)
                return;
        }

        /// <summary>
        /// Scans TransformHandles on every access and returns the ruler dimension of the first
        /// TrackTransformHandle that has one, or null. CreateToolProxy reads it once into a local;
        /// other methods read it more than once.
        /// </summary>
        private HandleUIDimension RulerDimension
        {
            get
            {
                foreach (var item in TransformHandles.Filter<TrackTransformHandle>())
                {
                    var rulerDimension = item.RulerDimension;
                    if (rulerDimension != null)
                    {
                        return rulerDimension;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Widens the search with the faces and edges of selected bodies, of every body under
        /// selected components, and the edges of selected faces, then compares master ids. On the
        /// first match it returns that entity's aliveness, so a match that is no longer alive
        /// returns false with outEval still set.
        /// </summary>
        private bool TryGetEvaluationById(ICollection<IEvaluation> selections, int evalId, out IEvaluation outEval)
        {
            outEval = null;
            if (selections == null || selections.Count == 0)
                return false;

            Set<IEvaluation> collection = new Set<IEvaluation>();

            foreach (var nomEval in selections)
            {
                collection.Add(nomEval);

                //Gets faces and edges from component or body and add to check the id list.
                if (nomEval is INominalBody)
                {
                    var body = nomEval as INominalBody;
                    collection.AddRange(body.Faces);
                    collection.AddRange(body.Edges);
                }
                else if (nomEval is IComponent)
                {
                    foreach(var body in (nomEval as IComponent).Source.WalkAllBodies)
                    {
                        collection.AddRange(body.Faces);
                        collection.AddRange(body.Edges);
                    }
                }
                else if (nomEval is INominalFace)
                {
                    var face = nomEval as INominalFace;
                    collection.AddRange(face.Edges);
                }
            }

            foreach(var eval in collection)
            {
                var masterId = Occurrence.GetMaster(eval).Id;
                if (masterId.Value == evalId)
                {
                    outEval = eval;
                    return NominalHelper.IsAlive(outEval);
                }
            }

            return false;
        }

        /// <summary>
        /// The first selected stalker decides: if it has no value the method fails without falling
        /// back to the ruler dimension. The ruler dimension is used only when no stalker is
        /// selected.
        /// </summary>
        public bool TryGetDimensionValue(out double value, out ValueInfo valueInfo)
        {
            foreach (var dimensionStalker in DimensionStalkers)
            {
                if (dimensionStalker.IsDimensionSelected)
                {
                    var val = dimensionStalker.Value;
                    if (!val.HasValue)
                        return TryGetHelper.Failed(out value, out valueInfo);

                    value = val.Value;
                    valueInfo = dimensionStalker.ValueInfo;
                    return true;
                }
            }

            var rulerDimension = RulerDimension;
            if (rulerDimension != null)
            {
                value = rulerDimension.Value;
                valueInfo = rulerDimension.ValueInfo;
                return true;
            }
            return TryGetHelper.Failed(out value, out valueInfo);
        }

        /// <summary>
        /// Same precedence as TryGetDimensionValue: only the first selected stalker is set, and the
        /// ruler dimension only when no stalker is selected. Returns false when neither exists.
        /// </summary>
        public bool SetDimensionValue(double value)
        {
            foreach (var dimensionStalker in DimensionStalkers)
            {
                if (dimensionStalker.IsDimensionSelected)
                {
                    dimensionStalker.SetValue(value);
                    return true;
                }
            }

            var rulerDimension = RulerDimension;
            if (rulerDimension != null)
            {
                rulerDimension.SetDimensionValue(value);
                return true;
            }
            return false;
        }

        /// <summary>
        /// False when any pattern scheme focuses a pattern or count dimension. Otherwise true when
        /// any stalker shows a minimum-distance value, and failing that true only when a ruler
        /// dimension has a start anchor selection.
        /// </summary>
        public bool ShowDimensionActionButton
        {
            get
            {
                if (patternDimensioningSchemeManager != null && patternDimensioningSchemeManager.PatternDimSchemes.Any())
                {
                    foreach (var patternDimScheme in patternDimensioningSchemeManager.PatternDimSchemes)
                    {
                        if (patternDimScheme.FocusedDimension is PatternUIDimension || patternDimScheme.FocusedDimension is CountUIDimension)
                        {
                            return false;
                        }
                    }
                }

                if (DimensionStalkers.Any(stalker=> stalker.ValueInfo is OblaLio.MinDistanceBetweenObjectsDerivedValue.MinDistanceValueInfo))
                {
                    return true;
                }

                var anchorSelection = RulerDimension?.StartAnchorSelection;

                return anchorSelection != null;
            }
        }
    }
}
