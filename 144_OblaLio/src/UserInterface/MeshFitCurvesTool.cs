/*
 * An interactive tool fits curves to selected mesh points, shows each result as a coloured
 * preview, and commits the previews as sketch curves in one command. Enabling the tool subscribes
 * it to the tolerance slider, selection changes and UI commands, and pushes it as a selection
 * post-filter. A selection change builds a new fitter per mesh point and makes preview objects
 * that each carry their fitter. Tolerance or auto-merge changes re-fit from those stored fitters.
 * Click, the Complete command or disabling commits the previews, and Render keeps drawing
 * committed curves. Two thin tools at the end defer their work to their handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.PolylineCurveFitter;
using OblaLio.Sketch;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    internal partial class MeshFitCurvesTool : WindowTool, IHasToolOptions, ISelectionPostFilter, IToolGuide
    {

        public event EventHandler PanelChanged;
        protected virtual void OnPanelChanged()
        {
            // Copying to a local first means a listener that unsubscribes between the null check
            // and the call cannot cause a null invocation.
            var handler = PanelChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Created only by InitializeToolOptions with enable true; the IsEnabled setter, selection
        /// handling and Update all read its Tolerance slider, so it must exist before the tool is
        /// enabled.
        /// </summary>
        private MeshFitCurvesToolOptionsPanel options;

        /// <summary>
        /// No fixed panel is exposed here; the options are instead built into the dynamic panel
        /// passed to InitializeToolOptions.
        /// </summary>
        System.Windows.Forms.UserControl IHasToolOptions.OptionsPanel
        {
            get { return null; }
        }

        public string OptionsPanelName
        {
            get { return Properties.Resources.AnalysisToolsOptionsTitle; }
        }
        /// <summary>
        /// Enabling builds a panel bound to the fitting handler; disabling only drops the
        /// reference, since the IsEnabled setter is what disposes the panel.
        /// </summary>
        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                options = new MeshFitCurvesToolOptionsPanel(optionsPanel, handler);
            }
            else
            {
                options = null;
            }
        }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // Returning on an unchanged value keeps every subscription below paired: events
                // are never added twice or removed when absent.
                if (value == IsEnabled) return;
                base.IsEnabled = value;
                this.EnableHandler(this.handler, value);
                autoMerge.TransferValue(this, value);

                if (value)
                    options.Tolerance.ValueChanged += ToleranceSlider_ValueChanged;
                else
                {
                    options.Tolerance.ValueChanged -= ToleranceSlider_ValueChanged;
                    // The panel is disposed here, but the field keeps pointing at it until
                    // InitializeToolOptions is called with enable false.
                    options.Dispose();
                }

                if (value)
                    Window.SelectionChanged += Window_SelectionChanged;
                else
                    Window.SelectionChanged -= Window_SelectionChanged;

                SetUICommandHandlers(value);

                // The cast throws if the window does not implement IHasSelectionPostFilters; while
                // pushed, IsValid decides what may be selected.
                var window = (IHasSelectionPostFilters)Window;
                if (value)
                    window.PushSelectionPostFilter(this, true);
                else
                    window.PopSelectionPostFilter(this, true);

                // Pending previews are committed on disable unless an undo or redo is rolling, so
                // rolling history does not add a new command; previews are cleared only afterwards
                // because CreateCurves reads them.
                if (!value && !UndoManagerBase.Instance.IsRolling)
                    CreateCurves();
                if (!value)
                    ClearPreviewUIObjects();
            }
        }

        public override SectionMode SupportedModes
        {
            get { return SectionMode.Edit; }
        }

        /// <summary>
        /// Holds children of the window's root UI object, three per fitted curve (the curve and its
        /// two end points); every entry implements IPreviewObject, which Update relies on.
        /// </summary>
        private readonly ICollection<UIObject> previewObjects;
        private readonly MeshFitCurvesHandler handler;
        private readonly PersistentToolOption<bool> autoMerge;

        public MeshFitCurvesTool(IInteractionWindow window)
            : base(window)
        {
            previewObjects = new List<UIObject>();
            handler = new MeshFitCurvesHandler(this);
            // The auto-merge flag is persisted under this key and defaults to off.
            autoMerge = new PersistentToolOption<bool>("MeshSectionFitCurvesAutoMerge", false);
        }

        /// <summary>
        /// Colours for committed curves are darker than the preview colours (150 against 200 or
        /// 255); the first matching geometry test wins, and any other geometry gets dark red.
        /// </summary>
        private static Color GetColorForCurve(ITrimmedCurve trimmedCurve)
        {
            if (trimmedCurve.IsGeometry<ILine>())
                return Color.FromArgb(0, 150, 0);
            if (trimmedCurve.IsGeometry<ICircle>())
                return Color.FromArgb(0, 150, 200);
            if (trimmedCurve.IsGeometry<IEllipse>())
                return Color.DarkOrange;
            if (trimmedCurve.IsGeometry<ISpline>())
                return Color.FromArgb(150, 0, 150);

            return Color.FromArgb(150, 0, 0);
        }

        /// <summary>
        /// After the base rendering, every committed curve is drawn at width 2, tessellated at the
        /// default quality.
        /// </summary>
        public override bool Render(IGraphics graphics, double pixelSize, bool highLight)
    {
        base.Render(graphics, pixelSize, highLight);

        foreach (ITrimmedCurve trimmedCurve in this.allCreatedTrimmedCurves)
        {
            Color colorForCurve = MeshFitCurvesTool.GetColorForCurve(trimmedCurve);

            graphics.DrawPolyline(trimmedCurve.GetPolyline((PolylineAccuracy) TessellationInfo.DefaultTessellationQuality), false, colorForCurve, 2f);
        }

        return true;
    }

        /// <summary>
        /// Only appended to, after each successful commit, so Render keeps drawing every curve
        /// committed by this tool instance.
        /// </summary>
        readonly List<ITrimmedCurve> allCreatedTrimmedCurves = new List<ITrimmedCurve>();

        private void Window_SelectionChanged(object sender, SelectionEventArgs e)
        {
            // Previews are rebuilt from scratch on each selection change, with one new fitter for
            // each selected mesh point.
            ICollection<IMeshPoint> meshPoints = CurrentContext.FilterSelection<IMeshPoint>();
            // An empty selection just removes the previews and returns without asking for a scene
            // update.
            if (!meshPoints.Any())
            {
                ClearPreviewUIObjects();
                return;
            }

            ClearPreviewUIObjects();
            foreach (var meshPoint in meshPoints)
            {
                var curveFitter = CurveFitterHelper.CreateCurveFitter(meshPoint);
                // The slider value is cast to int, so any fractional part is truncated toward
                // zero.
                var trimmedCurves = CurveFitterHelper.FitCurvesToMeshPoint(curveFitter, (int) options.Tolerance.Value, autoMerge.CurrentValue);
                CreatePreviewObjects(curveFitter, trimmedCurves);
            }
            Window.UpdateScenes(UpdateSceneType.ExecuteGraphics, false, true);
        }

        /// <summary>
        /// Moving the slider re-fits using the fitters already stored in the previews instead of
        /// the selection.
        /// </summary>
        private void ToleranceSlider_ValueChanged(object sender, EventArgs e)
        {
            Update();
        }

        /// <summary>
        /// Passing true registers and false unregisters the same three handlers, so the enable and
        /// disable calls must be paired.
        /// </summary>
        private void SetUICommandHandlers(bool add)
        {
            // ui commands
            UICommandHelper.SetCommandHandlers("MeshSectionFitCurvesAutoMerge",
                MeshSectionFitCurvesAutoMerge_Execute, MeshSectionFitCurvesAutoMerge_Update, add);
            
            // tool guide
            UICommandHelper.SetCommandHandlers("ToolGuideMeshFitCurvesSelect",
                ToolGuideMeshFitCurvesSelect_Execute, ToolGuideMeshFitCurvesSelect_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideMeshFitCurvesComplete",
                ToolGuideMeshFitCurvesComplete_Execute, ToolGuideMeshFitCurvesComplete_Update, add);
        }

        /// <summary>
        /// The IsActive guard ignores the command when this is not the active tool; toggling
        /// re-fits the current previews at once.
        /// </summary>
        private void MeshSectionFitCurvesAutoMerge_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;
            autoMerge.CurrentValue = !autoMerge.CurrentValue;
            Update();
        }

        /// <summary>
        /// Keeps the command's checked state in step with the persisted auto-merge flag.
        /// </summary>
        private void MeshSectionFitCurvesAutoMerge_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;

            UICommand uiCommand = (UICommand)sender;
            uiCommand.Checked = autoMerge.CurrentValue;
        }

        private void ToolGuideMeshFitCurvesSelect_Execute(object sender, UICommandEventArgs e)
        {
            bool toolGuideActive = IsActive;
        }

        void IToolGuide.InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
        }

        bool IToolGuide.Locked
        {
            get { return false; }
        }

        /// <summary>
        /// While active, the Select step is always shown checked and enabled.
        /// </summary>
        private void ToolGuideMeshFitCurvesSelect_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;

            UICommand uiCommand = (UICommand)sender;
            uiCommand.Checked = true;
            uiCommand.Enabled = true;
        }

        /// <summary>
        /// The Complete step commits the current previews, the same as a plain click.
        /// </summary>
        private void ToolGuideMeshFitCurvesComplete_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;

            CreateCurves();
        }

        private void ToolGuideMeshFitCurvesComplete_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;

            UICommand uiCommand = (UICommand)sender;
            uiCommand.Enabled = true;
        }

        /// <summary>
        /// Acts as the selection post-filter: only mesh points pass, plus datums and datum lines in
        /// dynamic plane mode; the preselection flag does not change the result.
        /// </summary>
        public virtual bool IsValid(IEvaluation target, bool preselection)
        {
            if (DynamicPlaneMode)
            {
                if (target is IDatum)
                    return true;

                if (target is IDatumLine)
                    return true;
            }
            return target is IMeshPoint;
        }

        public event EventHandler Reset;

        /// <summary>
        /// Raises Reset for its listeners; no state of this tool changes here.
        /// </summary>
        public void OnReset()
        {
            if (Reset != null)
                Reset(this, EventArgs.Empty);
        }

        public void Click()
        {
            // A click on a preview handle does nothing, so picking a preview neither commits nor
            // changes the selection.
            if (Window.ActiveTool.SelectedHandle is IPreviewObject) return;

            // With Control held, the click only extends the selection and leaves the previews
            // uncommitted.
            if (ModifierKeyHelper.IsPressed(Keys.Control))
                Window.HandleSelection();
            else
            {
                // Committing before the selection is handled keeps the previews that CreateCurves
                // reads; on success CreateCurves clears the selection.
                CreateCurves();
                Window.HandleSelection();
            }
        }

        /// <summary>
        /// Gathers the curve previews into one modification table and runs a single sketch command,
        /// so one undo step removes all curves committed together.
        /// </summary>
        private void CreateCurves()
        {
            if (previewObjects.Count == 0) return;

            List<ITrimmedCurve> toCreateTrimmedCurves = new List<ITrimmedCurve>();
            foreach (UIObject previewObject in previewObjects)
            {
                // Point previews are not CurveUIObjects, so the double cast gives null and they
                // are skipped with curves too small to show, which the preview draws red.
                CurveUIObject curvePreviewUIObject = previewObject as IPreviewObject as CurveUIObject;
                if (curvePreviewUIObject == null || Geometry.TrimmedCurve.IsBelowMinimumUISize(curvePreviewUIObject.TrimmedCurve))
                    continue;

                toCreateTrimmedCurves.Add(curvePreviewUIObject.TrimmedCurve);
            }
            // When nothing qualifies, no command runs and the selection stays as it is.
            if (toCreateTrimmedCurves.Count == 0) return;
            
            var modifiedCurveTable = new ModifiedCurveTable();
            modifiedCurveTable.AddRange(null, toCreateTrimmedCurves);

            // If the command fails, nothing is recorded and both the previews and the selection
            // are kept.
            if (Session.Current.ExecuteCommand(new SketchCurveModificationCommand(Window.RootContext, Properties.Resources.FitCurvesCommandName, SketchCommandType.None, false, modifiedCurveTable, null)))
            {
                allCreatedTrimmedCurves.AddRange(toCreateTrimmedCurves);
                // Three committed curves, for example, report "Added 3 curves".
                Session.Current.StatusQueue.ReportStatus(string.Format("Added {0} curves", toCreateTrimmedCurves.Count), StatusMessageType.Normal);
                CurrentContext.ClearSelection();
            }
        }

        private void Update()
        {
            // Each fitter sits in three previews per curve, so the set keeps one copy of each;
            // with no previews, the method only redraws.
            Set<CurveFitter> curveFitters = new Set<CurveFitter>();
            foreach (IPreviewObject previewObject in previewObjects)
            {
                curveFitters.Add(previewObject.CurveFitter);
            }

            ClearPreviewUIObjects();
            foreach (CurveFitter curveFitter in curveFitters)
            {
                // Re-fitting uses the current slider value and auto-merge flag, so both changes go
                // through this one path.
                var trimmedCurves = CurveFitterHelper.FitCurvesToMeshPoint(curveFitter, (int)options.Tolerance.Value, autoMerge.CurrentValue);
                CreatePreviewObjects(curveFitter, trimmedCurves);
            }
            Window.UpdateScenes(UpdateSceneType.ExecuteGraphics, false, true);
        }

        /// <summary>
        /// Adds a curve preview and two end-point markers per curve, so four curves give twelve
        /// objects; the curve itself is selectable only when it is a circle, while end points
        /// always are.
        /// </summary>
        void CreatePreviewObjects(CurveFitter curveFitter, IEnumerable<ITrimmedCurve> trimmedCurves)
        {

            foreach (var trimmedCurve in trimmedCurves)
            {
                var isArcCurve = trimmedCurve.IsGeometry<ICircle>();
                previewObjects.Add(new CurveUIObject(this.Window.RootUIObject,
                    trimmedCurve, curveFitter, isArcCurve));

                previewObjects.Add(new PointUIObject(this.Window.RootUIObject, trimmedCurve.StartPoint, curveFitter, true));
                previewObjects.Add(new PointUIObject(this.Window.RootUIObject, trimmedCurve.EndPoint, curveFitter, true));
            }
        }


        void ClearPreviewUIObjects()
        {
            foreach (UIObject uiObject in previewObjects)
            {
                // Each object is detached from its parent in the UI tree before the list is
                // emptied, so removed previews stop being drawn.
                uiObject.Parent.Remove(uiObject);
            }
            previewObjects.Clear();
        }

        /// <summary>
        /// Lets Update get back the fitter that produced any preview, curve or point.
        /// </summary>
        public interface IPreviewObject
        {
            CurveFitter CurveFitter { get; }
        }

        #region PreviewObjects

        /// <summary>
        /// End-point marker that remembers its fitter; the empty Clear override makes clearing it
        /// do nothing.
        /// </summary>
        private class PointUIObject : AbstractPointPreviewUIObject, IPreviewObject
        {
            private CurveFitter curveFitter;

            public PointUIObject(UIObject parent, Point3D point, CurveFitter curveFitter,
                bool selectable) : base(parent, point, selectable)
            {
                this.curveFitter = curveFitter;
            }

            public override void Clear()
            {
            }

            public override IInteractionContext CurrentContext
            {
                get { return base.CurrentContext; }
            }

            CurveFitter IPreviewObject.CurveFitter
            {
                get { return curveFitter; }
            }
        }

        /// <summary>
        /// Curve preview that wraps a single trimmed curve in a one-item collection and remembers
        /// its fitter.
        /// </summary>
        private class CurveUIObject : AbstractCurvePreviewUIObject, IPreviewObject
        {
            private CurveFitter curveFitter;

            public CurveUIObject(UIObject parent, ITrimmedCurve trimmedCurve, CurveFitter curveFitter,
                bool selectable) : base(parent, Collections.CollectionHelper.Collection(trimmedCurve), selectable)
            {
                this.curveFitter = curveFitter;
            }

            public override IInteractionContext CurrentContext
            {
                get { return base.CurrentContext; }
            }

            public ITrimmedCurve TrimmedCurve
            {
                get
                {
                    // The wrapped collection holds one curve, so its first member is that curve.
                    return Collections.CollectionHelper.GetFirstMember(TrimmedCurves);
                }
             }

            /// <summary>
            /// Draws without calling the base renderer: width 6 when highlighted and 4 otherwise,
            /// in the type colour from the local helper.
            /// </summary>
            public override bool Render(IGraphics graphics, double pixelSize, bool highlight)
            {
                float width = highlight ? 6 : 4;
                List<Point3D> highlights = new List<Point3D>();

                foreach (ITrimmedCurve trimmedCurve in this.TrimmedCurves)
                {
                    Color colorForCurve = GetColorForCurve(trimmedCurve, highlight);

                    graphics.DrawPolyline(trimmedCurve.GetPolyline((PolylineAccuracy) TessellationInfo.DefaultTessellationQuality), false, colorForCurve, width);

                    highlights.Add(trimmedCurve.StartPoint);
                    highlights.Add(trimmedCurve.EndPoint);
                }
                
                return true;
            }

            /// <summary>
            /// Curves below the minimum UI size are red whether highlighted or not; otherwise
            /// highlighting brightens the channel, e.g. a line goes from (0,200,0) to (0,255,0).
            /// </summary>
            private static Color GetColorForCurve(ITrimmedCurve trimmedCurve, bool highlight)
            {
                if (Geometry.TrimmedCurve.IsBelowMinimumUISize(trimmedCurve))
                    return Color.Red;

                if (trimmedCurve.IsGeometry<ILine>())
                {
                    return !highlight ? Color.FromArgb(0, 200, 0) : Color.FromArgb(0, 255, 0);
                }
                if (trimmedCurve.IsGeometry<ICircle>())
                {
                    return !highlight ? Color.FromArgb(0, 200, 200) : Color.FromArgb(0, 255, 255);
                }
                if (trimmedCurve.IsGeometry<IEllipse>())
                {
                    return !highlight ? Color.DarkOrange : Color.Orange;
                }

                if (trimmedCurve.IsGeometry<ISpline>())
                {
                    return !highlight ? Color.FromArgb(200, 0, 200) : Color.FromArgb(255, 0, 255);
                }
                return !highlight ? Color.FromArgb(200, 0, 0) : Color.FromArgb(255, 0, 0);
            }

            CurveFitter IPreviewObject.CurveFitter
            {
                get { return curveFitter; }
            }
        }
        #endregion
    }

    /// <summary>
    /// The handler is built from the window, and Render draws the handler's preview curves before
    /// the base rendering.
    /// </summary>
    internal class DeburringToolPathTool : BaseTool<DeburringToolPathHandler>
    {
        public DeburringToolPathTool(IInteractionWindow window)
            : base(window)
        {
            this.Handler = new DeburringToolPathHandler(window);
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            ICollection<ITrimmedCurve> previewResults = this.Handler.Preview;
            if (previewResults != null && previewResults.Count > 0)
            {
                // Null entries are dropped, and each curve is tessellated at the scene's current
                // quality and drawn as projected-curve preview lines.
                var renderablePoints = previewResults
                    .Where(eval => eval != null)
                    .Cast<ITrimmedCurve>()
                    .Select(t => t.GetPolyline((PolylineAccuracy) GraphicsSceneContext.TessellationQuality))
                    .ToList();

                this.Window.ActiveView.DrawLines(renderablePoints, LineAppearance.ProjectedCurvePreview);
            }
            return base.Render(render, pixelSize, highLight);
        }
    }

    /// <summary>
    /// All behaviour is in the handler built from the window; Render only defers to the base class.
    /// </summary>
    internal class LatticeTool : BaseTool<LatticeToolHandler>
    {
        public LatticeTool(IInteractionWindow window)
            : base(window)
        {
            this.Handler = new LatticeToolHandler(window);
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            return base.Render(render, pixelSize, highLight);
        }
    }
}
