using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Handler of the unshare tool: it finds the shared faces and edges of the bodies and beams
    /// (the shared topology groups of the root part they take part in) and unshares the chosen
    /// areas with the unshare topology command, edges with the faces around them.
    /// </summary>
    internal class UnshareTopoToolHandler : BaseFixHandler, IUSProblemAreaFactory
    {
        private readonly IPart rootPart;
        private UnshareOptionsPanelGroup optionsGroup;

        public UnshareTopoToolHandler(IInteractionWindow window)
            : base(window)
        {
            rootPart = CurrentPartHelper.GetRootPart(window);
        }

        #region BaseFixHandler Members

        /// <summary>
        /// Bodies and sketches are searched together, so beams behind sketch curves count with the
        /// bodies.
        /// </summary>
        protected override bool HandleNominalBodiesAndSketchesTogether()
        {
            return true;
        }

        protected override ICollection<IProblemArea> FindProblemAreas(ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated)
        {
            return FindProblemAreas(new List<ISketchCurveContainer>(), nomBodies, out interrupted, out truncated);
        }

        /// <summary>
        /// The beams are those of the sketches' curves. The result is never truncated.
        /// </summary>
        protected override ICollection<IProblemArea> FindProblemAreas(ICollection<ISketchCurveContainer> sketches, ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated)
        {
            ClearProblemAreas();
            var beams = new HashSet<IBeam>();
            foreach (ISketchCurveContainer sketch in sketches ?? new List<ISketchCurveContainer>())
            {
                foreach (ISketchCurve curve in sketch.GetChildren<ISketchCurve>())
                {
                    IBeam beam = BeamReferenceHelper.GetBeamForSegment(curve);
                    if (beam != null)
                        beams.Add(beam);
                }
            }

            bool sharedInterrupted = false;
            ProblemAreas.AddUnique(ShareTopologyHelper.PopulateSharedProblemAreas(rootPart,
                nomBodies,
                beams,
                this,
                true,
                ref sharedInterrupted).Select(area => area as IProblemArea));

            interrupted = sharedInterrupted;
            truncated = false;
            return ProblemAreas;
        }

        /// <summary>
        /// Areas are unshared together in FixProblems; a selection alone gives no fix.
        /// </summary>
        protected override IFixCommand Fix(ICollection<SelectionPoint> selectionPoints)
        {
            return null;
        }

        /// <summary>
        /// The areas not excluded are unshared in one command, edges with the faces around them.
        /// </summary>
        protected override void FixProblems(ICollection<IProblemArea> problemAreas, bool fromSelection)
        {
            List<ISharedProblemArea> areas = problemAreas.Where(p => !p.IsExcluded).OfType<ISharedProblemArea>().ToList();
            if (areas.Count == 0)
                return;
            var command = UnshareTopologyCommand.Create(Window, areas, null, true, true, fromSelection);
            if (ExecuteCommand(command))
                Session.Current.StatusQueue.ReportStatus(Resources.UnshareText, StatusMessageType.Info);
            else
                Session.Current.StatusQueue.ReportStatus(Resources.UnshareFailureText, StatusMessageType.Warning);
        }

        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                optionsGroup = new UnshareOptionsPanelGroup(optionsPanel);
            }
            else if (optionsGroup != null)
            {
                optionsGroup.Dispose();
                optionsGroup = null;
            }
        }

        public override PickBoxFilter PickBoxFilter
        {
            get { return PickBoxFilter.Faces | PickBoxFilter.Edges | PickBoxFilter.Curves | PickBoxFilter.Beams; }
        }

        /// <summary>
        /// Faces, edges and sketch curves (the beams') can be picked.
        /// </summary>
        protected override bool IsValidSelection(IEvaluation selection)
        {
            return selection is INominalFace || selection is INominalEdge || selection is ISketchCurve;
        }

        protected override string PreHint()
        {
            return String.Empty;
        }

        protected override string PostHint()
        {
            if (Mode == SelectMode.SelectGeometry)
            {
                if (ModifierKeyHelper.IsPressed(Keys.Control))
                    return HintResources.CaeUnshareTopoGeometryCtrlSelect;
                if (CurrentContext.Selection.Count > 0)
                    return HintResources.CaeUnshareTopoComplete;
                return HintResources.CaeUnshareTopoGeometrySelect;
            }
            if (CurrentContext.Preselection != null)
                return HintResources.CaeUnshareTopoPreSelect;
            if (SelectedProblemAreas.Count > 0)
                return HintResources.CaeUnshareTopoComplete;
            if (ProblemAreas.Count > 0)
                return HintResources.CaeUnshareTopoSelect;
            return HintResources.CaeUnshareTopoNoProblems;
        }

        protected override void UpdateProblemAreaStatusMessage(bool interrupted, bool truncated)
        {
            base.UpdateProblemAreaStatusMessage(interrupted, truncated);
            if (interrupted)
                Session.Current.StatusQueue.ReportStatus(Resources.FindUnshareStatusInterrupted, StatusMessageType.Warning);
        }

        #endregion BaseFixHandler Members

        #region IUSProblemAreaFactory Members

        public ISharedFaceProblemArea CreateSharedFaceProblemArea(ICollection<IEvaluation> evals, double imprintTolerance)
        {
            return new SharedFaceProblemArea(RootProblemArea, evals, null, imprintTolerance);
        }

        public ISharedFaceProblemArea CreateSharedFaceProblemArea(ICollection<IEvaluation> evals, IFaceRendering faceRendering, double imprintTolerance)
        {
            return new SharedFaceProblemArea(RootProblemArea, evals, faceRendering, imprintTolerance);
        }

        public ISharedEdgeProblemArea CreateSharedEdgeProblemArea(ICollection<IEvaluation> evals, double imprintTolerance)
        {
            return new SharedEdgeProblemArea(RootProblemArea, evals, imprintTolerance);
        }

        public ISharedVertexProblemArea CreateSharedVertexProblemArea(ICollection<IEvaluation> evals, double imprintTolerance)
        {
            return new SharedVertexProblemArea(RootProblemArea, evals, imprintTolerance);
        }

        public IForceShareNSProblemArea CreateForceShareProblemArea(ICollection<IEvaluation> evals, string name)
        {
            return new ForceSharedNSProblemArea(RootProblemArea, evals, name);
        }

        #endregion IUSProblemAreaFactory Members
    }
}
