/*
 * Wires the topology optimization feature into the special-results module: settings edits, the
 * inflation preview of boundary conditions, the volume calculator, event reactions and the
 * commands that turn optimized grid results into mesh bodies. Most entry points first resolve the
 * active interaction window and its root part, then ask TopologyOptimizationSessionManager for the
 * active settings, and silently do nothing when any link is missing. The preview is held in
 * topoOptPreview and rebuilt from GenerateOffsetInfo. A pending flag lets boundary-condition
 * changes be deferred while the preview is hidden and applied the next time it is shown. Mesh
 * conversion reuses the same offset information so the result mesh respects inflated
 * boundary-condition faces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;



using OblaLio.UserInterface;
using OblaLio.SpecialResultsFoundation;
using OblaLio.SpecialResultsFoundation.TopologyOptimization;
using OblaLio.SpecialResultsFoundation.Commands;

using OblaLio.Geometry;
using OblaLio.Commands;
using Point3d = OblaLio.Geometry.Point3D;

using OblaLio.UICommands;
using OblaLio.Collections;
using OblaLio.Properties;

namespace OblaLio
{
    internal partial class SpecialResultsModule : BaseModule, ISpecialResultsModule
    {
        #region tools and commands

        /// <summary>
        /// Resolves the settings active for the current window's root part; the out value is null
        /// whenever false is returned, so callers only need the bool.
        /// </summary>
        bool TryGetActiveTopoOptSettings(out ITopologyOptimizationData topoOpt)
        {
            // Assigned first so every early return leaves a defined null out value.
            topoOpt = null;

            var window = InteractionWindow.ActiveWindow;
            if (window == null)
                return false;

            // Get topo opt that is currently active in the document
            topoOpt = TopologyOptimizationSessionManager.Instance.GetActive(CurrentPartHelper.GetRootPart(window));
            if (topoOpt == null)
                return false;

            return true;
        }

        public void SetTopoOptPercentReduction(double value)
        {
            ITopologyOptimizationData topoOpt;
            // Like the other setters below, this is a no-op when there is no active window or no
            // active settings; the value is handed to the session manager unchanged, with no range
            // check here.
            if (!TryGetActiveTopoOptSettings(out topoOpt))
                return;

            TopologyOptimizationSessionManager.Instance.SetVolumeReduction(topoOpt, value);
        }

        public void SetTopoOptTargetVolume(double value)
        {
            ITopologyOptimizationData topoOpt;
            if (!TryGetActiveTopoOptSettings(out topoOpt))
                return;

            TopologyOptimizationSessionManager.Instance.SetTargetVolume(topoOpt, value);
        }

        public void SetTopoOptMaximumThickness(double value)
        {
            ITopologyOptimizationData topoOpt;
            if (!TryGetActiveTopoOptSettings(out topoOpt))
                return;

            TopologyOptimizationSessionManager.Instance.SetMaximumThickness(topoOpt, value);
        }

        public void SetTopoOptPullDirection(Direction value)
        {
            ITopologyOptimizationData topoOpt;
            if (!TryGetActiveTopoOptSettings(out topoOpt))
                return;

            TopologyOptimizationSessionManager.Instance.SetPullDirection(topoOpt, value);
        }

        public void SetTopoOptInflationSize(double value)
        {
            ITopologyOptimizationData topoOpt;
            if (!TryGetActiveTopoOptSettings(out topoOpt))
                return;

            TopologyOptimizationSessionManager.Instance.SetInflationSize(topoOpt, value);
        }

        public void SetTopoOptComplianceIncrease(double value)
        {
            ITopologyOptimizationData topoOpt;
            if (!TryGetActiveTopoOptSettings(out topoOpt))
                return;

            TopologyOptimizationSessionManager.Instance.SetComplianceIncrease(topoOpt, value);
        }

        public void SetTopoOptTargetFrequency(double value)
        {
            ITopologyOptimizationData topoOpt;
            if (!TryGetActiveTopoOptSettings(out topoOpt))
                return;

            TopologyOptimizationSessionManager.Instance.SetTargetFrequency(topoOpt, value);
        }

        public bool IsTopologyOptimizationEnabled
        {
            // Reads the enabled state straight from the Apollo instance rather than from the
            // session manager that EnableTopologyOptimization goes through.
            get { return ApolloTopologyOptimizationInstance.IsEnabled; }
        }

        public void EnableTopologyOptimization(bool on)
        {
            TopologyOptimizationSessionManager.Instance.EnableTopologyOptimization(on);
        }

        public Dictionary<IEvaluation, UserInterface.TopOptPreviewItem> TopoOptPreview
        {
            // Null until a preview has been generated and again after
            // ClearTopoOptInflationPreview; callers must handle null.
            get { return this.topoOptPreview; }
        }

        /// <summary>
        /// Builds a map from each picked mesh point or nominal face to the signed offset used for
        /// inflation plus a flag that starts as false; returns an empty map when no settings are
        /// active.
        /// </summary>
        internal Dictionary<IEvaluation, Tuple<double, bool>> GenerateOffsetInfo(IPart rootPart)
        {
            // Only picks whose parent body is among the active solution bodies are kept, which
            // filters out boundary conditions on bodies not being solved.
            ICollection<IEvaluation> activeBodies = SrBodyManagerHelper.ActiveBodyManager.ActiveSolutionBodies;
            var bcRefs = new Dictionary<IEvaluation, Tuple<double, bool>>();
            ITopologyOptimizationData topoOptData = TopologyOptimizationSessionManager.Instance.GetActive(rootPart);
            if (topoOptData == null)
                return bcRefs;

            ICollection<ISpecialResultsSolution> topoOptTargetSolutions = topoOptData.SolutionSettings.Keys;
            // Keeps boundary conditions marked for mesh inflation that belong to one of the
            // settings' target solutions and have at least one pick of a supported kind.
            var bcs = rootPart.GetChildren<INominalBoundaryCondition>()
                .Where(b => b.InflationBcProperty == NominalInflationBC.MeshInflation && 
                            topoOptTargetSolutions.Contains(b.ParentSolution) &&
                            b.Evals.Any(e => e is IMeshPoint || e is INominalFace));

            foreach (var bc in bcs)
            {
                foreach (var picks in bc.Evals)
                {
                    // Repeats the pick-type test per pick because the query above only guarantees
                    // that at least one pick qualifies, not every pick.
                    if (picks is IMeshPoint || picks is INominalFace)
                    {
                        if (activeBodies.Contains(picks.Parent))
                        {
                            IEvaluation parent = picks.Parent;
                            // Inflation pushes into ordinary bodies and out of cutter bodies: with
                            // an inflation size of 2, a normal body gets -2 and a cutter body gets
                            // +2.
                            double offset = -topoOptData.BCInflationSize;
                            if (SrBodyAttributeHelper.IsCutter(parent))
                                offset *= -1;
                            Tuple<double, bool> recomputed = null;
                            // When the same pick appears in several boundary conditions, the first
                            // one seen keeps its entry and later ones are ignored, so Add never
                            // throws on a duplicate key.
                            if (!bcRefs.TryGetValue(picks, out recomputed))
                            {
                                bcRefs.Add(picks, new Tuple<double, bool>(offset, false));
                            }
                        }
                    }
                }
            }
            return bcRefs;
        }

        /// <summary>
        /// Rebuilds the inflation preview from scratch for the active window's root part.
        /// </summary>
        internal void GenerateInflationPreviewMeshes()
        {
            IInteractionWindow active = InteractionWindow.ActiveWindow;
            if (active == null)
                return;

            IPart rootPart = CurrentPartHelper.GetRootPart(active);
            if (rootPart == null)
                return;

            var bcRefs = GenerateOffsetInfo(rootPart);
            // The old preview is cleared before the new one is assigned so its items are released
            // even when the new map turns out empty.
            ClearTopoOptInflationPreview();

            // With no qualifying picks the preview stays null, which
            // IsTopoOptInflationPreviewVisible reports as not visible.
            if (bcRefs.Any())
                this.topoOptPreview = MeshBodyHelper.CreateSelectiveOffsetConnectedMeshes(bcRefs);

            // Cleared even when nothing was created, because the preview now reflects the current
            // boundary conditions.
            this.TopoOptInflationPreviewPendingUpdate = false;
        }

        internal void ClearTopoOptInflationPreview()
        {
            if (this.topoOptPreview != null)
            {
                foreach (KeyValuePair<IEvaluation, UserInterface.TopOptPreviewItem> kvp in this.topoOptPreview)
                {
                    // Each item is cleared before the dictionary is dropped so its scene objects
                    // are removed rather than orphaned.
                    kvp.Value.Clear();
                }
                this.topoOptPreview = null;
            }
        }

        /// <summary>
        /// Finds the existing topology optimization volume calculator, or returns null when there
        /// is no active target solution or no calculator yet.
        /// </summary>
        private ISpecialResultsCalculation GetTopoOptCalc()
        {
            ISpecialResultsSolution solution;
            while(true)
            {
                solution = GetActiveTopoOptSettingsFirstTargetSolution();
                if (solution == null)
                    return null;

                ISpecialResultsLoadCase parentLoadCase;
                // A target solution that belongs to a load case is swapped for that load case's
                // primary solution, and the search looks under that one.
                if (SpecialResultsLoadCase.IsLoadCase(solution.Parent, solution, out parentLoadCase))
                    solution = parentLoadCase.GetPrimaryLoadCaseSolution();

                // Both resource names are compared case-insensitively via ToLower, so calculators
                // created under either name are found.
                var topoOptVolCalcNameNew = Resources.TopoOptResultVolumeCalcNameNew.ToLower();
                var topoOptVolCalcName = Resources.TopoOptResultVolumeCalcName.ToLower();
                // If possible, get the existing calculator
                foreach (var item in solution.GetChildren<ISpecialResultsCalculation>())
                {
                    var iterName = item.Name.ToLower();
                    if (iterName == topoOptVolCalcNameNew || iterName == topoOptVolCalcName)
                        return item;
                }

                break;
            }
            return null;
        }

        /// <summary>
        /// Shows the volume calculator, creating it when none exists; does nothing while overlays
        /// are suppressed or no window is active.
        /// </summary>
        private void CreateTopoOptCalculator()
        {
            while(true)
            {
                if (CommandLine.Instance.DiscoveryLiveSuppressOverlay)
                    return;

                IInteractionWindow window = InteractionWindow.ActiveWindow;
                if (window == null)
                    return;

                // A screen rectangle is only available for graphics windows; other window types
                // get the calculator without repositioning.
                System.Drawing.Rectangle? canvas = null;
                if (InteractionWindow.ActiveWindow is GraphicsWindow gWin)
                        canvas = gWin.DisplayRectangle;

                ISpecialResultsCalculation topoOptCalc = GetTopoOptCalc();
                if (topoOptCalc != null)
                {
                    // An existing calculator is reused: made visible and, where a canvas is known,
                    // kept inside the visible area.
                    topoOptCalc.Monitor.Visible = true;

                    if (canvas.HasValue)
                        topoOptCalc.Definition.KeepInScene(canvas.Value);

                    return;
                }

                ISpecialResultsSolution solution = GetActiveTopoOptSettingsFirstTargetSolution();
                if (solution == null)
                    return;

                // Create the volume calculator
                var calculator = SpecialResultsCalculatorHelper.CreateQuickCalculation(
                    window,
                    Resources.TopoOptResultVolumeCalcNameNew,
                    QuickCalcType.Topologyoptimizationvolume,
                    -1,
                    CalculationDomainType.DocumentN,
                    ApolloAdapter.CalculatorDisplayType.Digital,
                    EmptyCollection<SelectionPoint>.Default,
                    EmptyCollection<SelectionPoint>.Default,
                    solution);
                if (canvas.HasValue)
                    calculator.Definition.ScreenPosition = SpecialResultsCalculationDef.GetDefaultPosition(canvas.Value);

                return;
            }
        }

        /// <summary>
        /// Sets visibility only when the calculator exists and is still alive; it is visible only
        /// while the feature is enabled and overlays are not suppressed, so calling this on disable
        /// hides it.
        /// </summary>
        private void UpdateTopoOptCalculatorVisibilty()
        {
            ISpecialResultsCalculation topoOptCalc = GetTopoOptCalc();
            if (NominalHelper.IsAlive(topoOptCalc))
                topoOptCalc.Monitor.Visible = ApolloTopologyOptimizationInstance.IsEnabled && !CommandLine.Instance.DiscoveryLiveSuppressOverlay;
        }

        /// <summary>
        /// Creates settings that target only the current solution, with the default
        /// boundary-condition inflation, and does nothing when no solution is current.
        /// </summary>
        public void CreateNewTopoOptSettings()
        {
            while(true)
            {
                ISpecialResultsSolution solution = MainForm.Instance.SpecialResults.SolutionManager.CurrentSolution;
                if (solution == null)
                    return;

                IInteractionWindow window = InteractionWindow.ActiveWindow;
                IPart part = CurrentPartHelper.GetRootPart(window);
                CreateTopologyOptimizationCommand.Execute(
                    window,
                    part,
                    new Set<ISpecialResultsSolution>() { solution },
                    SolutionManager.GetDefaultBCInflation());

                return;
            }
        }

        /// <summary>
        /// Returns null both when no settings are active and when the settings have no target
        /// solutions.
        /// </summary>
        private ISpecialResultsSolution GetActiveTopoOptSettingsFirstTargetSolution()
        {
            ITopologyOptimizationData topoOpt;
            if (!TryGetActiveTopoOptSettings(out topoOpt))
                return null;

            // Grab the first target solution in the topology opt settings
            var solutionSetting = topoOpt.SolutionSettings.FirstOrDefault();
            return solutionSetting.Key;
        }

        /// <summary>
        /// True only when at least one preview item has a visible sub-item; items with null
        /// sub-item lists are skipped instead of throwing.
        /// </summary>
        internal bool IsTopoOptInflationPreviewVisible()
        {
            return this.topoOptPreview != null && this.topoOptPreview
                .Where(i => i.Value.SubItems != null)
                .Any(p => p.Value.SubItems.Any(s => s.Visible));
        }

        /// <summary>
        /// Set when boundary conditions change while the preview is hidden; it forces a rebuild on
        /// the next show and is reset by GenerateInflationPreviewMeshes.
        /// </summary>
        internal bool TopoOptInflationPreviewPendingUpdate { get; set; }

        internal void ShowTopoOptInflationPreview(bool show)
        {
            // Showing is refused while the feature is disabled, but hiding is always allowed.
            if (show && !ApolloTopologyOptimizationInstance.IsEnabled)
                return;

            // Nothing to do when the current visibility already matches the request, which also
            // avoids needless scene refreshes.
            if (IsTopoOptInflationPreviewVisible() == show)
                return;

            // A missing, empty or stale preview is rebuilt rather than toggled; when hiding,
            // nothing exists to hide or a stale preview is left for the next show to rebuild.
            if (this.topoOptPreview == null ||
                !this.topoOptPreview.Any() ||
                this.TopoOptInflationPreviewPendingUpdate)
            {
                if (show)
                    GenerateInflationPreviewMeshes();
                return;
            }

            foreach (var kvp in this.topoOptPreview)
            {
                if (kvp.Value.SubItems != null)
                {
                    foreach (var sub in kvp.Value.SubItems)
                    {
                        // Only sub-items are toggled; the preview items themselves stay in the
                        // dictionary so a later show can reuse them.
                        sub.Visible = show;
                    }
                }
            }

            // The view is refreshed only after all flags are set so the change appears in one
            // update.
            IInteractionWindow active = InteractionWindow.ActiveWindow;
            if (active != null)
                active.UpdateScenes(UpdateSceneType.View, false, true);
        }

        private void AppendNewSeriesToTopoVolCalcs()
        {
            while(true)
            {
                ISpecialResultsSolution solution = SolutionManager.CurrentSolution;
                if (solution != null)
                {
                    // Appends a new series to every calculation under the current solution, not
                    // only the volume calculator.
                    foreach (var calc in solution.GetChildren<ISpecialResultsCalculation>())
                        calc.Monitor.Append();
                }
                return;
            }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// When the feature is enabled and the active settings have a target solution, makes the
        /// first target the current solution after the settings' solutions change.
        /// </summary>
        private void TopologyOptimizationSessionManager_SolutionsChanged(object sender, EventArgs e)
        {
            while(true)
            {
                if (!ApolloTopologyOptimizationInstance.IsEnabled)
                    return;

                IInteractionWindow window = InteractionWindow.ActiveWindow;
                if (window == null)
                    return;

                ITopologyOptimizationData topoOptData = TopologyOptimizationSessionManager.Instance.GetActive(window);
                if (topoOptData == null)
                    return;

                var firstTargetSolution = topoOptData.SolutionSettings.FirstOrDefault();
                if (firstTargetSolution.Key == null)
                    return;

                SolutionManager.ExecuteSetCurrentSolutionCommand(firstTargetSolution.Key);
                return;
            }
        }

        /// <summary>
        /// Runs before the enabled state flips: handles a running solver, turns off all
        /// visualization tools, and when enabling, switches the current solution to the first
        /// target if the current one is not a target.
        /// </summary>
        private void ApolloTopologyOptimizationInstance_EnabledChanging(object sender, TopologyOptimizationEnableChangeEventArgs e)
        {
            while (true)
            {
                if (this.solverUIState == UISolverState.Running)
                    StartSolver(true);

                TurnOffAllVisTools();

                TopoOptSolutionSettingsData solutionData;
                // The switch is skipped when disabling, when no settings come with the event, or
                // when the current solution already has settings in the map.
                if (e.NewValue == true && e.TopoOptSettings != null && !e.TopoOptSettings.SolutionSettings.TryGetValue(SolutionManager.CurrentSolution, out solutionData))
                {
                    var firstTargetSolution = e.TopoOptSettings.SolutionSettings.FirstOrDefault();
                    if (firstTargetSolution.Key != null)
                        SolutionManager.ExecuteSetCurrentSolutionCommand(firstTargetSolution.Key);
                }

                return;
            }
        }

        /// <summary>
        /// Runs after the state flips: enabling shows the preview and the calculator, while
        /// disabling removes the preview, hides the calculator and starts a new series on the
        /// calculations.
        /// </summary>
        private void ApolloTopologyOptimizationInstance_EnabledChanged(object sender, EventArgs e)
        {
            if (ApolloTopologyOptimizationInstance.IsEnabled)
            {
                ShowTopoOptInflationPreview(true);
                CreateTopoOptCalculator();
            }
            else
            {
                ClearTopoOptInflationPreview();
                UpdateTopoOptCalculatorVisibilty();
                AppendNewSeriesToTopoVolCalcs();
            }
        }

        /// <summary>
        /// The preview depends on the inflation size through GenerateOffsetInfo, so it is rebuilt
        /// at once while the feature is enabled.
        /// </summary>
        private void BcInflationSizeChanged(object sender, EventArgs e)
        {
            if (ApolloTopologyOptimizationInstance.IsEnabled)
                GenerateInflationPreviewMeshes();
        }

        private void TopoOptSettingsChanged(object sender, EventArgs e)
        {
            if (ApolloTopologyOptimizationInstance.IsEnabled)
                AppendNewSeriesToTopoVolCalcs();
        }

        private void ActiveTopologyOptimizationChanged(object sender, ActiveTopologyOptimizationChangedEventArgs e)
        {
        }

        /// <summary>
        /// Boundary-condition changes rebuild a visible preview immediately; a hidden one is only
        /// marked stale and rebuilt when next shown.
        /// </summary>
        private void TrackerUpdated(object sender, EventArgs e)
        {
            if (ApolloTopologyOptimizationInstance.IsEnabled)
            {
                if (SrChangeTracker.Instance.AnyBcChanges)
                {
                    if (IsTopoOptInflationPreviewVisible())
                        GenerateInflationPreviewMeshes();
                    else
                        this.TopoOptInflationPreviewPendingUpdate = true;
                }
            }
        }

        /// <summary>
        /// Removes the settings only when they are the single selection in the active window's root
        /// context.
        /// </summary>
        private void removeSrTopoOptCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionWindow active = InteractionWindow.ActiveWindow;
            if (active == null)
                return;

            IRootContext context = active.RootContext;
            if (context == null)
                return;

            ITopologyOptimizationData obj = context.SingleSelection as ITopologyOptimizationData;
            if (obj == null)
                return;

            RemoveTopologyOptimizationCommand.Execute(InteractionWindow.ActiveWindow, obj);
        }

        private void srTopoOptExportObjCommand_Execute(object sender, UICommandEventArgs e)
        {
            while(true)
            {
                IInteractionWindow window = InteractionWindow.ActiveWindow;
                if (window == null)
                    return;

                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    // Offers an OBJ filter first and an all-files filter second, with obj as the
                    // default extension.
                    dialog.Filter = string.Format("{0} (*.obj)|*.obj|{1} (*.*)|*.*", "OBJ", Resources.AllFilesFilter);
                    dialog.DefaultExt = "obj";

                    string docName = DocManager.Instance.GetDocumentName(window.Document);
                    // The suggested file name joins document and current solution names, for
                    // example "Bracket - Static.obj".
                    dialog.FileName = string.Format("{0} - {1}.obj", docName, SolutionManager.CurrentSolution.Name);
                    // Export happens only when the user confirms; cancelling leaves no file.
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        InputManagerHelper.ExportGridGeometryOBJ(dialog.FileName);
                    }

                }
                return;
            }
        }

        /// <summary>
        /// Converts without smoothing; the three conversion commands all hide the results, leave
        /// the new body visible and use the same body name.
        /// </summary>
        private void srTopoOptCovertToFacetsCommand_Execute(object sender, UICommandEventArgs e)
        {
            while(true)
            {
                IInteractionWindow window = InteractionWindow.ActiveWindow;
                if (window == null)
                    return;

                ConvertApolloResultsToMesh(
                    window,
                    convertWithSmoothing: false,
                    hideResults: true,
                    hideNewBody: false,
                    bodyName: Resources.SrTopoOptResultReimportName,
                    commandText: ((UICommand)sender).Text);

                return;
            }
        }

        /// <summary>
        /// Same conversion with smoothing enabled, which raises the progress tick count from 4 to
        /// 19.
        /// </summary>
        private void topoOptConvertWithSmoothingCommand_Execute(object sender, UICommandEventArgs e)
        {
            while(true)
            {
                IInteractionWindow window = InteractionWindow.ActiveWindow;
                if (window == null)
                    return;

                ConvertApolloResultsToMesh(
                    window,
                    convertWithSmoothing: true,
                    hideResults: true,
                    hideNewBody: false,
                    bodyName: Resources.SrTopoOptResultReimportName,
                    commandText: ((UICommand)sender).Text);

                return;
            }
        }

        /// <summary>
        /// Smoothed conversion with backToCad set, which uses a two-tick progress range.
        /// </summary>
        private void topoOptBackToCadCommand_Execute(object sender, UICommandEventArgs e)
        {
            while(true)
            {
                var window = InteractionWindow.ActiveWindow;
                if (window == null)
                    return;

                ConvertApolloResultsToMesh(
                    window,
                    convertWithSmoothing: true,
                    hideResults: true,
                    hideNewBody: false,
                    bodyName: Resources.SrTopoOptResultReimportName,
                    commandText: ((UICommand)sender).Text,
                    backToCad:true);

                return;
            }
        }

        #endregion

        #region Utility Methods

        // For debugging purposes .. Save ultra high resolution geometry
        internal void SaveFloatArray(string fileName, float[] floatArray)
        {
            // Writes the element count as an Int32 followed by each float, the layout that
            // LoadFloatArray's binary branch reads back; FileMode.Create replaces any existing
            // file.
            using (BinaryWriter writer = new BinaryWriter(File.Open(fileName, FileMode.Create)))
            {
                writer.Write(floatArray.Length);
                foreach (float var in floatArray)
                {
                    writer.Write(var);
                }
            }
        }

        /// <summary>
        /// Reads either a text OBJ file or the binary layout written by SaveFloatArray and returns
        /// flat x, y, z floats, three per triangle corner; returns null for an OBJ with no vertices
        /// or faces.
        /// </summary>
        internal float[] LoadFloatArray(string fileName)
        {
            float[] floatArray = null;
            var lines = File.ReadLines(fileName);
            int i = 0;
            bool isObjFile = true;
            // A file counts as OBJ only if its first line is exactly "#" and its second is exactly
            // "# Object file"; a file with fewer lines keeps the OBJ flag.
            foreach (var line in lines)
            {
                if (i == 0 && line != "#")
                {
                    isObjFile = false;
                    break;
                }
                if (i == 1 && line != "# Object file")
                {
                    isObjFile = false;
                    break;
                }
                if (i == 2)
                    break;
                ++i;
            }

            if (isObjFile) // .obj
            {
                List<Point3d> vertices = new List<Point3d>();
                List<int> triangleFacets = new List<int>();
                float scale = 1.0f;
                // File.ReadLines is enumerated again here, so reading starts from the first line
                // and comment lines are skipped.
                foreach (var line in lines)
                {
                    if (line == string.Empty || line[0] == '#') continue;
                    var words = line.Split(' ');
                    // Only lines split into exactly four words are used, so vertices need exactly
                    // three coordinates and faces exactly three corners; other lines are ignored.
                    if (words[0] == "v" && words.Length == 4)
                    {
                        var x = float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture) * scale;
                        var y = float.Parse(words[2], System.Globalization.CultureInfo.InvariantCulture) * scale;
                        var z = float.Parse(words[3], System.Globalization.CultureInfo.InvariantCulture) * scale;
                        vertices.Add(new Point3d(x, y, z));
                    }
                    else if (words[0] == "f" && words.Length == 4)
                    {
                        for (int k = 1; k < 4; ++k)
                        {
                            // A corner such as "5/2/7" keeps only its vertex index, 5, which
                            // becomes the zero-based index 4.
                            var vertexIndex = words[k].Split('/');
                            triangleFacets.Add(int.Parse(vertexIndex[0]) - 1);
                        }
                    }
                }

                if (vertices.Count > 0 && triangleFacets.Count > 0)
                {
                    // Three indices per triangle and three floats per index: one face "f 1 2 3"
                    // yields nine floats, the coordinates of vertices 0, 1 and 2 in order.
                    floatArray = new float[triangleFacets.Count * 3];
                    i = 0;
                    foreach (var triangle in triangleFacets)
                    {
                        var vertex = vertices[triangle];
                        floatArray[i++] = (float)vertex.X;
                        floatArray[i++] = (float)vertex.Y;
                        floatArray[i++] = (float)vertex.Z;
                    }
                }
            }
            else // binary
            {
                using (BinaryReader reader = new BinaryReader(File.Open(fileName, FileMode.Open)))
                {
                    // The first Int32 is the number of floats that follow, matching
                    // SaveFloatArray's header.
                    int inNumPts = reader.ReadInt32();
                    floatArray = new float[inNumPts];
                    for (i = 0; i < inNumPts; ++i)
                    {
                        floatArray[i] = reader.ReadSingle();
                    }
                }
            }
            return floatArray;
        }

        /// <summary>
        /// Turns the optimizer's grid result into a mesh body inside an undoable command,
        /// respecting boundary-condition inflation, then hands the new body to
        /// ProcessNewTopoOptResultOutput.
        /// </summary>
        internal void ConvertApolloResultsToMesh(IInteractionWindow window, bool convertWithSmoothing, bool hideResults, bool hideNewBody, string bodyName, string commandText, IPart containerPart = null, bool backToCad = false)
        {
            // The facets are extracted before any other check, so the debug options below can
            // replace or save them.
            float[] geom = InputManagerHelper.ExtractGridGeometryAsFacets();
            // For debugging purposes only
            if (IncubatorOptions.LoadDataFromTopoOpt)
            {
                geom = LoadFloatArray("c:/temp/TopoOpt.in");
            }
            else if (IncubatorOptions.SaveDataFromTopoOpt)
            {
                SaveFloatArray("c:/temp/TopoOpt.out", geom);
            }

            IPart rootPart = ApolloHelper.GetDocRootPart(window.Document);
            // Nothing is converted without a current solution, even though the geometry has
            // already been extracted.
            if (this.MainForm.SpecialResults.SolutionManager.CurrentSolution == null)
                return;

            // Offsets and solution bodies are gathered before the command runs and captured by the
            // task.
            var bcRefs = GenerateOffsetInfo(rootPart);
            ICollection<IEvaluation> solutionBodies = SrBodyManagerHelper.ActiveBodyManager.ActiveSolutionBodies;
            bool success = Session.Current.ExecuteCommand(commandText, new Task(() =>
            {
                IEvaluation evaluation = null;
                int baseTicks = 19;
                // The tick count sizes the progress range for the chosen path: 19 with smoothing,
                // 4 without, and 2 for backToCad whatever the smoothing flag.
                int totalTicks = convertWithSmoothing ? baseTicks : 4;
                if (backToCad)
                    totalTicks = 2;
                // Filled during mesh creation and later passed to ProcessNewTopoOptResultOutput to
                // map original picks to references on the new body.
                IDictionary<IEvaluation, IEvaluation> ptPickRefMap = new Dictionary<IEvaluation, IEvaluation>();
                using (ProgressTrackerTask progressTracker = new ProgressTrackerTask(Resources.MeshConvertOptionsTitle, totalTicks, ProgressTrackerTask.Options.PopupWithDelay))
                {
                    IPart part = Occurrence.GetMaster<IPart>(containerPart);
                    // The mesh goes into the container part's master when one resolves, and into
                    // the root part otherwise.
                    evaluation = Commands.MeshBodyHelper.CreateMeshFromApolloData(part ?? rootPart, progressTracker, geom, null, solutionBodies, bcRefs, ptPickRefMap, convertWithSmoothing, 0.001f, backToCad, null, false);
                }

                if (evaluation != null)
                {
                    ITopologyOptimizationData topoOptData = TopologyOptimizationSessionManager.Instance.GetActive(rootPart);
                    ProcessNewTopoOptResultOutput(window, topoOptData, evaluation, convertWithSmoothing, ptPickRefMap, containerPart, bodyName, hideNewBody);
                }
            }));

            // The results are switched to the temporary display only when the command succeeded
            // and the caller asked to hide them.
            if (success && hideResults)
                TopoOptTempDisplay.Instance.Set();
        }

        /// <summary>
        /// Builds a validation solution from a body linked to topology optimization settings, using
        /// the settings' target solutions.
        /// </summary>
        private void createSrTopoOptValidationSolutionCommand_Execute(object sender, UICommandEventArgs e)
        {
            while(true)
            {
                if (InteractionWindow.ActiveWindow == null)
                    return;

                if (!TryGetTopoOptSettingsFromBodyNode(out ITopologyOptimizationData topoOptData, out ICollection<IEvaluation> bodies))
                    return;

                // A mesh body is preferred; a nominal body is used only when no mesh is among the
                // bodies.
                IEvaluation body = bodies.OfType<IMesh>().FirstOrDefault();
                if (body == null)
                    body = bodies.OfType<INominalBody>().FirstOrDefault();

                if (!NominalHelper.IsAlive(body))
                    return;

                IDictionary<IEvaluation, IEvaluation> refsMap;
                // Requires a map from the original boundary-condition references to references on
                // the chosen body; without it no solution is created.
                if (!topoOptData.Definition.TryGetBcRefToNewRefsMap(body, out refsMap))
                    return;

                SolutionManager.CreateTopoOptValidationSolution(topoOptData.SolutionSettings.Keys, CollectionHelper.Create(body), refsMap);

                return;
            }
        }

        #endregion
    }
}
