/*
 * Runs an interactive tool that finds and fills holes in meshes. In the problem-list modes, each
 * mesh boundary loop becomes a polyline problem area, and fixing builds a MeshFixHolesCommand from
 * the chosen Cap/Patch and Together/Separately options. In the SelectGeometry mode, every
 * selection change rebuilds a preview. The selected edge loops and any secondary-selected sketch
 * curves are passed to the connected mesh's hole filler, and each returned fill region becomes a
 * MeshRegionProblemArea that can be excluded before committing. The geometryMode field and
 * Window.NextSelectionAlt act as a shared sub-mode, read by click handling, selection validation,
 * hints and button state. Turning IsEnabled on wires the window events and UI command handlers,
 * and turning it off unwires them.
 */
using System;
using System.CodeDom;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Display;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using OblaLio.UICommands;
using LineSegment = OblaLio.Geometry.LineSegment;
using Facet = OblaLio.Display.Facet;

namespace OblaLio.UserInterface
{
    class MeshHolesHandler : BaseFixHandler
    {
        /// <summary>
        /// Fill options passed to every fill command and to the preview filler. They change only
        /// through the four option command handlers below.
        /// </summary>
        private MeshBodyHelper.FillOption1 fillOption1 = MeshBodyHelper.FillOption1.Patch;
        private MeshBodyHelper.FillOption2 fillOption2 = MeshBodyHelper.FillOption2.Together;

        /// <summary>
        /// Sub-mode used inside SelectGeometry: picking edge loops, picking guide curves, or
        /// toggling preview regions to exclude. Reset to Geometry after a successful command and
        /// when SelectGeometry is entered.
        /// </summary>
        private GeometrySelectMode geometryMode = GeometrySelectMode.Geometry;

        private enum GeometrySelectMode
        {
            Geometry,
            GuideCurves,
            ExcludeRegions
        }

        private MeshHolesOptionsGroup1 optionsGroup1;
        private MeshHolesOptionsGroup2 optionsGroup2;

        /// <summary>
        /// Persistent option values keyed by the same names that are used for the command handlers
        /// and the option-panel radio buttons.
        /// </summary>
        private readonly PersistentToolOption<bool> fixHolesCap;
        private readonly PersistentToolOption<bool> fixHolesPatch;

        private readonly PersistentToolOption<bool> fixHolesTogether;
        private readonly PersistentToolOption<bool> fixHolesSeparately;

        /// <summary>
        /// Only creates the persistent options; event and command wiring waits until IsEnabled is
        /// set to true.
        /// </summary>
        public MeshHolesHandler(IInteractionWindow window)
            : base(window)
        {
            // Patch and Together are the starting fill options, as the fields above start.
            fixHolesCap = new PersistentToolOption<bool>("MeshHolesCap", false);
            fixHolesPatch = new PersistentToolOption<bool>("MeshHolesPatch", true);
            fixHolesTogether = new PersistentToolOption<bool>("MeshHolesTogether", true);
            fixHolesSeparately = new PersistentToolOption<bool>("MeshHolesSeparately", false);
        }

        #region Helper methods: Tool-specific methods

        /// <summary>
        /// The add flag attaches the Execute/Update handler pairs when true and detaches them when
        /// false, so the same call serves both setup and teardown.
        /// </summary>
        protected void SetToolOptionCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("MeshHolesCap",
                    FixHolesCap_Execute, FixHolesCap_Update, add);

            UICommandHelper.SetCommandHandlers("MeshHolesPatch",
                    FixHolesPatch_Execute, FixHolesPatch_Update, add);

            UICommandHelper.SetCommandHandlers("MeshHolesTogether",
                    FixHolesTogether_Execute, FixHolesTogether_Update, add);

            UICommandHelper.SetCommandHandlers("MeshHolesSeparately",
                    FixHolesSeparately_Execute, FixHolesSeparately_Update, add);
        }

        public MeshBodyHelper.FillOption1 FillOption1
        {
            get
            {
                return fillOption1;
            }
        }

        public MeshBodyHelper.FillOption2 FillOption2
        {
            get
            {
                return fillOption2;
            }
        }

        private void FixHolesCap_Execute(object sender, EventArgs e)
        {
            fillOption1 = MeshBodyHelper.FillOption1.Cap;
        }

        /// <summary>
        /// Shows the Cap button as checked only while Cap is the current fill option.
        /// </summary>
        private void FixHolesCap_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = fillOption1 == MeshBodyHelper.FillOption1.Cap;
        }

        private void FixHolesPatch_Execute(object sender, EventArgs e)
        {
            fillOption1 = MeshBodyHelper.FillOption1.Patch;
        }

        private void FixHolesPatch_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = fillOption1 == MeshBodyHelper.FillOption1.Patch;
        }

        private void FixHolesTogether_Execute(object sender, EventArgs e)
        {
            fillOption2 = MeshBodyHelper.FillOption2.Together;
        }

        /// <summary>
        /// Together/Separately only matter when more than one hole is being filled, so both buttons
        /// are enabled or disabled by the same rule.
        /// </summary>
        private void FixHolesTogether_Update(object sender, EventArgs e)
        {
            (sender as UICommand).Enabled = EnableSeparateTogetherOptions;
            (sender as UICommand).Checked = fillOption2 == MeshBodyHelper.FillOption2.Together;
        }

        private void FixHolesSeparately_Execute(object sender, EventArgs e)
        {
            fillOption2 = MeshBodyHelper.FillOption2.Separately;
        }

        private void FixHolesSeparately_Update(object sender, EventArgs e)
        {
            (sender as UICommand).Enabled = EnableSeparateTogetherOptions;
            (sender as UICommand).Checked = fillOption2 == MeshBodyHelper.FillOption2.Separately;
        }

        /// <summary>
        /// `&amp;&amp;` binds tighter than `||`, so this is true when any one of three cases holds.
        /// The first is more than one non-excluded area with nothing selected. The second is more
        /// than one selected area. The third is more than one selected item in SelectGeometry mode.
        /// For example, three non-excluded areas and no selection give true, while one area and one
        /// selected edge loop give false.
        /// </summary>
        private bool EnableSeparateTogetherOptions
        {
            get
            {
                return ProblemAreas.Count(a => !a.IsExcluded) > 1 && SelectedProblemAreas.Count == 0
                    || SelectedProblemAreas.Count > 1
                    || (Mode == SelectMode.SelectGeometry && CurrentContext.Selection.Count > 1);
            }
        }

        /// <summary>
        /// Transfers the four persistent values in both directions depending on value, then
        /// attaches or detaches the matching command handlers.
        /// </summary>
        public void EnableToolOptions(bool value)
        {
            fixHolesCap.TransferValue(this, value);
            fixHolesPatch.TransferValue(this, value);

            fixHolesTogether.TransferValue(this, value);
            fixHolesSeparately.TransferValue(this, value);

            SetToolOptionCommandHandlers(value);
        }

        #endregion

        #region Overridden methods required by BaseFixHandler

        /// <summary>
        /// Creates both option groups on enable. On disable, it disposes them only when both exist,
        /// and then nulls them so a second disable does nothing.
        /// </summary>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                optionsGroup1 = new MeshHolesOptionsGroup1(optionsPanel, this);
                optionsGroup2 = new MeshHolesOptionsGroup2(optionsPanel, this);
            }
            else if (optionsGroup1 != null && optionsGroup2 != null)
            {
                optionsGroup1.Dispose();
                optionsGroup2.Dispose();
                optionsGroup1 = null;
                optionsGroup2 = null;
            }
        }

        /// <summary>
        /// The nominal-body overload reports no problems, so only the mesh overload below produces
        /// hole problem areas.
        /// </summary>
        protected override ICollection<IProblemArea> FindProblemAreas(ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated)
        {
            interrupted = false;
            truncated = false;
            return EmptyCollection<IProblemArea>.Default;
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            // Every true adds the event and command handlers and every false removes them, so true
            // and false calls must alternate to avoid duplicate or missing handlers.
            set
            {
                base.IsEnabled = value;

                if (value)
                {
                    Window.PreselectionHitListChanged += Window_PreselectionHitListChanged;
                }
                else
                {
                    Window.PreselectionHitListChanged -= Window_PreselectionHitListChanged;
                }

                if (value)
                {
                    Window.SelectionChanged += Window_SelectionChanged;
                }
                else
                {
                    Window.SelectionChanged -= Window_SelectionChanged;
                }

                UICommandHelper.SetCommandHandlers("ToolGuideSelectFixMeshHoleGuideCurve",
                    ToolGuideSelectFixMeshHoleGuideCurve_Execute, ToolGuideSelectFixMeshHoleGuideCurve_Update, value);

                UICommandHelper.SetCommandHandlers("ToolGuideSelectFixMeshHoleSelectRegions",
                    ToolGuideSelectFixMeshHoleSelectRegions_Execute, ToolGuideSelectFixMeshHoleSelectRegions_Update, value);

                EnableToolOptions(value);
            }
        }

        /// <summary>
        /// While the next pick is for a guide curve, preselection is left alone. Otherwise, hovered
        /// mesh edges are widened to whole boundary loops so a click picks a complete hole.
        /// </summary>
        private void Window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {    
            if (Window.NextSelectionAlt)
                return;

            ToolHelper.UpselectMeshEdgesToBoundaryLoops(e);
        }

        /// <summary>
        /// In SelectGeometry, each selection change recomputes the whole preview from the current
        /// edge-loop selection and the secondary-selected guide curves.
        /// </summary>
        private void Window_SelectionChanged(object sender, EventArgs eventArgs)
        {
            if (Mode == SelectMode.SelectGeometry)
            {
                var meshEdgeLoops = CurrentContext.FilterSelection<IMeshPoint>().Where(meshPoint => meshPoint.Code == MeshPointCode.MeshEdgeLoop).ToList();
                var guideCurves = CurrentContext.FilterSecondarySelection<ISketchCurve>().ToList();
                GeneratePreview(meshEdgeLoops, guideCurves);
            }
        }
        /// <summary>
        /// Builds the guide dialog with problem and geometry mode buttons on the left, then
        /// exclude, guide-curve and region buttons on the right, and finally the complete button.
        /// </summary>
        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            var commands = new List<UICommand>();
            commands.Add(UICommandManager.Instance.GetUICommand("ToolGuideFixSelectProblem"));
            commands.Add(UICommandManager.Instance.GetUICommand("ToolGuideFixSelectGeometry"));
            dialog.AddButtonGroup(commands, ButtonGroupAlignment.Left);
            commands.Clear();
            commands.Add(UICommandManager.Instance.GetUICommand("ToolGuideFixExcludeProblem"));
            commands.Add(UICommandManager.Instance.GetUICommand("ToolGuideSelectFixMeshHoleGuideCurve"));
            commands.Add(UICommandManager.Instance.GetUICommand("ToolGuideSelectFixMeshHoleSelectRegions"));
            dialog.AddButtonGroup(commands, ButtonGroupAlignment.Right);
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideFixComplete"));
        }

        /// <summary>
        /// Scans each mesh's boundary loops and turns every loop into one problem area. It stops
        /// early when the result limit is reached, which sets truncated, or when the interruptor
        /// fires, which sets interrupted. In both cases the areas found so far are returned.
        /// </summary>
        protected override ICollection<IProblemArea> FindProblemAreas(ICollection<IMesh> meshes, out bool interrupted, out bool truncated)
        {
            InitializeCheckInterrupt(out interrupted, out truncated);

            FindInterruptor checkInterrupt = new FindInterruptor(this);

            List<IProblemArea> result = new List<IProblemArea>();

            foreach (var mesh in meshes)
            {
                if (MeshBodyHelper.GetAllBoundaryLoops(mesh, out var problems))
                {
                    foreach (var boundary in problems)
                    {
                        checkInterrupt.Check();
                        // The boundary pair identifies the loop, and the resulting point is
                        // converted to the mesh's equivalent occurrence so the problem area refers
                        // to the visible instance.
                        var meshPoint = MeshPoint.Create(mesh, boundary.First, boundary.Second);
                        var occurrencePoint = mesh.GetEquivalentOccurrence<IMeshPoint>(meshPoint);
                        IProblemArea problemArea = new MeshPolylineProblemArea(RootProblemArea, ListHelper.List(occurrencePoint), this);
                        MergeProblemArea(problemArea, result);
                        // The limit check comes before the interrupt check, so hitting the limit
                        // returns at once without setting interrupted.
                        if (CheckLimitAndRefreshDisplay(result, out truncated))
                            return result;
                        if (checkInterrupt.Interrupted)
                        {
                            interrupted = true;
                            return result;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// In SelectGeometry, selected region areas are the ones to leave out. With regions 0, 1
        /// and 2 and region 1 selected, includedIndices is [0, 2]. The mesh is taken from the first
        /// mesh point among the selection points, and null is returned when there is none.
        /// </summary>
        protected override IFixCommand Fix(ICollection<SelectionPoint> selectionPoints)
        {
            if (Mode == SelectMode.SelectGeometry)
            {
                var selectedProblemAreas = SelectedProblemAreas.OfType<MeshRegionProblemArea>();
                var allRegionIndices = ProblemAreas.OfType<MeshRegionProblemArea>().Select(p => p.RegionIndex);
                List<int> selectedToExcludeIndices = selectedProblemAreas.Select(problemArea => problemArea.RegionIndex).ToList();
                var includedIndices = allRegionIndices.Where(idx => !selectedToExcludeIndices.Contains(idx)).ToList();
                IMesh workingMesh = SelectionPoint.Evaluations(selectionPoints).OfType<IMeshPoint>().ToList().FirstOrDefault()?.Parent;

                if (workingMesh == null)
                    return null;

                return new MeshFixHolesFromPreviewCommand(Window, workingMesh, includedIndices);
            }
            else
            {
                // Outside SelectGeometry, the fill works directly on the selection points with the
                // current options, and the last two arguments are passed as null.
                return new MeshFixHolesCommand(Window, selectionPoints, fillOption1, fillOption2, null, null);
            }
        }

        /// <summary>
        /// After a successful command, this clears the guide-curve secondary selection and returns
        /// to plain geometry picking, so the next operation starts without stale curves.
        /// </summary>
        protected override bool ExecuteCommand(ICommand command)
        {
            if (base.ExecuteCommand(command))
            {
                CurrentContext.SecondarySelection = new Collection<IEvaluation>();
                geometryMode = GeometrySelectMode.Geometry;
                Window.NextSelectionAlt = false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Non-excluded areas supply the mesh points to fill. Excluded areas supply their selection
        /// points, which go to the command's SelectionPoints. Nothing runs when every area is
        /// excluded.
        /// </summary>
        protected override void FixProblems(ICollection<IProblemArea> problemAreas, bool fromSelection)
        {
            // Evals that are not IMeshPoint become null entries here through the `as` cast.
            ICollection<IMeshPoint> selectionToFix = problemAreas.Where(p => !p.IsExcluded).SelectMany(p => p.Evals.Select(e => e as IMeshPoint)).ToList();
            var excludes = problemAreas.Where(p => p.IsExcluded).Select(p => p.SelectionPoints);
            var command = new MeshFixHolesCommand(Window, selectionToFix, fillOption1, fillOption2, null, null);
            command.SelectionPoints = excludes.ToList();
            if (selectionToFix.Count > 0)
            {
                ExecuteCommand(command);
            }
        }
        /// <summary>
        /// Click handling in SelectGeometry is split by sub-mode. All other modes fall through to
        /// the base click.
        /// </summary>
        public override void StartClick(ILine cursorRay)
        {
            if (Mode == SelectMode.SelectGeometry)
            {
                if (Window.NextSelectionAlt)
                {
                    // Ctrl is set only for the duration of HandleSelection so guide-curve picks
                    // add to the selection instead of replacing it, and it is released before
                    // returning.
                    ModifierKeyHelper.SetCtrl(true);
                    Window.HandleSelection(CurrentContext);

                    // While in GuideCurves mode, NextSelectionAlt is set again after each pick so
                    // the user can keep adding curves.
                    if (geometryMode is GeometrySelectMode.GuideCurves)
                        Window.NextSelectionAlt = true;

                    ModifierKeyHelper.SetCtrl(false);
                    return;
                }
                // In ExcludeRegions, a click only toggles the region under the cursor and
                // refreshes the scene. It never reaches base selection, so the edge-loop selection
                // stays intact.
                if (geometryMode is GeometrySelectMode.ExcludeRegions)
                {
                    var hit = Window.ActiveTool.SelectedHandle as MeshRegionProblemArea;
                    if (hit != null)
                    {
                        Select(hit, PickboxSelectionMergeType.Toggle);
                        Window.UpdateScenes(UpdateSceneType.RenderRecord | UpdateSceneType.KeepChanged, false, true);
                    }
                    return;
                }
            }

            base.StartClick(cursorRay);
        }

        /// <summary>
        /// Alternate picks accept only sketch curves. ExcludeRegions accepts no geometry, because
        /// regions are toggled in StartClick. Otherwise only mesh points that stand for a whole
        /// edge loop are valid.
        /// </summary>
        protected override bool IsValidSelection(IEvaluation selection)
        {
            if (Window.NextSelectionAlt)
                return selection is ISketchCurve;

            if (geometryMode is GeometrySelectMode.ExcludeRegions)
                return false;

            IMeshPoint meshPoint = selection as IMeshPoint;

            if (meshPoint == null)
                return false;

            return meshPoint.Code == MeshPointCode.MeshEdgeLoop;
        }

        public override bool CanSelect(IProblemArea problemArea)
        {
            // select mesh and guide curves
            if (Mode == SelectMode.SelectGeometry)
            {
                // In SelectGeometry, problem areas can be selected only while excluding regions
                // and not while picking guide curves, and then only preview regions qualify.
                if (geometryMode != GeometrySelectMode.ExcludeRegions || Window.NextSelectionAlt)
                    return false;
            }

            if (problemArea == null)
                return false;

            if (Mode == SelectMode.SelectGeometry)
                return problemArea is MeshRegionProblemArea;

            return base.CanSelect(problemArea);
        }

        /// <summary>
        /// No pick-box filter is applied, so what can be picked is decided by IsValidSelection and
        /// CanSelect.
        /// </summary>
        public override PickBoxFilter PickBoxFilter
        {
            get
            {
                return PickBoxFilter.None;
            }
        }

        /// <summary>
        /// The checks run in priority order and the first match wins. For example, in
        /// SelectGeometry with a guide-curve pick pending, the guide-curve hint shows even if Ctrl
        /// is held or something is selected.
        /// </summary>
        protected override string PostHint()
        {
            if (Mode == SelectMode.SelectGeometry && Window.NextSelectionAlt)
            {
                return HintResources.MeshFixHolesSelectGuideCurves;
            }
            if (Mode == SelectMode.SelectGeometry && geometryMode is GeometrySelectMode.ExcludeRegions)
            {
                return HintResources.MeshFixHolesSelectRegionsToExclude;
            }
            if (Mode == SelectMode.SelectGeometry && ModifierKeyHelper.IsPressed(Keys.Control))
            {
                return HintResources.MeshFixHolesGeometryCtrlSelect;
            }
            if (Mode == SelectMode.SelectGeometry && CurrentContext.Selection.Count > 0)
            {
                return HintResources.MeshFixHolesComplete;
            }
            if (Mode == SelectMode.SelectGeometry)
            {
                return HintResources.MeshFixHolesGeometrySelect;
            }
            if (this.CurrentContext.Preselection != null)
            {
                return HintResources.MeshFixHolesPreSelect;
            }
            if (SelectedProblemAreas.Count > 0)
            {
                return HintResources.MeshFixHolesComplete;
            }
            if (ProblemAreas.Count > 0)
            {
                return HintResources.MeshFixHolesSelect;
            }
            return HintResources.MeshFixHolesNoProblems;
        }

        /// <summary>
        /// Chooses the singular text for exactly one problem, a formatted count for more than one,
        /// and an empty string for none.
        /// </summary>
        protected override string PreHint()
        {
            if (ProblemAreas.Count == 1)
            {
                return HintResources.MeshFixHolesPreHintSingle;
            }
            if (ProblemAreas.Count > 0)
            {
                return string.Format(HintResources.MeshFixHolesPreHintPlural, ProblemAreas.Count);
            }
            return string.Empty;
        }

        /// <summary>
        /// Rebuilds the preview from scratch: existing problem areas are cleared first, so an empty
        /// edge-loop selection leaves no preview at all.
        /// </summary>
        private void GeneratePreview(ICollection<IMeshPoint> meshEdgeLoops, ICollection<ISketchCurve> guideCurves)
        {
            ClearProblemAreas();
            if (!meshEdgeLoops.Any())
            {
                return;
            }
            IList<ITrimmedCurve> geometryList = new List<ITrimmedCurve>();
            foreach (var guide in guideCurves)
            {
                // Each guide curve's master trimmed curve is used, and it is brought into the
                // mesh's space further down.
                geometryList.Add(guide.Master().TrimmedCurve);
            }
            // Select works on only one occurrence at a time. The occurrence is whatever is visible (ocurrence or master)
            IMesh workingMeshOcc = meshEdgeLoops.FirstOrDefault().Parent;
            if (workingMeshOcc == null)
                return;

            var loopCount = meshEdgeLoops.Count;
            var edges = new List<int[]>(loopCount);
            // Each loop's edge indices are copied into their own array. Loops without edge data,
            // or with fewer than three edges, cannot bound a fillable hole and are skipped.
            for (var i = 0; i < loopCount; i++)
            {
                var workingMeshPoint = meshEdgeLoops.GetMemberByIndex(i);
                if (workingMeshPoint.MeshHitInfoInternal.Edges == null)
                    continue;

                var edgeCount = workingMeshPoint.MeshHitInfoInternal.Edges.Length;
                if (edgeCount < 3)
                    continue;

                var edge = new int[edgeCount];
                for (var j = 0; j < edgeCount; j++)
                    edge[j] = workingMeshPoint.MeshHitInfoInternal.Edges[j];
                edges.Add(edge);
            }

            // Filling works on the display's connected mesh, so the preview is dropped when the
            // mesh has no display or no connectivity data.
            BodyDisplay meshDisplay = GraphicsSceneContext.GetMeshDisplay(workingMeshOcc);
            if (meshDisplay == null)
                return;

            var connectiviteMesh = meshDisplay.ConnectedMesh;
            if (connectiviteMesh == null)
                return;

            IList<double> vertices = null;
            IList<IList<int>> indices = null;

            var filled = false;
            // Progress length scales with the loop count, for example 3 loops give 36.
            var trackerTaskLength = 12 * edges.Count;

            // When guide curves are present, the persistent Cap option is set off and Patch on
            // before filling.
            if (geometryList.Count > 0)
            {
                fixHolesCap.CurrentValue = false;
                fixHolesPatch.CurrentValue = true;
                IList<ITrimmedCurve> curveList = new List<ITrimmedCurve>();
                // Guide curves are mapped through the inverse of the master transform so they lie
                // in the same coordinate space as the connected mesh.
                Matrix instanceToMasterTransformationMatrixInverse = workingMeshOcc.Definition.MasterTransform.Inverse;
                for (int i = 0; i < geometryList.Count; i++)
                {
                    LineSegment lineSegment = geometryList[i] as LineSegment;
                    if (lineSegment != null)
                    {
                        // Line segments are transformed through the LineSegment constructor, while
                        // other curves get a transformed copy trimmed to the original interval
                        // bounds.
                        LineSegment transformedSegment = new LineSegment(lineSegment, instanceToMasterTransformationMatrixInverse);
                        curveList.Add(transformedSegment);
                    }
                    else
                    {
                        ITrimmedCurve transformedCurve = TrimmedCurve.Create(geometryList[i].CurveCreateTransformedCopy(instanceToMasterTransformationMatrixInverse), new Interval(geometryList[i].Interval.Start, geometryList[i].Interval.End));
                        curveList.Add(transformedCurve);
                    }
                }
                geometryList = curveList;
            }
            using (var progresstask = new ProgressTrackerTask(Properties.Resources.MeshFillHoles, trackerTaskLength, ProgressTrackerTask.Options.PopupNoDelay))
            {
                // Cap is requested only for FillOption1.Cap, and separate filling for anything but
                // Together. On success, vertices holds flat x, y, z coordinates and indices holds
                // one triangle-index list per filled region.
                filled = connectiviteMesh.FillHoles2A(edges, geometryList, fillOption1 == MeshBodyHelper.FillOption1.Cap, fillOption2 != MeshBodyHelper.FillOption2.Together, ref vertices, ref indices, progresstask);
            }

            if(!filled)
            {
                return;
            }
            // From here on, loopCount counts the returned fill regions, not the input loops, and
            // each region index i becomes the region's RegionIndex.
            loopCount = indices.Count;

            for (var i = 0; i < loopCount; i++)
            {
                // calculate normals (for good coloring)
                var normalVertices = new List<PositionNormalFacetVertex>();
                var facets = new List<Facet>();
                var count = indices[i].Count;
                // j walks one triangle (three indices) at a time, while c counts only the vertices
                // actually emitted, so facet indices stay packed when degenerate triangles are
                // skipped. For example, if triangle 1 of three is degenerate, the facets are
                // (0,1,2) and (3,4,5).
                for (int j = 0, c = 0; j < count; j += 3)
                {
                    // Vertex indices point at xyz triples, so vertex 4 reads vertices[12],
                    // vertices[13] and vertices[14].
                    var index = 3 * indices[i][j];
                    var p0 = new Point3D(vertices[index], vertices[index + 1], vertices[index + 2]);

                    index = 3 * indices[i][j + 1];
                    var p1 = new Point3D(vertices[index], vertices[index + 1], vertices[index + 2]);

                    index = 3 * indices[i][j + 2];
                    var p2 = new Point3D(vertices[index], vertices[index + 1], vertices[index + 2]);

                    // One face normal from the cross product is shared by all three corners, which
                    // gives flat shading per triangle. Zero-area triangles have no direction and
                    // are dropped.
                    var du = new Direction(Vector.Cross(p1 - p0, p2 - p0));
                    if (du.IsZero)
                        continue;

                    normalVertices.Add(new PositionNormalFacetVertex(p0, du));
                    normalVertices.Add(new PositionNormalFacetVertex(p1, du));
                    normalVertices.Add(new PositionNormalFacetVertex(p2, du));

                    facets.Add(new Facet(c, c + 1, c + 2));
                    c += 3;
                }

                // The preview is placed with the master transform, premultiplied by
                // TransformFromMaster when the mesh is an occurrence, so it lines up with the
                // visible instance.
                var transformation = workingMeshOcc.MasterTransform;
                var occurrenceMesh = workingMeshOcc as IMeshOcc;
                if (occurrenceMesh != null)
                {
                    transformation = occurrenceMesh.TransformFromMaster * transformation;
                }

                var addedMesh = new GeneralMeshPrimitive(normalVertices, facets);
                var problemMesh = new MeshRegionProblemArea(RootProblemArea, i, ListHelper.List(addedMesh), meshEdgeLoops, this, transformation);
                AddProblemArea(problemMesh);
            }
        }
        #endregion

        #region Handler UICommands

        /// <summary>
        /// Exclusion of problems is not offered in SelectGeometry, where ExcludeRegions is used
        /// instead.
        /// </summary>
        protected override void ToolGuideFixExcludeProblem_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            UICommand uiCommand = sender as UICommand;
            if (uiCommand == null)
                return;

            uiCommand.Enabled = Mode != SelectMode.SelectGeometry;
            uiCommand.Checked = Mode == SelectMode.ExcludeProblems;
        }

        /// <summary>
        /// Entering SelectGeometry from another mode refreshes the problem list and rebuilds the
        /// preview from the current selection. Whether or not the mode changed, the sub-mode is
        /// reset to plain geometry picking.
        /// </summary>
        protected override void ToolGuideFixSelectGeometry_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            if (Mode != SelectMode.SelectGeometry)
            {
                // re-calculate mesh holes (because the mesh might have changed) and clear region selections
                UpdateProblemAreas(false);
                var meshEdgeLoops = CurrentContext.FilterSelection<IMeshPoint>().Where(meshPoint => meshPoint.Code == MeshPointCode.MeshEdgeLoop).ToList();
                var guideCurves = CurrentContext.FilterSecondarySelection<ISketchCurve>().ToList();
                GeneratePreview(meshEdgeLoops, guideCurves);
            }
            Mode = SelectMode.SelectGeometry;
            geometryMode = GeometrySelectMode.Geometry;
            Window.NextSelectionAlt = false;
        }

        /// <summary>
        /// The geometry button shows as unchecked while a guide-curve or region sub-mode is active.
        /// Otherwise the base class decides.
        /// </summary>
        protected override void ToolGuideFixSelectGeometry_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            if (geometryMode != GeometrySelectMode.Geometry || Window.NextSelectionAlt)
            {
                ((UICommand)sender).Checked = false;
                return;
            }

            base.ToolGuideFixSelectGeometry_Update(sender, e);
        }

        /// <summary>
        /// Switches to guide-curve picking: NextSelectionAlt steers validation, preselection,
        /// clicks and hints toward sketch curves.
        /// </summary>
        private void ToolGuideSelectFixMeshHoleGuideCurve_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            geometryMode = GeometrySelectMode.GuideCurves;
            Window.NextSelectionAlt = true;
        }

        private void ToolGuideSelectFixMeshHoleGuideCurve_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            UICommand uiCommand = sender as UICommand;
            if (uiCommand == null)
                return;

            uiCommand.Enabled = Mode == SelectMode.SelectGeometry;
            // Shown as checked while either the GuideCurves sub-mode or a pending alternate pick
            // is active in SelectGeometry.
            uiCommand.Checked = Mode == SelectMode.SelectGeometry && (geometryMode is GeometrySelectMode.GuideCurves || Window.NextSelectionAlt);
        }

        /// <summary>
        /// Region exclusion turns off any pending alternate pick, so clicks toggle preview regions
        /// instead of adding curves.
        /// </summary>
        private void ToolGuideSelectFixMeshHoleSelectRegions_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            geometryMode = GeometrySelectMode.ExcludeRegions;
            Window.NextSelectionAlt = false;
        }

        private void ToolGuideSelectFixMeshHoleSelectRegions_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            UICommand uiCommand = sender as UICommand;
            if (uiCommand == null)
                return;

            // Excluding regions is offered only when there are at least two preview regions, so
            // exclusion can never remove the only region.
            uiCommand.Enabled = Mode == SelectMode.SelectGeometry && ProblemAreas.Count > 1;
            uiCommand.Checked = Mode == SelectMode.SelectGeometry && geometryMode is GeometrySelectMode.ExcludeRegions && !Window.NextSelectionAlt;
        }

        #endregion

        #region Option Panel

        /// <summary>
        /// Option group with the Patch and Cap radio buttons, which are bound by command name to
        /// the handlers above.
        /// </summary>
        private sealed class MeshHolesOptionsGroup1 : DynamicToolOptionsPanelGroupBuilder
        {
            public MeshHolesOptionsGroup1(IDynamicToolOptionsPanel optionsPanel, MeshHolesHandler handler)
                : base(optionsPanel)
            {
                foreach (ICheckBoxOption radioButton in CreateRadioButtons(new[] { "MeshHolesPatch", "MeshHolesCap" }))
                {
                    SubItems.Add(radioButton);
                }
            }

            protected override string HeaderText
            {
                get { return Resources.MeshHolesOptionsTitle; }
            }

            protected override Image HeaderImage
            {
                get { return ImageResources.AdditiveMFGHoles24; }
            }
        }

        /// <summary>
        /// Second option group, holding the Together and Separately radio buttons, whose enabled
        /// state follows EnableSeparateTogetherOptions.
        /// </summary>
        private sealed class MeshHolesOptionsGroup2 : DynamicToolOptionsPanelGroupBuilder
        {
            public MeshHolesOptionsGroup2(IDynamicToolOptionsPanel optionsPanel, MeshHolesHandler handler)
                : base(optionsPanel)
            {
                foreach (ICheckBoxOption radioButton in CreateRadioButtons(new[] { "MeshHolesTogether", "MeshHolesSeparately" }))
                {
                    SubItems.Add(radioButton);
                }
            }

            protected override string HeaderText
            {
                get { return Resources.MeshHolesOptionsTitle; }
            }

            protected override Image HeaderImage
            {
                get { return ImageResources.ToolOptionsHeader16; }
            }
        }
        #endregion
    }
}
