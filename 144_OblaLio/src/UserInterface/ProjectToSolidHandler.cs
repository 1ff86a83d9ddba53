/*
 * Runs an interactive projection of selected curves, points or block edges onto target faces, with
 * a preview kept up to date. ToolMode, together with Window.NextSelectionAlt, decides what a click
 * does. Source picks go to the window's selection, direction picks go to the secondary selection,
 * and target picks fill targetNomFaces or targetBlockFaces. Each change to the selection, the
 * options or the targets calls PreviewProjection, which passes everything to
 * ProjectToSolidCommand.PreviewProjection and fills _results. ApplyProjection later reuses the
 * stored _selection and _results. Command handlers and the selection subscription are attached
 * only while IsEnabled is true.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UICommands;
using UICommand = OblaLio.UICommands.UICommand;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Also serves as the tool guide, a custom renderer for the preview overlay, and a post-filter
    /// that narrows what can be picked in each mode.
    /// </summary>
    internal class ProjectToSolidHandler : AbstractClickInteractionHandler, IToolGuide, ICustomRender, ISelectionPostFilter
    {
        /// <summary>
        /// Read in window_SelectionChanged: while it is set, selection changes do not rerun the
        /// preview.
        /// </summary>
        readonly Flag ignoreSelectionChanged = new Flag();

        public ProjectToSolidHandler(IInteractionWindow window)
            : base(window)
        {
            // Subscribed once for the handler's lifetime, so every add, remove or clear of target
            // faces rebuilds the face highlight overlay.
            targetNomFaces.CollectionChanged += targetNomFaces_CollectionChanged;
        }

        /// <summary>
        /// Which kind of pick the next click performs; PickingDirection is also true in any mode
        /// while Window.NextSelectionAlt is set.
        /// </summary>
        public enum ToolMode
        {
            PickSourceCurves,
            PickDirection,
            PickTargetFaces
        }

        ToolMode mode;

        /// <summary>
        /// Projected curve to the faces it lies on. Render draws each key, the first face picks its
        /// line style, and the Complete command is enabled while any key exists.
        /// </summary>
        readonly IMultiValueDictionary<ITrimmedCurve, INominalFace> projectedCurvesToNomFaces = CollectionHelper.CreateMultiValueDictionary<ITrimmedCurve, INominalFace>();
        readonly ObservableCollection<INominalFace> targetNomFaces = new ObservableCollection<INominalFace>();

        readonly IDictionary<INominalFace, double> offsetFacesInfo = new Dictionary<INominalFace, double>();

        /// <summary>
        /// Projected block edges to their block faces; only counted to enable Complete and cleared
        /// after applying.
        /// </summary>
        readonly IMultiValueDictionary<IBlockEdge, IBlockFace> projectedBlockEdgesToBlockFaces = CollectionHelper.CreateMultiValueDictionary<IBlockEdge, IBlockFace>();
        /// <summary>
        /// Block-face targets; while non-empty, PreviewProjection builds its input from block faces
        /// and edges instead of the raw selection.
        /// </summary>
        readonly ObservableCollection<IBlockFace> targetBlockFaces = new ObservableCollection<IBlockFace>();

        /// <summary>
        /// Filled by each PreviewProjection call and passed to ProjectToSolidCommand in
        /// ApplyProjection, so the applied result matches the last preview.
        /// </summary>
        readonly ProjectPreviewResults _results = new ProjectPreviewResults();

        /// <summary>
        /// Holds one overlay per body; cleared when the handler is disabled and at the start of
        /// every target-face change.
        /// </summary>
        readonly OverlayAppearanceTracker overlayAppearanceTracker = new OverlayAppearanceTracker();

        /// <summary>
        /// Rebuilds the highlight from scratch on every change rather than patching it. For
        /// example, three target faces on two bodies give two overlays, each mapping its faces'
        /// ModelerFace to one fixed red.
        /// </summary>
        void targetNomFaces_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            overlayAppearanceTracker.Clear(Window);
            if (targetNomFaces.Count > 0)
            {
                // Grouped by parent body because SetOverlayAppearance takes one appearance per
                // body.
                IEnumerable<IGrouping<INominalBody, INominalFace>> groupedNomFaces = targetNomFaces.GroupBy(f => f.Parent);

                foreach (var nomFaces in groupedNomFaces)
                {
                    INominalBody body = nomFaces.First().Parent;

                    Color color = System.Drawing.Color.FromArgb(255, 75, 75);

                    Dictionary<object, Color> modelerFaces = new Dictionary<object, Color>();

                    foreach (var nomFace in nomFaces)
                    {
                        // The indexer, unlike Dictionary.Add, does not throw if two nominal faces
                        // share a ModelerFace; the later one simply overwrites.
                        modelerFaces[nomFace.ModelerFace] = color;
                    }

                    OverlayAppearance appearance = new OverlayAppearance(FillStyle.SolidColor);
                    appearance.SetColorOverrides(modelerFaces);

                    overlayAppearanceTracker.SetOverlayAppearance(Window, body, appearance);
                }
            }
            else
            {
                overlayAppearanceTracker.Clear(Window);
            }
        }

        /// <summary>
        /// Checked in priority order: direction picking first, then source mode (Ctrl held, curves
        /// already projected, neither), then target-face mode.
        /// </summary>
        public string Hint
        {
            get
            {
                if (PickingDirection)
                {
                    return HintResources.ProjectToSolidPickDirection;
                }

                if (Mode == ToolMode.PickSourceCurves)
                {
                    if (ModifierKeyHelper.IsPressed(Keys.Control))
                        return HintResources.ProjectToSolidAddTarget;
                    if (projectedCurvesToNomFaces.Keys.Count > 0)
                        return HintResources.ProjectToSolidFinish;
                    return HintResources.ProjectToSolidPickTarget;
                }

                if (mode == ToolMode.PickTargetFaces)
                    return HintResources.ProjectToSolidPickLimitingFaces;

                return HintResources.ProjectToSolidPickTarget;
            }
        }

        /// <summary>
        /// Returns early on an unchanged value so that the SelectionChanged handler and the command
        /// handlers are never attached twice or detached when not attached.
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                if (value == IsEnabled)
                {
                    return;
                }

                base.IsEnabled = value;

                if(value)
                {
                    this.Window.SelectionChanged += window_SelectionChanged;
                }
                else
                {
                    // The target-face highlight would otherwise stay on the bodies after the tool
                    // is turned off.
                    overlayAppearanceTracker.Clear(this.Window);

                    this.Window.SelectionChanged -= window_SelectionChanged;
                }

                SetCommandHandlers(value);
            }
        }

        private ToolMode Mode
        {
            get
            {
                return mode;
            }
            set
            {
                mode = value;
            }
        }

        private const double cylinderRatio = 0.07;

        /// <summary>
        /// The add flag attaches or detaches handlers by command name. These are the four tool
        /// guide steps and the four option toggles, and the set must match between enable and
        /// disable.
        /// </summary>
        void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("ToolGuideProjectSolidSelectCurves", ToolGuideProjectSolidSelectCurves_Execute, ToolGuideProjectSolidSelectCurves_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideProjectSolidSelectDirection", ToolGuideProjectSolidSelectDirection_Execute, ToolGuideProjectSolidSelectDirection_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideProjectSolidSelectTarget", ToolGuideProjectSolidSelectTarget_Execute, ToolGuideProjectSolidSelectTarget_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideProjectSolidComplete", ToolGuideProjectSolidComplete_Execute, ToolGuideProjectSolidComplete_Update, add);
            UICommandHelper.SetCommandHandlers("ProjectThroughSolids", ExecuteProjectThroughSolids, UpdateProjectThroughSolids, add);
            UICommandHelper.SetCommandHandlers("ExtendProjectedEdges", ExecuteExtendProjectedEdges, UpdateExtendProjectedEdges, add);
            UICommandHelper.SetCommandHandlers("ProjectToSolidExtendTargetFaces", ExecuteExtendTargetFaces, UpdateExtendTargetFaces, add);
            UICommandHelper.SetCommandHandlers("ProjectSilhouetteEdges", ExecuteProjectSilhouetteEdges, UpdateProjectSilhouetteEdges, add);
        }

        /// <summary>
        /// Each step command sets Mode and NextSelectionAlt together; only the direction step turns
        /// NextSelectionAlt on.
        /// </summary>
        private void ToolGuideProjectSolidSelectCurves_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            Mode = ToolMode.PickSourceCurves;
            Window.NextSelectionAlt = false;
        }

        /// <summary>
        /// Source and target steps show as checked only when NextSelectionAlt is off, so while it
        /// is on only the direction step appears checked.
        /// </summary>
        private void ToolGuideProjectSolidSelectCurves_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            ((UICommand)sender).Checked = !Window.NextSelectionAlt && mode == ToolMode.PickSourceCurves;
        }

        private void ToolGuideProjectSolidSelectDirection_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            Mode = ToolMode.PickDirection;
            Window.NextSelectionAlt = true;
        }

        private void ToolGuideProjectSolidSelectDirection_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            ((UICommand)sender).Checked = Window.NextSelectionAlt || Mode == ToolMode.PickDirection;
        }

        private void ToolGuideProjectSolidSelectTarget_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            Mode = ToolMode.PickTargetFaces;
            Window.NextSelectionAlt = false;
        }

        private void ToolGuideProjectSolidSelectTarget_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            ((UICommand)sender).Checked = !Window.NextSelectionAlt && mode == ToolMode.PickTargetFaces;
        }

        /// <summary>
        /// ApplyProjection reads targetNomFaces, _selection and _results, so the clears must come
        /// after it. Clearing targetNomFaces also fires CollectionChanged, which removes the face
        /// highlight.
        /// </summary>
        private void ToolGuideProjectSolidComplete_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            ApplyProjection(true);

            projectedCurvesToNomFaces.Clear();
            projectedBlockEdgesToBlockFaces.Clear();

            Mode = ToolMode.PickSourceCurves;
            targetNomFaces.Clear();
            targetBlockFaces.Clear();
        }

        private void ToolGuideProjectSolidComplete_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            ((UICommand)sender).Enabled = projectedCurvesToNomFaces.KeyCount > 0 || projectedBlockEdgesToBlockFaces.KeyCount > 0;
        }

        /// <summary>
        /// Each option command flips its flag on the options panel and reruns the preview on the
        /// current selection, so the preview reflects the new setting at once.
        /// </summary>
        public void ExecuteProjectThroughSolids(object sender, EventArgs e)
        {
            if(!IsActive)
            {
                return;
            }

            ProjectToSolidToolOptionsPanel options = ProjectOptionPanel;
            options.ProjectThroughSolids = !options.ProjectThroughSolids;

            PreviewProjection(CurrentContext.Selection);
        }

        /// <summary>
        /// Checked mirrors the panel flag; the option is disabled when every selected item resolves
        /// to a point.
        /// </summary>
        private void UpdateProjectThroughSolids(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            ProjectToSolidToolOptionsPanel options = ProjectOptionPanel;
            (sender as UICommand).Checked = options.ProjectThroughSolids;
            (sender as UICommand).Enabled = !OnlyPointsSelected;
        }

        public void ExecuteExtendProjectedEdges(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            ProjectToSolidToolOptionsPanel options = ProjectOptionPanel;
            options.ExtendProjectedEdges = !options.ExtendProjectedEdges;

            PreviewProjection(CurrentContext.Selection);
        }

        private void UpdateExtendProjectedEdges(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            ProjectToSolidToolOptionsPanel options = ProjectOptionPanel;
            (sender as UICommand).Checked = options.ExtendProjectedEdges;
            (sender as UICommand).Enabled = !OnlyPointsSelected;
        }

        public void ExecuteExtendTargetFaces(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            ProjectToSolidToolOptionsPanel options = ProjectOptionPanel;
            options.ExtendTargetFaces = !options.ExtendTargetFaces;

            PreviewProjection(CurrentContext.Selection);
        }

        private void UpdateExtendTargetFaces(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            ProjectToSolidToolOptionsPanel options = ProjectOptionPanel;
            (sender as UICommand).Checked = options.ExtendTargetFaces;
            (sender as UICommand).Enabled = !OnlyPointsSelected;
        }

        public void ExecuteProjectSilhouetteEdges(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            ProjectToSolidToolOptionsPanel options = ProjectOptionPanel;
            options.ProjectSilhouetteEdges = !options.ProjectSilhouetteEdges;

            PreviewProjection(CurrentContext.Selection);
        }

        private void UpdateProjectSilhouetteEdges(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            ProjectToSolidToolOptionsPanel options = ProjectOptionPanel;
            (sender as UICommand).Checked = options.ProjectSilhouetteEdges;
            (sender as UICommand).Enabled = !OnlyPointsSelected;
        }

        private void window_SelectionChanged(object sender, SelectionEventArgs e)
        {
            // The flag lets selection changes go by without triggering a preview.
            if (!ignoreSelectionChanged)
            {
                PreviewProjection(CurrentContext.Selection);
            }
        }

        /// <summary>
        /// True only when the selection is non-empty and every item yields a point from
        /// PlaneFactory.GetPointFromObject. Three selected items all giving points return true; an
        /// empty selection returns false, so options stay enabled with nothing selected.
        /// </summary>
        private bool OnlyPointsSelected
        {
            get
            {
                int count = CurrentContext.Selection.Count;
                if (count == 0)
                {
                    return false;
                }
                int pointCount = 0;
                foreach (IEvaluation item in CurrentContext.Selection)
                {
                    if (PlaneFactory.GetPointFromObject(item).HasValue)
                    {
                        pointCount++;
                    }
                }
                return count == pointCount;
            }
        }
        
        /// <summary>
        /// Uses _selection as last stored by PreviewProjection, not the live selection, together
        /// with the current option flags and the direction object.
        /// </summary>
        public void ApplyProjection(bool clearSelection)
        {
            ProjectToSolidToolOptionsPanel options = ProjectOptionPanel;
            IEvaluation directionItem = GetDirectionDefiningObject();

            Session.Current.ExecuteCommand(new ProjectToSolidCommand(Window, Resources.ProjectToSolidCommandName, _selection, targetNomFaces,
                directionItem, options.ExtendTargetFaces, options.ProjectThroughSolids, options.ExtendProjectedEdges, options.ProjectSilhouetteEdges, 
                _results, clearSelection));
        }
        
        /// <summary>
        /// Removes each point-curve entry from projectedCurvesToNomFaces and turns it into a sketch
        /// curve. The creation info, and with it DemandSketch, is built only once and only if at
        /// least one point curve is found.
        /// </summary>
        private void CreatePointCurves(ICollection<ITrimmedCurve> pointCurves)
        {
            SketchCurveCreationInfo info = null;
            foreach (ITrimmedCurve curve in pointCurves)
            {
                if (curve.Curve is IPointCurve)
                {
                    projectedCurvesToNomFaces.RemoveKey(curve);

                    if (info == null)
                    {
                        info = new SketchCurveCreationInfo(CurrentContext.DemandSketch(), CurrentContext.CurrentLayer);
                    }

                    SketchCurve.CreateComplete(info, curve);
                }
            }
        }

        private ICollection<IEvaluation> TargetObjects
        {
            get
            {
                return ProjectToSolidCommand.GetTargetObjects(targetNomFaces);
            }
        }

        /// <summary>
        /// A click on empty space clears whatever the current mode owns: the secondary selection,
        /// the main selection, or the target faces. It then reruns the preview. A click on an
        /// object is routed by mode; target faces are toggled with Ctrl or replace the set without
        /// it.
        /// </summary>
        public override void StartClick(ILine cursorRay)
        {
            if (CurrentContext.Preselection == null)
            {
                if (PickingDirection)
                {
                    CurrentContext.ClearSecondarySelection();
                }
                else if (Mode == ToolMode.PickSourceCurves)
                {
                    CurrentContext.ClearSelection();
                }
                else
                {
                    // Clearing targetNomFaces also removes its overlay through CollectionChanged.
                    targetNomFaces.Clear();
                    targetBlockFaces.Clear();
                }
                
                PreviewProjection(CurrentContext.Selection);
            }
            else if (PickingDirection)
            {
                // With Ctrl held and a direction object already chosen, the click is ignored. This
                // keeps a single secondary item, which GetDirectionDefiningObject requires.
                if (ModifierKeyHelper.IsPressed(Keys.Control) && CurrentContext.SecondarySelection.Count > 0)
                {
                    return;
                }

                if (Mode == ToolMode.PickDirection)
                {
                    // Forced on in direction mode so HandleSelection treats the click as an
                    // alternate selection.
                    Window.NextSelectionAlt = true;
                }
                Window.HandleSelection(CurrentContext);
            }
            else if(Mode == ToolMode.PickSourceCurves)
            {
                Window.HandleSelection(CurrentContext);
            }
            else if (CurrentContext.Preselection is IBlockFace)
            {
                IBlockFace blockFace = CurrentContext.Preselection as IBlockFace;
                // Ctrl toggles membership; a plain click makes this face the only target.
                if(ModifierKeyHelper.IsPressed(Keys.Control))
                {
                    if (targetBlockFaces.Contains(blockFace))
                    {
                        targetBlockFaces.Remove(blockFace);
                    }
                    else
                    {
                        targetBlockFaces.Add(blockFace);
                    }
                }
                else
                {
                    targetBlockFaces.Clear();
                    targetBlockFaces.Add(blockFace);
                }

                Window.HandleSelection(CurrentContext, true, false);
            }
            else
            {
                // A preselected object that is neither a block face nor a nominal face changes no
                // targets, but the preview still reruns.
                INominalFace face = CurrentContext.Preselection as INominalFace;
                if (face != null)
                {
                    if(ModifierKeyHelper.IsPressed(Keys.Control))
                    {
                        if (targetNomFaces.Contains(face))
                        {
                            targetNomFaces.Remove(face);
                        }
                        else
                        {
                            targetNomFaces.Add(face);
                        }
                    }
                    else
                    {
                        targetNomFaces.Clear();
                        targetNomFaces.Add(face);
                    }
                }
                PreviewProjection(CurrentContext.Selection);
            }
        }

        /// <summary>
        /// Clears the main selection and returns true.
        /// </summary>
        public override bool AbortMouseOperation()
        {
            CurrentContext.ClearSelection();
            return true;
        }

        private bool PickingDirection
        {
            get
            {
                return Mode == ToolMode.PickDirection || Window.NextSelectionAlt;
            }
        }

        /// <summary>
        /// Null when the active tool is not a ProjectToSolidTool; otherwise that tool's options
        /// panel.
        /// </summary>
        private ProjectToSolidToolOptionsPanel ProjectOptionPanel
        {
            get
            {
                ProjectToSolidTool tool = Window.ActiveTool as ProjectToSolidTool;
                return tool == null ? null : tool.optionsPanel;
            }
        }

        /// <summary>
        /// Last selection passed to PreviewProjection, reused by ApplyProjection.
        /// </summary>
        ICollection<IEvaluation> _selection;

        /// <summary>
        /// The direction override is computed from the first secondary-selection item when there is
        /// one; otherwise it stays null. It ends by calling UpdateScenes so the new results are
        /// drawn.
        /// </summary>
        public void PreviewProjection(ICollection<IEvaluation> selection)
        {
            _selection = selection;

            ProjectToSolidToolOptionsPanel options = ProjectOptionPanel;

            IEvaluation directionItem = null;
            Direction? directionOverride = null;

            if(CollectionHelper.TryGetFirstMember(CurrentContext.SecondarySelection, out directionItem))
            {
                directionOverride = ProjectToSolidCommand.GetDirection(directionItem);
            }

            // Builds the input from the target block faces, the selected block edges, and the
            // edges of each selected block face that is not a target, all added with AddUnique.
            // For example, targets {F1} and selection {F1, F2, E1} give F1, E1 and F2's edges.
            if (targetBlockFaces.Any())
            {
                IEnumerable<IBlockFace> blockFaces = selection.OfType<IBlockFace>().Where(item => !targetBlockFaces.Contains(item));
                List<IEvaluation> finalSelection = new List<IEvaluation>();
                finalSelection.AddUnique(targetBlockFaces);
                finalSelection.AddUnique(selection.OfType<IBlockEdge>());
                foreach (IBlockFace blockFace in blockFaces)
                {
                    finalSelection.AddUnique(blockFace.BlockEdges);
                }

                ProjectToSolidCommand.PreviewProjection(finalSelection, targetNomFaces, directionOverride, options.ProjectSilhouetteEdges, 
                            options.ExtendTargetFaces, options.ProjectThroughSolids, options.ExtendProjectedEdges, _results);
            }
            else
            {
                ProjectToSolidCommand.PreviewProjection(selection, targetNomFaces, directionOverride, options.ProjectSilhouetteEdges, 
                    options.ExtendTargetFaces, options.ProjectThroughSolids, options.ExtendProjectedEdges, _results);
            }
            
            Window.UpdateScenes();
        }

        /// <summary>
        /// Draws each projected curve, using its first face to pick the style. The disabled style
        /// is used when that face is not deleted and its body is locked. Point curves are drawn as
        /// dots six pixels across; other curves as tessellated polylines. It then draws a direction
        /// arrow centred on the selection's bounding box, or on the direction object's box when the
        /// selection has none. No arrow appears if both boxes are empty or no direction can be
        /// derived.
        /// </summary>
        bool ICustomRender.Render(IGraphics graphics, double pixelSize, bool highLight)
        {

            foreach (KeyValuePair<ITrimmedCurve, ICollection<INominalFace>> pair in projectedCurvesToNomFaces)
            {
                INominalFace sourceFace;
                if (CollectionHelper.TryGetFirstMember(pair.Value, out sourceFace))
                {
                    LineAppearance appearance = !sourceFace.IsDeleted && NominalHelper.IsLocked(sourceFace.Parent) ? LineAppearance.ProjectedCurvePreviewDisabled : LineAppearance.ProjectedCurvePreview;

                    ITrimmedCurve trimmedCurve = pair.Key;

                    IPointCurve pointCurve = trimmedCurve.Curve as IPointCurve;
                    if (pointCurve != null)
                    {
                        Window.ActiveView.DrawPoints((pointCurve.Origin).List(), pixelSize * 6, appearance.Color);
                    }
                    else
                    {
                        Point3D[] points = trimmedCurve.GetPolyline(GraphicsSceneContext.TessellationQuality);
                        Window.ActiveView.DrawLine(points, appearance);
                    }
                }
            }

            IEvaluation directionDefiningObject = GetDirectionDefiningObject();
            if (directionDefiningObject != null)
            {
                Direction? dir = ProjectToSolidCommand.GetDirection(directionDefiningObject);
                if (dir.HasValue)
                {
                    Box bbox = GetBoundingBox(CurrentContext.Selection);
                    if (bbox.IsEmpty)
                    {
                        bbox = GetBoundingBox(directionDefiningObject);
                    }
                    if (!bbox.IsEmpty)
                    {
                        DrawDoubleArrow(graphics, bbox.Center, dir.Value);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// The arrow length comes from the view's pixel size, so it keeps a similar screen size
        /// when zooming. The head is cylinderRatio of it: a length of 100 gives a head of 7, with
        /// ends at location minus and plus 50 along dir. The colour keeps blue's hue with
        /// saturation 0.55 and value 0.95.
        /// </summary>
        private void DrawDoubleArrow(IGraphics graphics, Point3D location, Direction dir)
        {
            double length = PullToolHelper.GetLineLength(graphics, graphics.PixelSize);
            double headLength = length * cylinderRatio;

            Vector halfVector = length * 0.5 * dir;

            Point3D[] points = new[] { location - halfVector, location + halfVector };

            Color color = System.Drawing.Color.Blue;
            ColorHsv hsv = new ColorHsv(color.GetHue(), .55f, .95f);
            graphics.DrawDoubleArrow(location, length, headLength, hsv.Color, points, false);
        }

        /// <summary>
        /// While NextSelectionAlt is on, the hovered object wins, so the arrow follows the cursor
        /// before the click. Otherwise the direction comes from the secondary selection only when
        /// it holds exactly one item; zero or several give null.
        /// </summary>
        private IEvaluation GetDirectionDefiningObject()
        {
            IEvaluation eval = CurrentContext.Preselection;
            if (this.Window.NextSelectionAlt && eval != null)
            {
                return eval;
            }

            ICollection<IEvaluation> secondarySelection = CurrentContext.SecondarySelection;
            if (secondarySelection.Count == 1)
            {
                return secondarySelection.GetFirstMember();
            }

            return null;
        }

        /// <summary>
        /// Adds the four step buttons in order: curves, direction, targets, complete.
        /// </summary>
        void IToolGuide.InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideProjectSolidSelectCurves"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideProjectSolidSelectDirection"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideProjectSolidSelectTarget"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideProjectSolidComplete"));
        }

        bool IToolGuide.Locked
        {
            get { return false; }
        }

        public event EventHandler Reset;
        public void OnReset()
        {
            if (Reset != null)
            {
                Reset(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Sums the boxes of the items that implement IBounded, in model coordinates. Other items
        /// add nothing, and Render checks the result with IsEmpty.
        /// </summary>
        Box GetBoundingBox(ICollection<IEvaluation> evals)
        {
            Box bbox = new Box();

            foreach (IEvaluation item in evals)
            {
                IBounded bounded = item as IBounded;
                if(bounded != null)
                {
                    bbox += bounded.GetBoundingBox(Matrix.Identity);
                }
            }

            return bbox;
        }

        /// <summary>
        /// Single-item form: returns Box.Empty for anything not IBounded, which makes Render skip
        /// the arrow.
        /// </summary>
        private static Box GetBoundingBox(IEvaluation eval)
        {
            IBounded bounded = eval as IBounded;
            if (bounded != null)
            {
                return bounded.GetBoundingBox(Matrix.Identity);
            }
            else
                return Box.Empty;
        }

        /// <summary>
        /// Rejects null. With the meshing integration option on and its ribbon tab active, it
        /// rejects items BlockingHelper refuses, except in target-face mode. In target-face mode
        /// without alternate selection, it allows only block faces when the selection holds block
        /// edges and only nominal faces otherwise. Everything else passes.
        /// </summary>
        public virtual bool IsValid(IEvaluation target, bool preselection)
        {
            if (target == null)
                return false;

            if (OblaLio.IncubatorOptions.MelmedexMeshingIntegration && AmiToolRibbonHelper.AmiMeshingTabActive() && !BlockingHelper.IsValidSelection(target) && Mode != ToolMode.PickTargetFaces)
                return false;

            if (!Window.NextSelectionAlt && Mode == ToolMode.PickTargetFaces)
            {
                if (CurrentContext.Selection.OfType<IBlockEdge>().Any())
                {
                    return target is IBlockFace;
                }
                return target is INominalFace;
            }
            return true;
        }
    }
}
