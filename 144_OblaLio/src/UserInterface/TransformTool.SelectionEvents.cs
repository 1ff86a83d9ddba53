/*
 * Handles how the transform tool reacts to selection and preselection. Hovering geometry previews
 * a new handle orientation, clicking commits it, and holding Shift over a plane or axis can open a
 * ruler dimension measured from a point projected onto a handle axis. The IsEnabled setter wires
 * window, session and scene events, selection post-filters, renderers and command updaters on
 * enable and unwires them on disable, so the two states must pair up. Selection changes refresh
 * the shared selection cache, radial-move axis and pattern dimensioning around the base handler.
 * HandleFrame joins the stored handle center and orientation, and FlippedFrame derives a flipped
 * frame from it, mapped out of the context's coordinates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.SessionCore;
using OblaLio.Sketch;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal partial class TransformTool : MoveableTool,
        IHasExpandedHudViewModelInfo,
        IHasHudViewModelInfo,
        IHasSmtToolPersonality,
        ICustomBackgroundRender,
        IHasToolOptions,
        IHasToolProxy,
        ITool,
        IUndoableState<TransformTool.UndoState>,
        ICustomCursor,
        IHasToolHints,
        OblaLio.Commands.IHasRulerDimension,
        ICustomUIDimensionSelectability,
        ITreeHandler,
        ICustomSortSelectionPostFilter,
        ISelectionPostFilter,
        IHasMinimalInfo,
        ICurveGroupTool
    {
        #region Properties

        /// <summary>
        /// User has clicked on geometry in the graphics, and this is now the direction to use
        /// </summary>
        /// <returns>Returns if direction was updated and should be accepted</returns>
        private bool UpdateDirection(bool previewOnly)
        {
            // Without a handle frame there is no origin to orient from, so nothing is updated.
            if (this.HandleFrame == null)
            {
                return false;
            }

            // UpdateOrientation does the geometric work; in preview mode it only stores
            // previewOrientation, so the ruler logic below runs only on a committed click.
            if (this.UpdateOrientation(previewOnly))
            {
                if (!previewOnly)
                {
                    // Classifies the hovered object: a plane, an axis that is not a plain segment,
                    // or an axis that comes from a section curve is something a ruler can measure
                    // to.
                    var isPlane = PlaneFactory.GetPlaneFromObject(this.CurrentContext.Preselection) != null;
                    var isAxis = LineFactory.GetAxisFromObject(this.CurrentContext.Preselection) != null;
                    var isPlanarAxis = isAxis && !(this.CurrentContext.Preselection is ISegment);
                    var isPlanarEdge = isAxis && this.CurrentContext.Preselection is ISectionCurve;
                    // Unless Shift is held over such an object, the click only reorients the
                    // handles, so any leftover ruler dimension is removed and the direction is
                    // accepted.
                    if (!isPlane && !isPlanarAxis && !isPlanarEdge ||
                        !ModifierKeyHelper.IsPressed(Keys.Shift))
                    {
                        this.RemoveRulerDimension();
                        return true;
                    }
                    Point3D? projectionPoint = null;
                    TranslateHandle handle = null;
                    // Tries the X, Y and Z translate handles in turn and stops at the first one
                    // that yields a projected point for the hovered geometry; handle still refers
                    // to that handle after the break.
                    foreach (HandleAxis handleAxis in Walk.Over(HandleAxis.X, HandleAxis.Y, HandleAxis.Z))
                    {
                        handle = this.GetTranslateHandle(handleAxis);
                        if (handle != null)
                        {
                            projectionPoint = handle.TryGetProjectedGeometry(this.CurrentContext.Preselection);
                            if (projectionPoint != null)
                            {
                                break;
                            }
                        }
                    }

                    // The found handle is focused and selected, then a ruler dimension is created
                    // without reanchoring; its base point moves to the projected point and
                    // keyboard focus goes to its text so a distance can be typed.
                    if (projectionPoint != null)
                    {
                        this.FocusedHandle = handle;
                        this.SelectedHandle = handle;
                        this.CreateRulerDimension(false);
                        if (handle.RulerDimension != null)
                        {
                            handle.RulerDimension.TrySetBasePoint(projectionPoint.Value);
                            handle.RulerDimension.RootUIObject.SetFocus(handle.RulerDimension.DimensionText);
                        }
                        this.SelectedHandle = handle;
                    }
                    else
                    {
                        // Shift was held but no handle axis produced a projection, so no ruler is
                        // shown.
                        this.RemoveRulerDimension();
                    }
                }
                // The orientation was accepted whether or not a ruler was created.
                return true;
            }

            return false;
        }

        /// <summary>
        /// Updates the tool's orientation to reflect the new preselection 
        /// </summary>
        /// <param name="previewOnly">If true, sets the handle preview but does not change the actual orientation</param>
        /// <returns>Returns if direction was updated and should be accepted</returns>
        private bool UpdateOrientation(bool previewOnly)
        {
            // Both the frame and an interaction context are needed; a missing preselection also
            // clears the preview so a stale orientation is not drawn.
            if (this.HandleFrame == null || this.CurrentContext == null)
            {
                return false;
            }
            if (this.CurrentContext.Preselection == null)
            {
                this.previewOrientation = null;
                return false;
            }

            // Get the preselected geometry and its direction
            var targetPoint = this.HandleFrame.Origin;
            // With the section view shown, edges and faces are reduced to their cross-section
            // point or line so the direction is taken within the section.
            object target = this.CurrentContext.Preselection;
            if (this.Window.ShowSection)
            {
                target = ReduceDimensionForSection(this.CurrentContext, target);
            }
            
            // Gets the direction from the frame origin toward the target; dirY2 may come back with
            // a suggested second axis.
            var directionToTarget = TransformHelper.TryGetDirectionToObject(target, targetPoint, out Direction? dirY2);
            // When sketching, the direction is flattened into the sketching plane: Y is direction
            // cross normal, X is normal cross Y. For example, with normal (0,0,1) and direction
            // (1,0,1), Y = (0,-1,0) and X = (1,0,0), so the tilted direction becomes the in-plane
            // X axis.
            if (this.CurrentContext.SketchingPlane != null && directionToTarget != null)
            {
                var dirZ = this.CurrentContext.SketchingPlane.DirZ;
                var dirY = Vector.Cross(directionToTarget.Value, dirZ).Direction;
                var dirX = Vector.Cross(dirZ, dirY).Direction;
                dirY2 = dirY;
                directionToTarget = dirX;
            }

            // A missing or zero direction cannot define a frame, so the preview is cleared and the
            // update rejected.
            if (directionToTarget == null || directionToTarget.Value.IsZero)
            {
                previewOrientation = null;
                return false;
            }
            // Once the user has set a direction, the second axis is rebuilt from the current
            // frame's Z: (Z×X)×X is perpendicular to X and lies in the plane of Z and X. If Z is
            // parallel to X the result is zero and the suggestion is dropped.
            if (this.userSetDirection)
            {
                dirY2 = Vector.Cross(Vector.Cross(this.HandleFrame.DirZ, directionToTarget.Value).Direction, directionToTarget.Value).Direction;
                if (dirY2.Value.IsZero)
                {
                    dirY2 = null;
                }
            }
            // Falls back to an arbitrary perpendicular when no usable second axis exists, so the
            // Frame constructor gets two non-zero directions.
            if (dirY2 == null || dirY2.Value.IsZero)
            {
                dirY2 = directionToTarget.Value.ArbitraryPerpendicular;
            }
            var frameToPreview = new Frame(this.HandleFrame.Origin, directionToTarget.Value, dirY2.Value);
            // Preview only stores the frame for drawing; the frame is committed only while the
            // user is specifying a direction.
            if (previewOnly)
            {
                this.previewOrientation = frameToPreview;
            }
            else if (this.UserIsSpecifyingDirection)
            {
                // Committing replaces the orientation, recomputes the flip flags for the new axes,
                // and resets each transform handle's transformation to identity before the handles
                // are rebuilt, so no earlier drag offset carries into the new frame.
                this.handleOrientation = frameToPreview;
                this.flipX = this.ShouldFlip(this.handleOrientation.DirX);
                this.flipY = this.ShouldFlip(this.handleOrientation.DirY);
                foreach (var handle0 in this.Handles)
                {
                    if (handle0 is TransformHandle handle)
                    {
                        handle.ToolTransformation = Matrix.Identity;
                    }
                }
                this.ResetHandles();
            }

            // Reached in preview mode and in the commit path, including when
            // UserIsSpecifyingDirection is false and nothing was committed.
            return true;
        }

        /// <summary>
        /// For section, point on edge reduced to 1D,
        /// point on face/plane reduced to 2D
        /// </summary>
        public static object ReduceDimensionForSection(IInteractionContext context, object eval)
        {
            // An edge that crosses the section yields its cross-section point.
            if (eval is INominalEdge edge && 
                ToolHelper.TryGetCrossSectionPoint(context, edge, out var result))
            {
                return result;
            }

            // A face yields a line only when it cuts the section in a single curve whose geometry
            // is a line; anything else falls through and the original object is returned.
            if (eval is INominalFace face &&
                CollectionHelper.TryGetSingleMember(SelectionHelper.GetCrossSectionCurves(context, face), out ITrimmedCurve line))
            {
                var line2D = line.GetGeometry<ILine>();
                if (line2D != null)
                {
                    return line2D;
                }
            }
            return eval;
        }

        /// <summary>
        /// Resolves a direction for an evaluation, reduced through the section first when the
        /// section view is shown; the secondary direction output is discarded.
        /// </summary>
        public Direction? GetDirectionFromEval(IEvaluation target)
        {
            object reducedTarget = target;
            if (this.Window.ShowSection)
            {
                reducedTarget = ReduceDimensionForSection(this.CurrentContext, reducedTarget);
            }

            return TransformHelper.GetDirectionFromObject(reducedTarget, out _);
        }

        /// <summary>
        /// Returns the current dimension value, or null
        /// </summary>
        public double? Dimension { get { return this.RulerDimension?.Value; } }

        /// <summary>
        /// Returns if the current dimension is flipped
        /// </summary>
        public bool IsFlipped { get { return this.RulerDimension?.IsFlipped ?? false; } }

        /// <summary>
        /// Any existing ruler is removed first, so at most one exists here. A new one is built only
        /// when DimActiveHandle is a track handle with a non-zero direction, after closing the mini
        /// toolbar and clearing the alternate-selection flag, and it is anchored at basePoint.
        /// </summary>
        public void CreateRulerDimension(bool startInReanchor)
        {
            this.RemoveRulerDimension();
            if (this.DimActiveHandle is TrackTransformHandle handle)
            {
                if (!handle.Direction.IsZero)
                {
                    this.Window.CloseMiniToolbar(null);
                    this.Window.NextSelectionAlt = false;
                    this.CreateDimScheme(handle, true, startInReanchor, this.basePoint);
                }
            }
        }

        /// <summary>
        /// Chains to the mode constructor, then records whether this instance moves an analysis
        /// plane; the IsEnabled setter uses it to toggle SrSelectionToolActive, and selection
        /// changes use it to cancel or pop the tool.
        /// </summary>
        public TransformTool(IInteractionWindow window, TransformToolMode mode, bool analysisPlaneMove)
            : this(window, mode)
        {
            this.analysisPlaneMove = analysisPlaneMove;
        }

        public void RefreshLightweightObjectTransform(IImplicitCustomObject implicitCustomObject)
        {
            // Acts only when the root selection holds an implicit custom object; clearing
            // HandleFrame and resetting handles makes them re-place before the scenes redraw.
            if (!this.Window.RootContext.Selection.OfType<IImplicitCustomObject>().Any())
            {
                return;
            }

            this.HandleFrame = null;
            this.ResetHandles();
            InteractionWindow.ActiveWindow.UpdateScenes();
        }

        protected TransformSelectionCache SelectionCache
        {
            get { return this.selectionCache; }
        }

        public override bool SupportsLightweightFaces
        {
            get
            {
                // Lightweight faces are supported exactly while the tool is enabled.
                return this.IsEnabled;
            }
        }

        bool UserIsSpecifyingDirection
        {
            get
            {
                // Direction picking applies only outside the legacy behavior and while the
                // alternate select mode is Direction; UpdateOrientation commits a frame only then.
                return !LegacyBehavior.IsLegacy(1.121) &&
                    this.AltSelectMode == TransformSelectMode.Direction;
            }
        }

        /// <summary>
        /// Exposes the base factory, since the override below returns this tool's own
        /// contextFactory field instead.
        /// </summary>
        private IContextFactory GetBaseCurrentContextFactory()
        {
            return base.CurrentContextFactory;
        }

        protected override IContextFactory CurrentContextFactory
        {
            get
            {
                return contextFactory;
            }
        }
        #endregion

        #region TransformSelectionCache
        public TransformSelectionCache TransformSelectionCache { get { return selectionCache; } }
        #endregion

        #region Tool Initialization
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Assigning the current value returns early, so this setter never subscribes the
                // same handlers twice.
                if (value == this.IsEnabled)
                {
                    return;
                }

                var window = this.Window;
                if (window.IsEditBlend())
                {
                    // This looks awful, yes, but I can't find a better way to tell the calling tool to reactivate this tool.
                    // We do this so when the user presses Tab on a blend or chamfer, the transform tool automatically opens.
                    if (window.EditBlend.EditBlendToolObj is EditBlendTool tool)
                    {
                        tool.ReactivateEditBlendTool(value);
                    }
                }

                // The helpers below run for both enable and disable, each receiving value so it
                // registers or unregisters.
                this.RemoveRulerDimension();
                this.InitializeToolGuideCommands(value);
                this.InitializeToolOptionsCommands(value);
                this.editHandlesAction.RegisterWithJournalManager(value);
                this.EnableRenderers(value);

                // Subscriptions here mirror the removals in the else branch; the selected scene is
                // stored so its ProjectionChanged handler is detached from the scene it was
                // attached to.
                if (value)
                {
                    window.ShowSectionChanged += this.Window_ShowSectionChanged;
                    window.KeyDown += this.OnKeyDown;
                    window.KeyUp += this.OnKeyUp;
                    window.PreselectionHitListChanged += this.window_PreselectionHitListChanged;
                    this.Session.Rolled += this.Session_Rolled;
                    this.selectedScene = this.Window.SelectedView;
                    this.selectedScene.ProjectionChanged += this.Scene_ProjectionChanged_TransformTool;
                    GraphicsSceneContext.OnSelectedSceneChanged += this.GraphicsSceneContext_OnSelectedSceneChanged;
                    // Renderers are created on enable if absent and dropped on disable.
                    if (this.mirrorRenderer == null)
                    {
                        this.mirrorRenderer = new MirrorFaceRenderer(window);
                    }
                    if (this.compositeRelationshipRenderer == null)
                    {
                        this.compositeRelationshipRenderer = new CompositeRelationshipRenderer(window);
                    }
                }
                else
                {
                    window.ShowSectionChanged -= this.Window_ShowSectionChanged;
                    window.KeyDown -= this.OnKeyDown;
                    window.KeyUp -= this.OnKeyUp;
                    window.PreselectionHitListChanged -= this.window_PreselectionHitListChanged;
                    this.Session.Rolled -= this.Session_Rolled;
                    if (this.selectedScene != null)
                    {
                        this.selectedScene.ProjectionChanged -= this.Scene_ProjectionChanged_TransformTool;
                        this.selectedScene = null;
                    }
                    GraphicsSceneContext.OnSelectedSceneChanged -= this.GraphicsSceneContext_OnSelectedSceneChanged;
                    this.mirrorRenderer = null;
                    this.compositeRelationshipRenderer = null;
                }

                // Disabling ends any drag and forgets a user-set direction, so re-enabling starts
                // with a fresh orientation.
                if (!value)
                {
                    this.IsDragging = false;
                    this.userSetDirection = false;
                }

                if (value)
                {
                    // Pattern dimensioning is enabled on the window's root UI object only outside
                    // the legacy behavior, but it is disabled whenever the tool turns off.
                    if (!LegacyBehavior.IsLegacy(1.168))
                    {
                        this.patternDimensioningSchemeManager.Enable(base.Window.RootUIObject);
                    }
                }
                else
                {
                    this.patternDimensioningSchemeManager.Disable();
                }

                if (value)
                {
                    // Section-plane mode needs the section view, so it is turned on if off and the
                    // dynamic plane preview refreshed; the grid is flat while enabled and returns
                    // to snap on disable.
                    if (this.mode == TransformToolMode.SectionPlane)
                    {
                        if (!window.ShowSection)
                        {
                            ShowSectionCommand.Execute(window, true);
                            if (base.DynamicPlanePlugin != null)
                            {
                                base.DynamicPlanePlugin.SetCurrentPreviewPlane();
                            }
                        }
                        window.GridStyle = GridStyle.Flat;
                    }
                    else
                    {
                        // In other modes the active view's pre-plane projection is restored unless
                        // the new section modes are on.
                        if (!LegacyHelper.NewSectionModes)
                        {
                            this.Window.ActiveView.RestorePrePlaneProjection();
                        }
                    }
                }
                else
                {
                    if (this.mode == TransformToolMode.SectionPlane)
                    {
                        window.GridStyle = GridStyle.Snap;
                    }
                }

                // The post-filter pushed on enable is popped on disable and forgotten, so the next
                // enable pushes a new one.
                if (!value && filter != null)
                {
                    window.PopSelectionPostFilter(filter, true);
                    filter = null;
                }

                if (value)
                {
                    UICommandManager.Instance.AddCommandUpdater(this.commandUpdater);
                }
                else
                {
                    UICommandManager.Instance.RemoveCommandUpdater(this.commandUpdater);
                }

                // Without the sheet-metal rework the personality is toggled with the tool; with
                // it, the selection cache has sheet metal enabled on both enable and disable.
                if (!LegacyHelper.SheetMetalTabRework)
                {
                    SmtToolHelper.EnablePersonality(window, this, ref this.smtPersonality, value);
                }
                else
                {
                    this.SelectionCache.SheetMetalEnabled = true;
                }

                // The base state changes only after the wiring above; the steps below run with the
                // tool already enabled.
                base.IsEnabled = value;

                if (value)
                {
                    if (this.mode == TransformToolMode.Normal)
                    {
                        // Normal mode turns a section selection into a 3D selection and upselects
                        // its points.
                        this.ConvertSelection(this.CurrentContext);
                    }

                    // Section-plane mode also filters drawing items; both filters include this
                    // tool as an ISelectionPostFilter.
                    if (this.mode == TransformToolMode.SectionPlane)
                    {
                        filter = new CombinedFilter(DrawingItemPostFilter.Filter, this);
                        window.PushSelectionPostFilter(filter, true);
                    }
                    else
                    {
                        filter = new CombinedFilter(this);
                        window.PushSelectionPostFilter(filter, true);
                    }

                    this.patternDimensioningSchemeManager.Update(this.CurrentContext, base.Window.ActiveView, this.IsDragging);

                    // createPattern starts as the patternability guess only under the legacy
                    // behavior with no radial move; otherwise pattern creation is off.
                    if (LegacyBehavior.IsLegacy(1.168) && this.radialMoveInformation == null)
                    {
                        this.createPattern = TransformCommand.IsSelectionPatternableHeuristic(this.selectionCache.SelectedFaces);
                    }
                    else
                    {
                        this.createPattern = false;
                    }
                }

                // Dimension stalkers are set up again only when a handle is already focused.
                if (value && this.FocusedHandle != null)
                {
                    this.SetupDimensionStalkers(this.SelectionCache.ModifiedSelection, null);
                }

                if (this.analysisPlaneMove)
                {
                    this.Window.SrSelectionToolActive = value;
                }

                this.InitializeGestureHints(value);
            }
        }

        void Session_Rolled(object sender, SessionRollEventArgs e)
        {
            // After a rollback, if every selected item is an implicit custom object, the handle
            // center is cleared so handles re-place on the restored objects; a non-null empty
            // selection also passes this count test.
            if (e.EventType == SessionCore.RollEventType.RolledBack)
            {
                if (this.selection != null && this.selection.OfType<IImplicitCustomObject>().Count() == this.selection.Count)
                {
                    this.handleCenter = null;
                    return;
                }
            }
        }

        void Scene_ProjectionChanged_TransformTool(object sender, ValueChangedEventArgs<Matrix> e)
        {
            GraphicsScene scene = (GraphicsScene)sender;
            // Only in fly-through with handles shown, and only if some scene has a camera scene,
            // are the handles rebuilt from scratch with center and orientation cleared and the
            // focused handle kept dominant.
            if (scene.FlyThrough && this.Handles.Count > 0)
            {
                bool cameraScene = false;
                foreach (GraphicsScene graphicsScene in this.Window.Scenes)
                {
                    if (graphicsScene.CameraScene != null)
                    {
                        cameraScene = true;
                        break;
                    }
                }
                if (cameraScene)
                {
                    IInteractionHandler dominantHandle = this.FocusedHandle;
                    this.RemoveHandles();
                    this.handleCenter = null;
                    this.handleOrientation = null;
                    this.SetupHandles(dominantHandle, false);
                }
            }
        }

        void GraphicsSceneContext_OnSelectedSceneChanged(GraphicsScene oldScene, GraphicsScene newScene)
        {
            // Moves the ProjectionChanged subscription from the stored scene to the new one, so
            // only one scene feeds the tool at a time.
            if (this.selectedScene != null)
            {
                this.selectedScene.ProjectionChanged -= this.Scene_ProjectionChanged_TransformTool;
            }

            this.selectedScene = newScene;
            if (this.selectedScene != null)
            {
                this.selectedScene.ProjectionChanged += this.Scene_ProjectionChanged_TransformTool;
            }
        }

        void ConvertSelection(IHasSelection context)
        {
            SelectionHelper.ConvertSectionSelectionToThreeDSelection(context);
            // Points are replaced by their upselected objects after the section selection is
            // converted.
            context.SelectionPoints = GetUpselectedObjects(context.SelectionPoints);
        }

        protected override void Session_Updated(object sender, SessionCore.UpdatedEventArgs eventArgs)
        {
            // Pattern dimensioning is refreshed after each session update while the tool has a
            // window.
            base.Session_Updated(sender, eventArgs);
            if (this.Window != null)
            {
                this.patternDimensioningSchemeManager.Update(this.CurrentContext, this.Window.ActiveView, this.IsDragging);
            }
        }

        void EnableRenderers(bool enable)
        {
            // A new coaxial renderer is made on each enable and disposed on disable; the IsEnabled
            // setter calls this only when the state actually changes.
            if (enable)
            {
                this.coaxialFaceRenderer = new CoaxialFaceRenderer(this.Window);
            }
            else
            {
                this.coaxialFaceRenderer.Dispose();
                this.coaxialFaceRenderer = null;
            }
        }
        #endregion

        #region Event Handlers
        private bool CanRemoveRulerDimension()
        {
            // A ruler dimension is kept while leaveRulerDimensionFlag is set or a pattern or
            // modify-pattern command is running.
            return !(bool)this.leaveRulerDimensionFlag &&
                !(this.Session.CurrentCommand is PatternCommand) &&
                !(this.Session.CurrentCommand is ModifyPatternCommand);
        }

        protected void Window_ShowSectionChanged(object sender, EventArgs e)
        {
            // Toggling the section view changes how targets are reduced, so the handles are
            // rebuilt.
            this.ResetHandles();
        }

        protected override void Window_SelectionReset(object sender, EventArgs eventArgs)
        {
            // A reset forgets any user-set direction and its evaluations; trajectory picking ends,
            // while other alternate modes are kept.
            this.userSetDirection = false;
            this.userSetDirectionEvals = null;
            if (this.AltSelectMode == TransformSelectMode.Trajectory)
            {
                this.AltSelectMode = TransformSelectMode.None;
            }

            base.Window_SelectionReset(sender, eventArgs);
        }

        protected override void Window_SelectionChanged(object sender, SelectionEventArgs eventArgs)
        {
            // In section view the drawing section is mapped onto the cross section before the
            // cache is updated.
            if (this.Window.ShowSection)
            {
                ToolHelper.SetDrawingSectionOntoCrossSection(this.Window);
            }

            // updatingSelectionCache is held set around everything in this block, including the
            // base handler.
            using (new SetFlag(this.updatingSelectionCache, true, true))
            {
                this.selectionCache.Update(this.Window);

                // Update dominant axis to match the current mouse move direction, if it's available
                if (!this.IsDragging)
                {
                    // The radial axis and command handle follow the new selection only when no
                    // drag is in progress.
                    this.UpdateRadialMoveAxis(this.Window, this.AltSelectMode);
                    this.UpdateTransformCommandHandle(this.FocusedHandle as TrackTransformHandle);
                }

                // The handle frame is dropped so handles re-place on the new selection, unless a
                // drag, move-up-to, retained ruler or user-set direction still needs it; the
                // tool's drag transform resets with it.
                if (!this.IsDragging && !this.isMovingUpTo && !(bool)this.leaveRulerDimensionFlag && !this.userSetDirection)
                {
                    this.HandleFrame = null;
                    this.toolDraggingTransformation = Matrix.Identity;
                }

                base.Window_SelectionChanged(sender, eventArgs);

                // In trajectory mode with something selected, the next selection is made alternate
                // on a later journaled invoke, which checks selectMode again at that time.
                if (this.AltSelectMode == TransformSelectMode.Trajectory && !this.CurrentContext.Selection.IsEmpty())
                {
                    JournalManager.Instance.JournalBeginInvoke(this.Window.ActiveView.Host.Control, (MethodInvoker)delegate
                    {
                        if (this.selectMode == TransformSelectMode.Trajectory)
                        {
                            this.Window.NextSelectionAlt = true;
                        }
                    });
                }
                else if (this.AltSelectMode != TransformSelectMode.Component && this.AltSelectMode != TransformSelectMode.Draft)
                {
                    // Modes other than Component and Draft fall back to None, unless the tool is
                    // sticky and in a move-up-to.
                    if (!this.Sticky || !this.isMovingUpTo)
                    {
                        this.AltSelectMode = TransformSelectMode.None;
                    }
                }

                if (this.CanRemoveRulerDimension())
                {
                    this.RemoveRulerDimension();
                }

                this.patternDimensioningSchemeManager.Update(this.CurrentContext, base.Window.ActiveView, this.IsDragging);

                // createPattern is recomputed only when not dragging and the user has not clicked
                // to create a pattern.
                if (!this.IsDragging && !this.userClickedCreatePattern)
                {
                    if (LegacyBehavior.IsLegacy(1.168) && this.radialMoveInformation == null)
                    {
                        this.createPattern = TransformCommand.IsSelectionPatternableHeuristic(this.selectionCache.SelectedFaces);
                    }
                    else
                    {
                        this.createPattern = false;
                    }
                }
            }

            // For analysis-plane moves with the special results tab: selecting more than one item
            // cancels, and a selection with no plane datum pops the tool, each only when another
            // tool lies beneath on the stack.
            if (IncubatorOptions.SpecialResultsTab)
            {
                if (this.analysisPlaneMove && this.CurrentContext.Selection.Count > 1 && this.Window.ToolStack.Count > 1)
                {
                    this.OnCancel(EventArgs.Empty);
                }
                var hasPlaneDatumInSelection = Walk.Filter<IDatum>(this.CurrentContext.Selection).Any(d => d.Type == DatumType.Plane);
                if (this.analysisPlaneMove && !hasPlaneDatumInSelection && this.Window.ToolStack.Count > 1)
                {
                    this.Window.PopTool();
                }
            }
        }

        void window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            // Legacy behavior and empty hit lists leave preselection untouched.
            if (LegacyBehavior.IsLegacy(1.3))
            {
                return;
            }

            if (e.Hitlist.Count == 0)
            {
                return;
            }

            // Hits are rewritten only in Component mode, and not while a ruler is click-dragged or
            // a move handle is dragged.
            if (this.AltSelectMode != TransformSelectMode.Component ||
                (this.RulerDimension != null && this.Window.MouseOperation == MouseOperation.ClickDrag) ||
                (this.IsDragging && this.SelectedHandle is MoveToolHandle))
            {
                return;
            }

            var newhitList = new SelectionHitList();

            // Each hit that upselects is replaced by a hit on the component or body at the same
            // point and distance; other hits pass through, so order and count are kept.
            foreach (var hit in e.Hitlist)
            {
                if (!hit.IsEmpty && this.TryUpselectToComponent(hit.TargetEvaluation, out IEvaluation upselectedEval))
                {
                    newhitList.Add(new SelectionHit(upselectedEval, hit.ApproximatePoint, hit.DistanceAlong));
                }
                else
                {
                    newhitList.Add(hit);
                }
            }

            // The event's list is refilled in place so the raiser sees the rewritten hits.
            e.Hitlist.Clear();
            e.Hitlist.AddRange(newhitList);
        }

        private bool TryUpselectToComponent(IEvaluation eval, out IEvaluation upselectedEval)
        {
            upselectedEval = null;
            // The hit is resolved to its native evaluation before classifying, and the converted
            // result is mapped back into the root context.
            NativeContextHelper.GetNativeContextAndNativeEval(this.Window.RootContext, eval, out IEvaluation nativeEval);
            if (GetUpSelectType(nativeEval) == UpSelectType.None)
            {
                return false;
            }

            if (GetUpSelectType(nativeEval) != UpSelectType.None)
            {
                upselectedEval = ConvertToComponent(nativeEval);
                upselectedEval = this.Window.RootContext.ConvertToContext<IEvaluation>(upselectedEval);
                // Succeeds only for a component or body that differs from the original evaluation,
                // so hits already on the component are left as they are.
                return (upselectedEval is IComponent || upselectedEval is INominalBody) && eval != upselectedEval;
            }

            return false;
        }

        #region RadialMove Axis
        private void UpdateRadialMoveAxis(IInteractionWindow window, TransformSelectMode curAltSelectMode)
        {
            if (this.selectionCache.SecondarySelection.IsEmpty())
            {
                // If nothing is in the secondary selection, there is no radial move
                this.radialMoveInformation = null;
            }
            else if (window.NextSelectionAlt || this.IsAltMode(curAltSelectMode))
            {
                // If nextSelectionAlt or advanced select modes and have a secondary selection, update the radialMoveInformation
                ILine radialAxis = null;
                // Only RadialAxis mode derives an axis, from the first secondary item; other
                // alternate modes clear the radial move.
                if (curAltSelectMode == TransformSelectMode.RadialAxis &&
                    !this.selectionCache.SecondarySelection.IsEmpty())
                {
                    radialAxis = TransformHelper.GetRadialMoveAxis(this.selectionCache.SecondarySelection.GetFirstMember());
                }
                if (radialAxis != null)
                {
                    this.radialMoveInformation = new RadialMoveHelper.RadialMoveInformation(this.Window.RootContext, radialAxis);
                }
                else
                {
                    this.radialMoveInformation = null;
                }
            }

            // If there is a radial move, update it
            if (this.radialMoveInformation != null)
            {
                // An existing radial move is refreshed against the modified selection even when
                // neither branch above ran.
                TransformHelper.UpdateRadialMoveInformation(this.SelectionCache.ModifiedSelection, this.Window.RootContext, ref this.radialMoveInformation);
            }
        }
        #endregion

        protected override void Window_PreselectionChanged(object sender, EventArgs eventArgs)
        {
            // Hovering previews a direction unless Control is held; the preview still runs when an
            // active handle or drag then skips the base handling.
            if (!ModifierKeyHelper.IsPressed(Keys.Control))
            {
                this.UpdateDirection(true);
            }

            if (this.ActiveHandle != null)
            {
                return;
            }

            if (this.IsDragging)
            {
                return;
            }

            base.Window_PreselectionChanged(sender, eventArgs);
        }

        public override bool CancelInteraction()
        {
            // This handles if you undo while in the tool, which was triggering Cancel and causing a crash.
            if (LegacyBehavior.IsLegacy(1.246))
            {
                return base.CancelInteraction();
            }

            // In section-plane mode with no mouse operation under way, cancelling closes the tool
            // itself.
            if (this.mode == TransformToolMode.SectionPlane && this.Window.MouseOperation == MouseOperation.None)
            {
                this.OnCancel(EventArgs.Empty);
                return true;
            }
            return base.CancelInteraction();
        }

        public override bool CancelMode()
        {
            // Leaving any alternate mode other than None or Component also counts as a cancelled
            // mode.
            var cancel = base.CancelMode();
            if (this.AltSelectMode != TransformSelectMode.None && this.AltSelectMode != TransformSelectMode.Component)
            {
                this.AltSelectMode = TransformSelectMode.None;
                cancel = true;
            }
            return cancel;
        }
        #endregion

        #region Helpers
        public IFrame HandleFrame
        {
            get
            {
                // The frame exists only when both center and orientation are set, and is rebuilt
                // on each read from the center plus the orientation's X and Y; the orientation's
                // own origin is not used.
                if (this.handleOrientation != null && this.handleCenter != null)
                {
                    return new Frame(this.handleCenter.Value, this.handleOrientation.DirX, this.handleOrientation.DirY);
                }

                return null;
            }
            set
            {
                // Setting null clears both parts; a frame sets the center from its origin and
                // keeps the whole frame as the orientation.
                if (value == null)
                {
                    this.handleCenter = null;
                }
                else
                {
                    this.handleCenter = value.Origin;
                }
                this.handleOrientation = value;
            }
        }

        public IFrame FlippedFrame
        {
            get
            {
                var flipped = this.HandleFrame;
                if (flipped == null || this.CurrentContext == null)
                {
                    return null;
                }
                // Only one flip branch runs. When both flags are set, X and Y are reversed together
                // in a single step.
                if (this.flipX && this.flipY)
                {
                    flipped = new Frame(flipped.Origin, -flipped.DirX, -flipped.DirY);
                }
                else if (this.flipX)
                {
                    flipped = new Frame(flipped.Origin, -flipped.DirX, flipped.DirZ);
                }
                else if (this.flipY)
                {
                    flipped = new Frame(flipped.Origin, -flipped.DirY, flipped.DirX);
                }
                // The result is mapped out of the context's coordinates with the inverse of
                // TransformToContext.
                return new Frame(flipped, this.CurrentContext.TransformToContext.Inverse);
            }
        }
        #endregion

        #region ToolMode and SectionSite

        public TransformToolMode Mode
        {
            get
            {
                return this.mode;
            }
            // Setting section-plane mode creates a section-plane command for the window; other
            // modes release it.
            private set
            {
                this.mode = value;
                if (this.mode == TransformToolMode.SectionPlane)
                {
                    this.transformSectionPlaneCommand = new TransformSectionPlaneCommand(this.Window);
                }
                else
                {
                    this.transformSectionPlaneCommand = null;
                }
            }
        }

        public override ToolSectionRequirement SectionRequirement
        {
            get
            {
                // Only normal mode allows working without the section; every other mode requires
                // it.
                if (this.mode == TransformToolMode.Normal)
                {
                    return ToolSectionRequirement.Allowed;
                }

                return ToolSectionRequirement.Must;
            }
        }
        #endregion

        #region Section Plane Planar Transform

        private bool IsSectionDatumValid(IPlane sectionPlane)
        {
            // A missing or deleted datum is invalid; otherwise the datum is valid only if its
            // plane does not differ from the given section plane.
            if (this.sectionDatum == null || this.sectionDatum.IsDeleted)
            {
                return false;
            }

            var pl = this.sectionDatum.Plane;
            return !SectionHelper.PlanesDiffer(sectionPlane, pl);
        }

        #endregion
    }
}
