/*
 * Drives the reduce tool. When enabled, it builds find and fix option groups and registers a
 * keep-parameterization toggle command. FindProblemAreas asks FindFixHelper for faces that exceed
 * the knot-distance and knot-count limits, and wraps each one with its control-point data. Fix
 * records the selected faces, which Render then outlines in cyan while they still exist, and
 * issues a FixReduceFacesCommand using the fit tolerance, the toggle and the fix group's slider
 * value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Commands;
using OblaLio.Modeler;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// FixReduce InteractionMode command handler.
    /// </summary>
    internal class FixReduceHandler : BaseFixHandler, ICustomRender
    {
        // Option group for the Find bits of the Reduce tool.
        public FindOptionsPanelGroup findOptionsGroup;
        // Option group for the Fix bits of the Reduce tool.
        public FixOptionsPanelGroup fixOptionsGroup;

        /// <summary>
        /// Starts false on each new handler. Only keepParameterizationCommand_Execute flips it.
        /// </summary>
        private bool keepParameterization;
        /// <summary>
        /// Holds the faces from the most recent Fix call, for Render. They stay here after the fix
        /// until the next Fix call.
        /// </summary>
        private List<INominalFace> fixedNomFaces = new List<INominalFace>();
        
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="window">The associated InteractionWindow.</param>
        public FixReduceHandler(IInteractionWindow window) : base(window) { }

        /// <summary>
        /// The disable call requires a prior enable call, because it detaches from and disposes
        /// groups that only enable creates.
        /// </summary>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                findOptionsGroup = new FindOptionsPanelGroup(optionsPanel, this);
                fixOptionsGroup = new FixOptionsPanelGroup(optionsPanel, this);
            }
            if(enable)
                findOptionsGroup.ValueChanged += optionsGroup_ValueChanged;
                else
                findOptionsGroup.ValueChanged -= optionsGroup_ValueChanged;

            // The same call attaches the handlers when enable is true and detaches them when it is
            // false.
            UICommandHelper.SetCommandHandlers("FixReduceKeepParameterization",
                keepParameterizationCommand_Execute, keepParameterizationCommand_Update, enable);

            if (!enable)
            {
                findOptionsGroup.Dispose();
                fixOptionsGroup.Dispose();
            }
        }
        
        public void keepParameterizationCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Ignored while the tool is inactive, because the command name may be bound by other
            // code.
            if (!IsActive) return;
            keepParameterization = !keepParameterization;
        }

        private void keepParameterizationCommand_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;
            ((UICommand)sender).Checked = keepParameterization;
        }

        void optionsGroup_ValueChanged(object sender, EventArgs e)
        {
            UpdateProblemAreas(true);
        }

        /// <summary>
        /// Limits are read once before the loop. One progress step is taken per body, and each face
        /// found becomes a ReduceFaceProblemArea carrying its control points and U/V counts.
        /// </summary>
        protected override ICollection<IProblemArea> FindProblemAreas(ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated)
        {
            double maxKnotDistance = findOptionsGroup.MaxKnotDistance;
            int maxKnots = findOptionsGroup.MaxKnots;

            InitializeCheckInterrupt(out interrupted, out truncated);
            FindInterruptor interruptor = new FindInterruptor(this);

            List<IProblemArea> problemAreas = new List<IProblemArea>();
            using (ProgressTrackerTask progress = new ProgressTrackerTask(Properties.Resources.ProgressTitleFindingProblemAreas, nomBodies.Count, ProgressTrackerTask.Options.PopupNoDelay))
            {
                foreach (INominalBody nomBody in nomBodies)
                {
                    progress.Step(string.Format(Properties.Resources.ProcessingBody, nomBody.GetName(true)));
                    foreach (FindFixHelper.FaceReduceInfo faceReduceInfo in FindFixHelper.FindFacesToReduce(nomBody, maxKnotDistance, maxKnots, interruptor))
                    {
                        IProblemArea problemArea = new ReduceFaceProblemArea(RootProblemArea, faceReduceInfo.Face, faceReduceInfo.ControlPoints, faceReduceInfo.NumU, faceReduceInfo.NumV, this);
                        MergeProblemArea(problemArea, problemAreas);
                        // Stops with truncated set once the limit is reached. The interrupt check
                        // is then skipped.
                        if (CheckLimitAndRefreshDisplay(problemAreas, out truncated)) return problemAreas;
                    }
                }
            }
            // Both paths return the same list. Only the interrupted flag is set here.
            if (interruptor.Interrupted)
            {
                interrupted = true;
                return problemAreas;
            }

            return problemAreas;
        }

        protected override IFixCommand Fix(ICollection<SelectionPoint> selectionPoints)
        {
            // Taken from the fix group's slider and passed as the minimum point count for the
            // reduction.
            int minPoints = fixOptionsGroup.SliderLength;

            // Targets that are not faces are dropped. For example, two faces and one edge give a
            // two-face array.
            INominalFace[] nomFaces = selectionPoints.Select(p => p.Target).OfType<INominalFace>().ToArray();
            // Replaces rather than appends, so Render shows only the latest fix.
            fixedNomFaces.Clear();
            fixedNomFaces.AddRange(nomFaces);
            return new FixReduceFacesCommand(this.Window, nomFaces, Accuracy.FitTolerance, keepParameterization, minPoints);
        }

        protected override bool IsValidSelection(IEvaluation selection)
        {
            INominalFace nomFace = selection as INominalFace;
            if (nomFace == null) return false;
            // Only faces whose modeler face yields a surface of type IModelerSurface qualify.
            return nomFace.ModelerFace.GetSurface<IModelerSurface>() != null;
        }

        public override PickBoxFilter PickBoxFilter
        {
            get { return PickBoxFilter.Faces; }
        }

        protected override string PostHint()
        {
            // ExcludeProblems mode is checked before anything else, so its hint wins over the
            // selection hints.
            if (Mode == SelectMode.ExcludeProblems)
                return Properties.HintResources.CaeReduceExcludeGeometry;
            if (Mode == SelectMode.SelectGeometry && ModifierKeyHelper.IsPressed(Keys.Control))
                return Properties.HintResources.CaeReduceGeometryCtrlSelect;
            if (Mode == SelectMode.SelectGeometry && CurrentContext.Selection.Count > 0)
                return Properties.HintResources.CaeReduceComplete;
            if (Mode == SelectMode.SelectGeometry)
                return Properties.HintResources.CaeReduceGeometrySelect;
            if (SelectedProblemAreas.Count > 0)
                return Properties.HintResources.CaeReduceComplete;
            if (ProblemAreas.Count > 0)
                return Properties.HintResources.CaeReduceProblemSelect;
            return Properties.HintResources.CaeReduceNoProblems;
        }

        protected override string PreHint()
        {
            if (ProblemAreas.Count == 1)
            {
                return Properties.HintResources.CaeReducePreHintSingular;
            }
            else if (ProblemAreas.Count > 0)
            {
                return string.Format(Properties.HintResources.CaeReducePreHintPlural, ProblemAreas.Count);
            }
            return string.Empty;
        }

        protected override bool ShowPopupProgressForm
        {
            get { return true; }
        }

        /// <summary>
        /// Draws every edge of each recorded face that has not been deleted, in cyan edge style. It
        /// always returns true.
        /// </summary>
        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            foreach (INominalFace nomFace in fixedNomFaces)
                if (!nomFace.IsDeleted)
                {
                    SelectionStyle style = new SelectionStyle(SelectionType.Edge, Color.Cyan);
                    foreach (INominalEdge nomEdge in nomFace.Edges)
                    {
                        render.DrawObject(nomEdge, style);
                    }
                }

            return true;
        }
    }
}
