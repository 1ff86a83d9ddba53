/*
 * Draws the transform tool's extra visuals after the base rendering and decides which picked
 * objects the tool accepts. Render adds ghost axis arrows at the cursor line or at a previewed
 * orientation, mirrored arrows with a ghost plane for symmetric moves, highlights of objects
 * matched for a radial move, and optionally greyed arrows for disabled translate handles. IsValid
 * routes a target by dynamic-plane mode, tool mode and the window's section mode, and lets the
 * selected handle's own filter decide while that handle is in a mouse operation. Tree clicks and
 * the super-sketch checks read the window's transform selection cache, and one of them trims the
 * current selection in place before later checks read it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.Sketch;
using Color = System.Drawing.Color;
using Keys = System.Windows.Forms.Keys;

namespace OblaLio.UserInterface
{
    internal partial class TransformTool : MoveableTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, ICustomBackgroundRender, ICustomCursor, IHasMinimalInfo, IHasSmtToolPersonality, IHasToolOptions, IHasToolProxy, ISelectionPostFilter, ITool, ITreeHandler,
        IUndoableState<TransformTool.UndoState>, ICustomSortSelectionPostFilter, IHasToolHints, IHasRulerDimension, ICurveGroupTool, ICustomUIDimensionSelectability
    {
        /// <summary>
        /// Draws one arrow per translate handle at the given frame's origin. Each arrow points
        /// along the frame axis that matches the handle's axis, not along the handle's own
        /// direction. Callers pass either a frame projected onto the cursor line or the previewed
        /// orientation, so the arrows show where the axes would sit.
        /// </summary>
        private void RenderGhostArrows(IGraphics render, IFrame frame, bool highLight)
        {
            var handleList = new List<TranslateHandle>();
            foreach (var handle in Handles)
            {
                var translateHandle = handle as TranslateHandle;
                if (translateHandle != null) handleList.Add(translateHandle);
            }
            // With zero or one translate handle nothing is drawn, so a lone single-axis handle
            // never gets ghost arrows.
            if (handleList.Count <= 1)
                return;

            foreach (var handle in handleList)
            {
                if (handle == null)
                    continue;

                Direction dir;
                // X and Y directions may be reversed by ShouldFlip, while Z is used as it is. A
                // handle on any other axis is skipped, because no direction is assigned for it.
                switch (handle.HandleAxis)
                {
                    case HandleAxis.X:
                        dir = frame.DirX;
                        if (ShouldFlip(dir))
                        {
                            dir = -dir;
                        }
                        break;
                    case HandleAxis.Y:
                        dir = frame.DirY;
                        if (ShouldFlip(dir))
                        {
                            dir = -dir;
                        }
                        break;
                    case HandleAxis.Z:
                        dir = frame.DirZ;
                        break;
                    default:
                        continue;
                }

                // Each graphics returned for the handle's context gets its own arrow. In
                // fly-through views the origin must map to a screen point or that graphics is
                // skipped. The pixel size is then measured at the origin, so the arrow is scaled
                // for that view at that spot.
                foreach (var pair in NativeContextHelper.GetTransformedGraphics(handle.CurrentContext, render))
                {
                    if (pair.Second.FlyThrough)
                    {
                        // TryGetScreenPoint takes the point by ref, so a local is passed; only its
                        // success result decides whether this graphics is drawn.
                        var p = frame.Origin;
                        if (!pair.Second.TryGetScreenPoint(ref p))
                            continue;
                    }
                    var size = pair.Second.GetPixelSize(frame.Origin);
                    handle.RenderArrow(pair.Second, size, highLight, frame.Origin, dir, true);
                }
            }
        }

        /// <summary>
        /// Draws each translate handle's arrow mirrored across the symmetric plane, and draws one
        /// ghost plane, but only when symmetric move is enabled and a plane is set. Like the other
        /// ghost arrows, it needs at least two translate handles.
        /// </summary>
        private void RenderGhostSymmetricArrows(IGraphics render, bool highLight)
        {
            if (!transformCommand.EnableSymmetricMove || transformCommand.SymmetricPlane == null)
                return;

            var handleList = new List<TranslateHandle>();
            foreach (var handle in Handles)
            {
                var translateHandle = handle as TranslateHandle;
                if (translateHandle != null) handleList.Add(translateHandle);
            }
            if (handleList.Count <= 1)
                return;

            var firstArrow = true;
            foreach (var handle in handleList)
            {
                if (handle == null)
                    continue;

                // While dragging, the handle's rest location and direction are carried through its
                // tool and dragging transforms, so the mirrored arrow follows the live position;
                // when idle the identity leaves them as they are.
                var transformationMatrix = IsDragging
                   ? handle.ToolTransformation * handle.DraggingTransformation
                   : Matrix.Identity;

                var point = (transformationMatrix * handle.Location).Mirror(transformCommand.SymmetricPlane);
                var dir = (transformationMatrix * handle.Direction).Mirror(transformCommand.SymmetricPlane);

                foreach (var pair in NativeContextHelper.GetTransformedGraphics(handle.CurrentContext, render))
                {
                    // In minimal move-widget mode the mirrored arrows are suppressed, but the
                    // ghost plane below is still drawn.
                    if (!GraphicsSceneContext.MinimalMoveWidget)
                    {
                        handle.RenderArrow(pair.Second, pair.Second.PixelSize, highLight, point, dir, true);
                    }

                    // The flag makes the ghost plane appear exactly once per call, however many
                    // handles and graphics there are, and it uses the first handle's length and
                    // mirrored point.
                    if (firstArrow)
                    {
                        firstArrow = false;

                        // The plane is drawn at half the handle's line length; for example, a line
                        // length of 40 gives a ghost plane of size 20.
                        var ghostLength = TranslateHandle.GetLineLength(handle.Length, render, pair.Second.PixelSize);
                        // This plane keeps the symmetric plane's orientation, but its origin is
                        // the mirrored point projected onto it, so the ghost appears at the foot
                        // of the mirrored handle rather than at the plane's own origin.
                        var plane = new Plane(transformCommand.SymmetricPlane.ProjectPoint(point).Point, transformCommand.SymmetricPlane.Direction);
                        RotateToolHandle.RenderGhostPlane(render, plane, ghostLength * .5);
                    }
                }
            }
        }

        /// <summary>
        /// Redraws each disabled translate handle as an arrow at its current position, moved by the
        /// drag transforms while dragging. Highlight is always passed as false whatever highLight
        /// is, and the final argument is false, unlike the ghost arrows. Render calls it only when
        /// the sheet-metal grey-out option is on.
        /// </summary>
        private void RenderDisableHandles(IGraphics render, bool highLight)
        {
            foreach(var handle in Handles)
            {
                var translateHandle = handle as TranslateHandle;
                if (translateHandle == null)
                    continue;


                // Enabled handles get nothing here; only disabled ones are drawn by this method.
                if(translateHandle.IsEnabled == false)
                {
                    var transformationMatrix = IsDragging
                    ? translateHandle.ToolTransformation * translateHandle.DraggingTransformation
                    : Matrix.Identity;
                    var handlePoint = transformationMatrix * translateHandle.Location;
                    var handleDir = transformationMatrix * translateHandle.Direction;

                    foreach (var pair in NativeContextHelper.GetTransformedGraphics(translateHandle.CurrentContext, render))
                    {
                        // The fly-through visibility test and the pixel size both use the handle's
                        // own transformed point, not a frame origin.
                        if (pair.Second.FlyThrough)
                        {
                            var p = handlePoint ;
                            if (!pair.Second.TryGetScreenPoint(ref p))
                                continue;
                        }
                        var size = pair.Second.GetPixelSize(handlePoint);
                        translateHandle.RenderArrow(pair.Second, size, false, handlePoint, handleDir, false);
                    }
                }
            }
        }

        /// <summary>
        /// Highlights every object matched for a radial move in turquoise, drawn transparent with
        /// an opaque silhouette. Faces are drawn directly. Bodies, holes and sheet-metal objects
        /// are drawn through their faces, and components as their bounding boxes. Datum planes use
        /// a derived datum style, and datum lines are drawn trimmed to a box. Deleted objects are
        /// skipped in every group, and nothing is drawn when no radial move information exists.
        /// </summary>
        private void RenderGhostRadialMoveObjects(IGraphics graphics, bool highLight)
        {
            if (radialMoveInformation == null)
                return;

            var color = Color.Turquoise;
            var selectionStyle = new SelectionStyle(SelectionType.TransparentWithOpaqueSilhouette, color);

            foreach (var face in Walk.Filter<INominalFace>(radialMoveInformation.MatchedMovingObjects))
            {
                if(face.IsDeleted == false)
                    graphics.DrawFace(face, selectionStyle, false, true);
            }

            foreach (var body in Walk.Filter<INominalBody>(radialMoveInformation.MatchedMovingObjects))
            {
                if(body.IsDeleted == false)
                    foreach (var face in body.Faces)
                    {
                        graphics.DrawFace(face, selectionStyle, false, true);
                    }
            }

            foreach (var hole in Walk.Filter<INominalHole>(radialMoveInformation.MatchedMovingObjects))
            {
                if(hole.IsDeleted == false)
                    foreach (var face in hole.Faces)
                    {
                        graphics.DrawFace(face, selectionStyle, false, true);
                    }
            }

            foreach (var component in Walk.Filter<IComponent>(radialMoveInformation.MatchedMovingObjects))
            {
                if (component.IsDeleted == false)
                    graphics.DrawComponentBoundBox(component, selectionStyle);
            }

            foreach (var sheetMetalObject in Walk.Filter<ISheetMetalBase>(radialMoveInformation.MatchedMovingObjects))
            {
                if (sheetMetalObject.IsDeleted == false)
                    foreach (var item in sheetMetalObject.Faces)
                    {
                        graphics.DrawFace(item, selectionStyle, false, true);
                    }
            }

            // The datum style is built lazily from the first non-deleted datum and reused for all
            // later datums, so it is derived from that first datum only.
            SelectionStyle datumSelectionStyle = null;
            foreach (var datumPlanar in Walk.Filter<IDatumPlanarBase>( radialMoveInformation.MatchedMovingObjects))
            {
                if (datumPlanar.IsDeleted == false)
                {
                    if (datumSelectionStyle == null)
                    {
                        datumSelectionStyle = DatumHelper.GetDatumInteriorSelectionStyle(datumPlanar, selectionStyle);
                    }
                    graphics.DrawDatum(datumPlanar, datumSelectionStyle);
                }
            }

            // The line appearance is also created once and shared: turquoise at alpha 100, width
            // 4. A datum line whose intersection with its bounding box fails is not drawn.
            LineAppearance lineAppearance = null;
            foreach (IDatumLine line in Walk.Filter<IDatumLine>(radialMoveInformation.MatchedMovingObjects))
            {
                if(line.IsDeleted == false)
                {
                    // The bounding box is taken with the identity matrix, so the line is trimmed
                    // in its own untransformed placement.
                    Box boundingBox = line.GetBoundingBox(Matrix.Identity);
                    if (DatumLineDisplay.TryIntersectWithBox(line.Line, boundingBox, out var trimmedCurve))
                    {
                        if (lineAppearance == null)
                        {
                            lineAppearance = new LineAppearance(Color.FromArgb(100, color), 4f, -1, 1f, DisplayStyle.HalosNearSighted);
                        }
                        graphics.DrawLine(trimmedCurve.GetPolyline(), lineAppearance);
                    }
                }
            }
        }


        /// <summary>
        /// Runs the base render first, then each optional renderer that is present (mirror,
        /// composite relationship, coaxial face), then the ghost arrows, symmetric ghosts,
        /// radial-move highlights and, behind an option, the disabled handles. The result is always
        /// true.
        /// </summary>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            base.Render(render, pixelSize, highLight);

            if (mirrorRenderer != null)
            {
                mirrorRenderer.Render(render, pixelSize, highLight);
            }

            if (compositeRelationshipRenderer != null)
            {
                compositeRelationshipRenderer.Render(render, pixelSize, highLight);
            }

            if (coaxialFaceRenderer != null)
            {
                coaxialFaceRenderer.Render(render, pixelSize, highLight);
            }

            // If moving, show a preview of the ghost arrows at the cursor line
            if (MoveToolHandle != null && MoveToolHandle.IsDragging && HandleFrame != null && render.CursorLine != null)
            {
                // The frame origin is the point on the cursor line nearest the handle frame's
                // origin, with the handle frame's X and Y axes, so the ghost arrows show the axes
                // at the cursor during a move drag.
                var frame = new Frame(render.CursorLine.ProjectPoint(HandleFrame.Origin).Point, HandleFrame.DirX,
                    HandleFrame.DirY);
                RenderGhostArrows(render, frame, highLight);
            }

            // This second set uses the previewed orientation while a direction is being specified;
            // both sets can be drawn in the same pass.
            if (UserIsSpecifyingDirection && previewOrientation != null && HandleFrame != null)
            {
                RenderGhostArrows(render, previewOrientation, highLight);
            }

            RenderGhostSymmetricArrows(render, highLight);
            RenderGhostRadialMoveObjects(render, highLight);
            if (IncubatorOptions.SheetMetalGrayoutMoveHandle)
            {
                RenderDisableHandles(render, highLight);
            }

            return true;
        }

        /// <summary>
        /// Returns true in three cases: in radial-axis mode, when not dragging, when a cache exists
        /// and when the object passes IsValid; when the super-sketch datum rule below says so; or
        /// when Ctrl is held and the object shares a super sketch with the selection. Otherwise it
        /// returns false.
        /// </summary>
        bool ITreeHandler.TreeClicked(IEvaluation obj)
        {
            var cache = TransformSelectionCache.TryGetInteractionContext(Window);
            if (!IsDragging && cache != null && IsValid(obj, false) && AltSelectMode == TransformSelectMode.RadialAxis)
            {
                // The secondary selection is replaced by a one-item collection holding the clicked
                // object, not appended to.
                ICollection<IEvaluation> newSelection = CollectionHelper.Create(obj);
                cache.SecondarySelection = newSelection;
                return true;
            }

            if (License.Instance.IsSuperSketcherEnabled)
            {
                if (PreventOutOfDatumSuperSketchTransforms(cache, obj))
                    return true;

                if (this.IsSuperSketchOrAxisAlreadySelected(obj) && ModifierKeyHelper.IsPressed(Keys.Control))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Finds the super sketch from the object itself or, for a datum, from its parent. If the
        /// selection is not all on one such datum, the result is simply whether Ctrl is held.
        /// Otherwise the selection is trimmed in place. The trimmed selection is then what
        /// IsSuperSketchOrAxisAlreadySelected reads below, so the order of these steps matters.
        /// </summary>
        private bool PreventOutOfDatumSuperSketchTransforms(IInteractionContext context, IEvaluation obj)
        {
            var superSketch = obj as IDCMSketchCurveContainer ?? (obj as IDatumBase)?.Parent as IDCMSketchCurveContainer;
            if (context != null && superSketch != null && context.Selection.Any())
            {
                if(!TransformHelper.AllSelectionsOnSameDCMDatum(Window)) 
                {
                    // Disable Ctrl+Click transform fencing only when it would fence across multipe datums
                    return ModifierKeyHelper.IsPressed(Keys.Control);
                }
                // Drops selected items whose parent or grandparent is the clicked super sketch.
                // For example, a selected sketch curve whose Parent is that container is removed,
                // so the container and its contents are not selected together. The filter assumes
                // every selected item has a parent and a grandparent.
                context.Selection = context.Selection
                    .Where(p => ((object)p.Parent).Equals(superSketch) == false && ((object)p.Parent.Parent).Equals(superSketch) == false)
                    .ToList();
            }

            // After trimming, if a super sketch or datum axis is still selected and Ctrl is held,
            // the click is stopped only when adding this object would span more than one datum.
            if (IsSuperSketchOrAxisAlreadySelected() && ModifierKeyHelper.IsPressed(Keys.Control))
            {
                // Disable Ctrl+Click
                if(!TransformHelper.AllSelectionsOnSameDCMDatum(Window, obj)) 
                {
                    // Disable Ctrl+Click transform fencing only when it would fence across multipe datums
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Without an argument, returns true if any selected item is a super-sketch container, or a
        /// datum whose parent is one. With an argument, returns true if a selected item and the
        /// argument resolve to the same container and at least one of them is not inside a sketch
        /// curve. A missing cache gives false.
        /// </summary>
        private bool IsSuperSketchOrAxisAlreadySelected(IEvaluation optionalChild = null)
        {
            var cache = TransformSelectionCache.TryGetInteractionContext(Window);
            if (cache == null)
                return false;

            if (optionalChild == null)
            {
                foreach (var item in cache.Selection)
                {
                    if ((item is IDCMSketchCurveContainer) ||
                        (item is IDatumBase && item.Parent is IDCMSketchCurveContainer))
                    {
                        return true;
                    }
                }
            }
            else
            {
                foreach (var item in cache.Selection)
                {
                    // The container is resolved in order: the item itself, then the parent of its
                    // enclosing sketch curve, then a datum's parent. The first non-null result
                    // wins.
                    var itemSuperSketch = item as IDCMSketchCurveContainer ??
                                          item.GetParentOrSelf<ISketchCurve>()?.Parent as IDCMSketchCurveContainer ??
                                          (item as IDatumBase)?.Parent as IDCMSketchCurveContainer;

                    var optionalChildSuperSketch = optionalChild as IDCMSketchCurveContainer ??
                                                   optionalChild.GetParentOrSelf<ISketchCurve>()?.Parent as IDCMSketchCurveContainer ??
                                                   (optionalChild as IDatumBase)?.Parent as IDCMSketchCurveContainer;

                    var itemSketchCurve = item.GetParentOrSelf<ISketchCurve>();
                    var optionalChildSketchCurve = optionalChild.GetParentOrSelf<ISketchCurve>();

                    // Example: when the container is selected and a curve inside it is tested, the
                    // selected item has no sketch curve, so the result is true; two curves of the
                    // same sketch both have sketch curves, so the result is false.
                    if (itemSuperSketch != null &&
                        itemSuperSketch.Equals(optionalChildSuperSketch) &&
                        (itemSketchCurve == null || optionalChildSketchCurve == null))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// Dynamic-plane mode hands the decision wholly to its plugin. Note handle boxes are always
        /// rejected, and notes are rejected in 2D edit with the super-sketcher license. The tool
        /// mode then picks the rule set, and any other mode rejects the target.
        /// </summary>
        public bool IsValid(IEvaluation target, bool preselection)
        {
            if (DynamicPlaneMode)
            {
                return DynamicPlanePlugin.IsValid(target);
            }

            var isNote = target is INoteHandleBox;
            if (isNote)
            {
                return false;
            }

            if (License.Instance.IsSuperSketcherEnabled && Window.SectionMode == SectionMode.Edit2D && target is INote)
            {
                return false;
            }

            switch (mode)
            {
                case TransformToolMode.Objects:
                    {
                        return IsValidMoveObjects(target);
                    }
                case TransformToolMode.SectionPlane:
                    {
                        return IsValidMoveSectionPlane(target);
                    }
            }
            return false;
        }

        /// <summary>
        /// A null target is accepted. Rejections come first: deleted objects, boundary conditions
        /// behind the results option, objects not allowed while the meshing tab is active, parts of
        /// hidden bodies, and Ctrl-fencing cases. Then the selected handle's filter, the legacy
        /// rules or the section-mode rules decide. Without the new section modes, every target that
        /// reaches the end is accepted.
        /// </summary>
        bool IsValidMoveObjects(IEvaluation target)
        {
            if (target == null)
                return true;

            if (target.IsDeleted)
                return false;
            if (IncubatorOptions.SpecialResultsTab)
            {
                if (target is INominalBoundaryCondition)
                {
                    return false;
                }
            }

            if (IncubatorOptions.MelmedexMeshingIntegration)
            {
                if (AmiToolRibbonHelper.AmiMeshingTabActive())
                {
                    if (!BlockingHelper.IsValidSelection(target))
                        return false;
                }
            }

            // The body is the target or its nearest body ancestor, so a face or edge of a body
            // hidden by the window's visual overrides cannot be picked.
            var body = target as INominalBody ?? target.GetParent<INominalBody>();
            if (body != null)
            {
                if (AppearanceHelper.IsVisible(body, Window.VisualOverrides) == false)
                    return false;
            }

            if (License.Instance.IsSuperSketcherEnabled)
            {
                // Ctrl-click is refused on an object that shares a super sketch with the
                // selection. It is also refused when a super sketch or axis is already selected
                // and adding the target would span more than one datum.
                if (this.IsSuperSketchOrAxisAlreadySelected(target) && ModifierKeyHelper.IsPressed(Keys.Control))
                {
                    return false;
                }

                // Disable Ctrl+Click transform fencing only when it would fence across multipe datums
                if (this.IsSuperSketchOrAxisAlreadySelected() && ModifierKeyHelper.IsPressed(Keys.Control) 
                    && !TransformHelper.AllSelectionsOnSameDCMDatum(Window, target))
                {
                    return false;
                }
            }

            var selectedHandle = SelectedHandle as TransformHandle;
            if (SelectedHandle is MoveToolHandle == false)
            {
                // A handle that is not a move handle, filters selection itself and is in a mouse
                // operation gives the final verdict.
                var postFilter = SelectedHandle as ISelectionPostFilter;
                if (postFilter != null && SelectedHandle.MouseOperation != MouseOperation.None)
                    return postFilter.IsValid(target, false);
            }
            // While a move handle is selected, transient geometry is accepted before any
            // mode-specific rule.
            if (selectedHandle is MoveToolHandle && target is TransientGeometryBase)
                return true;

            // When this legacy check holds, the older rule set decides alone and none of the
            // section-mode rules below apply.
            if (LegacyBehavior.IsLegacy(1.104))
                return LegacyIsValidMoveObjects(target, selectedHandle);

            if (LegacyHelper.NewSectionModes)
            {
                // Section curves are moved only in the mode that allows them.
                if (AltSelectMode != TransformSelectMode.AllowSectionCurves && target.GetParentOrSelf<ISectionCurve>() != null)
                {
                    return false;
                }

                // In radial-axis mode only objects that can define the radial axis or point are
                // accepted, whatever the section mode.
                if (AltSelectMode == TransformSelectMode.RadialAxis)
                {
                    return IsValidRadialMoveAxis(target);
                }
                switch (Window.SectionMode)
                {
                    // In 2D edit, checks run in order and the first match accepts. Cross-section
                    // objects are accepted under alt selection or the anchor, up-to and orient-to
                    // modes. Annotations, sketch objects, unlocked unwrapped reference images, the
                    // option-gated bodies, edges, faces and datums with curves, curve groups, and
                    // super-sketch datum lines or points follow. Anything else is rejected.
                    case SectionMode.Edit2D:
                        {
                            if (Window.NextSelectionAlt)
                            {
                                if (IsCrossSectionObject(target))
                                    return true;
                            }

                            if (AltSelectMode == TransformSelectMode.Anchor ||
                               AltSelectMode == TransformSelectMode.UpTo ||
                               AltSelectMode == TransformSelectMode.OrientTo)
                            {
                                if (IsCrossSectionObject(target))
                                {
                                    return true;
                                }
                            }

                            var annotation = target as IAnnotation;
                            if (annotation != null)
                            {
                                // 1.102 regression SPB-11763.  Prevent notes inside section planes from being moved in an assembly.
                                return Geometry.GeometryComparisonHelper.CoincidentForms(annotation.Frame, CurrentContext.SketchingPlane.Frame);
                            }

                            if (IsSketchObject(target)) return true;

                            var refImage = target as IRefImage;
                            // A reference image is movable only when its Position lock bit is
                            // clear and it has no wrap data.
                            if (refImage != null && (refImage.Lock & RefImageLock.Position) == 0 && refImage.WrapData == null)
                            {
                                return true;
                            }

                            if (IncubatorOptions.ValdanoMark)
                            {
                                if (target is IDesignBody || target is INominalEdge || target is INominalFace ||
                                DatumHelper.HasCurves(target as IDatum))
                                {
                                    return true;
                                }
                            }

                            if (IncubatorOptions.CurveGroups && (target is ISketchCurveGroup))
                            {
                                return true;
                            }

                            if (License.Instance.IsSuperSketcherEnabled)
                            {
                                if ((target is IDatumLine || target is IDatumPoint) &&
                                    target.Parent is IDCMSketchCurveContainer)
                                {
                                    return true;
                                }
                            }

                            return false;
                        }
                    case SectionMode.Assemble3D:
                        {
                            // In 3D assembly, a selected move handle's own check accepts first,
                            // except that edges of a folded sheet-metal part are always refused.
                            var moveHandle = selectedHandle as MoveToolHandle;
                            if (moveHandle != null)
                            {
                                if (selectionCache.IsFoldedSheetMetalPart && target is INominalEdge) // SPB-15726
                                    return false;

                                if (moveHandle.IsValid(target, false))
                                    return true;
                            }

                            // Anything inside a sketch curve is accepted, before the annotation
                            // rule can reject it.
                            if (target.GetParentOrSelf<ISketchCurve>() != null)
                                return true;

                            var annotation = target as IAnnotation;
                            if (annotation != null)
                            {
                                // 1.102 regression SPB-11763.  Prevent notes inside section planes from being moved in an assembly.
                                return Geometry.GeometryComparisonHelper.CoincidentForms(annotation.Frame, CurrentContext.SketchingPlane.Frame);
                            }

                            if (IsCrossSectionObject(target))
                                return true;

                            if (target is IComponent)
                            {
                                return true;
                            }

                            if (target is INominalBody)
                            {
                                return true;
                            }

                            if (target is IFaceControlPoint)
                            {
                                return true;
                            }

                            var refImage = target as IRefImage;
                            if (refImage != null && (refImage.Lock & RefImageLock.Position) == 0 && refImage.WrapData == null)
                            {
                                return true;
                            }

                            // Up-to mode accepts every target that reached this point, since it
                            // only needs a reference to move up to.
                            if (AltSelectMode == TransformSelectMode.UpTo)
                            {
                                return true;
                            }

                            return false;
                        }
                    case SectionMode.Mesh2D:
                        {
                            var moveHandle = selectedHandle as MoveToolHandle;
                            if (moveHandle != null)
                            {
                                // The same folded sheet-metal edge rule applies in mesh 2D before
                                // the move handle is asked.
                                if (selectionCache.IsFoldedSheetMetalPart && target is INominalEdge) // SPB-15726
                                    return false;
                                if (moveHandle.IsValid(target, false))
                                {
                                    return true;
                                }
                            }

                            var edgePoint = target as IEdgePoint;
                            // Edge points on an origin point are refused except in up-to mode.
                            if (edgePoint != null && edgePoint.Evaluation is OriginPoint && AltSelectMode != TransformSelectMode.UpTo)
                            {
                                return false;
                            }

                            if (target is IMeshPoint)
                            {
                                return true;
                            }

                            var refImage = target as IRefImage;
                            // Every remaining target is accepted except a reference image that has
                            // wrap data; the position lock is not checked here.
                            if (refImage == null || refImage.WrapData == null)
                            {
                                return true;
                            }

                            return false;
                        }
                }
            }
            else
            {
                var moveHandle = selectedHandle as MoveToolHandle;
                if (moveHandle != null)
                {
                    moveHandle.IsValid(target, false);
                    return true;
                }
            }

            return true;
        }

        /// <summary>
        /// In 2D edit the object must yield a point, and in other modes an axis line, to serve as
        /// the radial reference.
        /// </summary>
        private bool IsValidRadialMoveAxis(IEvaluation obj)
        {
            if (Window.SectionMode == SectionMode.Edit2D)
            {
                return PlaneFactory.GetPointFromObject(obj).HasValue;
            }
            return LineFactory.GetAxisFromObject(obj) != null;
        }

        public static bool IsSketchObject(IEvaluation obj)
        {
            return ToolHelper.CanSelectSectionSketchObject(obj, SectionMode.Edit2D);
        }

        /// <summary>
        /// Faces, edges, datums and coordinate systems count as cross-section objects; every other
        /// type does not.
        /// </summary>
        public static bool IsCrossSectionObject(IEvaluation obj)
        {
            if (obj is INominalFace)
                return true;
            if (obj is INominalEdge)
                return true;
            if (obj is IDatum)
                return true;
            if (obj is ICoordinateSystem)
                return true;
            return false;
        }

        public static bool IsRotateToolHandle(IInteractionHandler handle)
        {
            return handle is RotateToolHandle;
        }

        /// <summary>
        /// Rotate handles also count as move handles here, so checks that use this helper treat
        /// both the same.
        /// </summary>
        public static bool IsMoveToolHandle(IInteractionHandler handle)
        {
            return handle is MoveToolHandle || IsRotateToolHandle(handle);
        }

        /// <summary>
        /// Older acceptance rules. With Ctrl held, an edge is accepted if it belongs to a selected
        /// face; an edge already in the selection is accepted too. A null handle does not count as
        /// a move handle, because type tests on null are false.
        /// </summary>
        bool LegacyIsValidMoveObjects(IEvaluation target, IInteractionHandler handle)
        {
            var edge = target as INominalEdge;
            if (edge != null)
            {
                if (ModifierKeyHelper.IsPressed(Keys.Control))
                {
                    foreach (var evaluation in CurrentContext.Selection)
                    {
                        var face = evaluation as INominalFace;
                        if (face != null && face.Edges.Contains(edge))
                            return true;
                    }
                }

                if (CurrentContext.Selection.Contains(target))
                    return true;
            }

            // Edges, curve points and loop-edge proxies not in the secondary selection are refused
            // unless the next selection is alt or a move or rotate handle is selected. Every other
            // target is accepted.
            if (((target is INominalEdge) || (target is ICurvePoint) || (target is ILoopEdgesProxy))
                && !CurrentContext.SecondarySelection.Contains(target))
            {
                if (!Window.NextSelectionAlt && !IsMoveToolHandle(handle))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// In section-plane mode, a move handle or the anchor, up-to and orient-to modes accept
        /// only geometry and datum types. Alt selection accepts anything. A handle in a mouse
        /// operation may decide next, and otherwise only sketch curves that are not section curves
        /// are accepted.
        /// </summary>
        private bool IsValidMoveSectionPlane(IEvaluation target)
        {
            if (SelectedHandle is MoveToolHandle ||
                AltSelectMode == TransformSelectMode.Anchor ||
                AltSelectMode == TransformSelectMode.UpTo ||
                AltSelectMode == TransformSelectMode.OrientTo)
            {
                return target is INominalFace || target is INominalEdge || target is ISegment ||
                    target is ISegmentPoint || target is IDatumBase || target is IMeshPoint;
            }

            if (Window.NextSelectionAlt)
            {
                return true;
            }

            var postFilter = SelectedHandle as ISelectionPostFilter;
            if (postFilter != null && SelectedHandle.MouseOperation != MouseOperation.None)
                return postFilter.IsValid(target, false);

            // Ignore section curves in section plane mode
            var curve = target as ISketchCurve;
            if (curve != null && (curve is ISectionCurve == false))
                return true;

            return false;
        }

        /// <summary>
        /// Returns null-able permission for a selection category, checked in order: the sketching
        /// plane is always allowed; a non-null dynamic-plane plugin verdict is final; section-plane
        /// mode allows edges in up-to, orient-to and direction modes; faces are allowed under the
        /// current-behavior check or in up-to mode.
        /// </summary>
        public override bool? IsSelectionAllowed(CustomSelectionType customSelectionType)
        {
            if (customSelectionType == CustomSelectionType.SketchingPlane)
            {
                return true;
            }

            if (DynamicPlaneMode)
            {
                var result = DynamicPlanePlugin.IsSelectionAllowed(customSelectionType);
                if (result != null)
                    return result;
            }

            if (mode == TransformToolMode.SectionPlane)
            {
                if (AltSelectMode == TransformSelectMode.UpTo ||
                    AltSelectMode == TransformSelectMode.OrientTo ||
                    AltSelectMode == TransformSelectMode.Direction)
                {
                    if (customSelectionType == CustomSelectionType.Edge)
                        return true;
                }
            }

            if (customSelectionType == CustomSelectionType.Face)
            {
                if (LegacyBehavior.IsCurrent(1.274) || AltSelectMode == TransformSelectMode.UpTo)
                    return true;
            }

            var selectedHandle = SelectedHandle as TransformHandle;
            // A selected transform handle allows selection only while it is not highlighted,
            // unless it is a move or rotate handle being dragged. For example, a move handle in
            // mid-drag falls through to the base decision.
            if (selectedHandle != null && (!IsMoveToolHandle(selectedHandle) || !selectedHandle.IsDragging))
                return !selectedHandle.IsHighlighted;

            return base.IsSelectionAllowed(customSelectionType);
        }

        /// <summary>
        /// With no focused handle and a sheet-metal context, either through the tab rework flag or
        /// the sheet-metal personality, the helper's toolbar is used when it returns one; every
        /// other case gets the transform toolbar.
        /// </summary>
        public override MiniToolbarBase MiniToolbarInstance
        {
            get
            {
                if (FocusedHandle == null)
                {
                    if (LegacyHelper.SheetMetalTabRework || (smtPersonality != null && smtPersonality.IsSheetMetal))
                    {
                        MiniToolbarBase miniToolbarInstance = SmtToolHelper.HandleMiniToolbar(CurrentContext);
                        if (miniToolbarInstance != null)
                        {
                            return miniToolbarInstance;
                        }
                    }
                }
                return new TransformToolMiniToolbar(); // New instance for each context SPB-12526 improvement. (to remove the toolbar when it's no longer enabled)
            }
        }
    }
}
