using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Sketch;
using JetBrains.Annotations;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Finds the faces whose surface the modeler can replace by a simpler one and the sketch
    /// curves that split into simpler curves, one problem area a face or curve, and simplifies the
    /// selected ones (<see cref="FixSimplifyCommand"/>).
    /// </summary>
    [UsedImplicitly]
    [InteractionHandler(typeof(FixSimplifyTool))]
    internal class FixSimplifyHandler : BaseFixHandler
    {
        public FixSimplifyHandler(IInteractionWindow window)
            : base(window)
        {
        }

        protected override ICollection<IProblemArea> FindProblemAreas(ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated)
        {
            InitializeCheckInterrupt(out interrupted, out truncated);

            List<IProblemArea> problemAreas = new List<IProblemArea>();
            using (ProgressTrackerTask progress = new ProgressTrackerTask(Properties.Resources.ProgressTitleFindingProblemAreas, nomBodies.Count, ProgressTrackerTask.Options.PopupNoDelay))
            {
                foreach (INominalBody nomBody in nomBodies)
                {
                    progress.Step(string.Format(Properties.Resources.ProcessingBody, CaptionHelper.GetName(nomBody, true)));

                    // Each face that simplifies is its own problem area; the faces are only tested.
                    foreach (INominalFace nomFace in FaceSimplifyHelper.Simplify(nomBody.Faces, true, null))
                    {
                        problemAreas.Add(new FaceProblemArea(RootProblemArea, new[] { nomFace }, this));

                        if (CheckLimitAndRefreshDisplay(problemAreas, out truncated))
                            return problemAreas;
                    }

                    if (CheckInterrupt())
                    {
                        interrupted = true;
                        return problemAreas;
                    }
                }
            }

            return problemAreas;
        }

        /// <summary>
        /// The sketch curves that split into simpler curves, each tested by itself.
        /// </summary>
        protected override ICollection<IProblemArea> FindProblemAreas(ICollection<ISketchCurveContainer> sketches, ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated)
        {
            InitializeCheckInterrupt(out interrupted, out truncated);

            List<IProblemArea> problemAreas = new List<IProblemArea>();
            foreach (ISketchCurveContainer sketch in sketches)
            {
                foreach (ISketchCurve sketchCurve in sketch.SketchCurves)
                {
                    if (!SketchHelper.SimplifyCurves(Walk.Over(sketchCurve)).Any())
                        continue;

                    problemAreas.Add(new SketchCurveProblemArea(RootProblemArea, sketchCurve, this));

                    if (CheckLimitAndRefreshDisplay(problemAreas, out truncated))
                        return problemAreas;
                }

                if (CheckInterrupt())
                {
                    interrupted = true;
                    return problemAreas;
                }
            }

            return problemAreas;
        }

        protected override IFixCommand Fix(ICollection<SelectionPoint> selectionPoints)
        {
            // Targets that are neither sketch curves nor faces are dropped.
            List<ISketchCurve> curves = selectionPoints.Select(p => p.Target).OfType<ISketchCurve>().Distinct().ToList();
            List<INominalFace> faces = selectionPoints.Select(p => p.Target).OfType<INominalFace>().Distinct().ToList();
            return new FixSimplifyCommand(Window, curves, faces);
        }

        protected override bool IsValidSelection(IEvaluation selection)
        {
            return selection is INominalFace || selection is ISketchCurve;
        }

        public override PickBoxFilter PickBoxFilter
        {
            get { return PickBoxFilter.Faces | PickBoxFilter.Sketches; }
        }

        protected override string PostHint()
        {
            if (Mode == SelectMode.ExcludeProblems)
                return Properties.HintResources.CaeSimplifyExcludeGeometry;
            if (Mode == SelectMode.SelectGeometry && ModifierKeyHelper.IsPressed(Keys.Control))
                return Properties.HintResources.CaeSimplifyGeometryCtrlSelect;
            if (Mode == SelectMode.SelectGeometry && CurrentContext.Selection.Count > 0)
                return Properties.HintResources.CaeSimplifyComplete;
            if (Mode == SelectMode.SelectGeometry)
                return Properties.HintResources.CaeSimplifyGeometrySelect;
            if (SelectedProblemAreas.Count > 0)
                return Properties.HintResources.CaeSimplifyComplete;
            if (ProblemAreas.Count > 0)
                return Properties.HintResources.CaeSimplifyProblemSelect;
            return Properties.HintResources.CaeSimplifyNoProblems;
        }

        protected override string PreHint()
        {
            if (ProblemAreas.Count == 1)
                return Properties.HintResources.CaeSimplifyPreHintSingular;
            if (ProblemAreas.Count > 0)
                return string.Format(Properties.HintResources.CaeSimplifyPreHintPlural, ProblemAreas.Count);
            return string.Empty;
        }
    }
}
