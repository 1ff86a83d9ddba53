using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.Sketch;
using JetBrains.Annotations;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Finds the places where the bodies and beams touch within the tolerance and are not yet
    /// shared (<see cref="ShareTopologyHelper.PerformImprintAndPopulateCoincidentLocations"/>), one
    /// problem area a place, and shares the topology of the chosen ones
    /// (<see cref="ExecuteShareTopologyCommand"/>: faces, edges and vertices).
    /// </summary>
    [UsedImplicitly]
    [InteractionHandler(typeof(ShareTopoTool))]
    internal class ShareTopoHandler : BaseFixHandler, ISTContactProblemAreaFactory
    {
        /// <summary>
        /// Static, so the last tolerance outlives this handler; zero until the first handler sets
        /// it to the tolerance the share tools suggest for the design.
        /// </summary>
        private static double tolerance;

        private readonly IPart rootPart;
        private ShareTopoOptionsPanelGroup optionsGroup;

        public ShareTopoHandler(IInteractionWindow window)
            : base(window)
        {
            rootPart = CurrentPartHelper.GetRootPartMaster(window);
            if (tolerance <= 0)
                tolerance = ShareTopologyHelper.SuggestMaxTol();
        }

        public double Tolerance
        {
            get { return tolerance; }
            set { tolerance = value; }
        }

        public ICoincidentProblemArea CreateCoincidentContactProblemArea(ICollection<IEvaluation> contacts, double tolerance)
        {
            return new CoincidentContactProblemArea(RootProblemArea, contacts, tolerance);
        }

        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                optionsGroup = new ShareTopoOptionsPanelGroup(optionsPanel, this);
                optionsGroup.ToleranceInput.SetValue(Tolerance);
                optionsGroup.ToleranceInput.MinimumValue = Accuracy.LengthAccuracy;
                optionsGroup.ValueChanged += optionsGroup_ValueChanged;
            }
            else if (optionsGroup != null)
            {
                optionsGroup.ValueChanged -= optionsGroup_ValueChanged;
                optionsGroup.Dispose();
                optionsGroup = null;
            }
        }

        private void optionsGroup_ValueChanged(object sender, EventArgs e)
        {
            if (optionsGroup.ToleranceInput.Validate())
                Tolerance = optionsGroup.ToleranceInput.Value;
            UpdateProblemAreas(true);
        }

        /// <summary>
        /// The beams are those of the root part shown in the window. A share that no longer holds
        /// is reported, as it needs the share to be applied again.
        /// </summary>
        protected override ICollection<IProblemArea> FindProblemAreas(ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated)
        {
            InitializeCheckInterrupt(out interrupted, out truncated);
            ICollection<IBeam> beams = ShareTopologyHelper.PopulateBodiesAndBeamsFromPart(Window, rootPart, false).Second;
            bool foundBadShare = false;
            ICollection<ICoincidentProblemArea> areas = ShareTopologyHelper.PerformImprintAndPopulateCoincidentLocations(rootPart, nomBodies, beams, this, Tolerance,
                !IncubatorOptions.ShareTopoGeometric, ref foundBadShare);
            if (foundBadShare)
                Session.Current.StatusQueue.ReportStatus(Resources.ShareTopologyReapplyMessage, StatusMessageType.Warning);

            interrupted = CheckInterrupt();
            return areas.OfType<IProblemArea>().ToList();
        }

        /// <summary>
        /// The share runs on the problem areas together, in <see cref="FixProblems(ICollection{IProblemArea}, bool)"/>.
        /// </summary>
        protected override IFixCommand Fix(ICollection<SelectionPoint> selectionPoints)
        {
            return null;
        }

        /// <summary>
        /// The areas not excluded are shared in one command, and what was shared is reported.
        /// </summary>
        protected override void FixProblems(ICollection<IProblemArea> problemAreas, bool fromSelection)
        {
            List<ICoincidentProblemArea> areas = problemAreas.Where(p => !p.IsExcluded).OfType<ICoincidentProblemArea>().ToList();
            if (areas.Count == 0)
                return;

            var command = new ExecuteShareTopologyCommand(Window, areas, true, true, !IncubatorOptions.ShareTopoGeometric);
            if (!ExecuteCommand(command))
                return;

            ClearSelectedProbleamAreas(problemAreas.Where(p => !p.IsExcluded).ToList());
            Session.Current.StatusQueue.ReportStatus(ShareTopoDisplayHelper.PopulateDisplayMessage(ShareTopoMessageType.ShareMessage,
                command.ShareExecuteStats.NumSharedFaces,
                command.ShareExecuteStats.NumSharedEdges,
                command.ShareExecuteStats.NumSharedVerts,
                command.ShareExecuteStats.NumInternalBaffles), StatusMessageType.Information);
        }

        protected override bool IsValidSelection(IEvaluation selection)
        {
            return selection is INominalBody || selection is INominalFace || selection is ISketchCurve;
        }

        public override PickBoxFilter PickBoxFilter
        {
            get { return PickBoxFilter.Bodies | PickBoxFilter.Sketches; }
        }

        protected override string PostHint()
        {
            if (Mode == SelectMode.SelectGeometry)
            {
                if (ModifierKeyHelper.IsPressed(Keys.Control))
                    return HintResources.CaeShareTopoGeometryCtrlSelect;
                if (CurrentContext.Selection.Count > 0)
                    return HintResources.CaeShareTopoComplete;
                return HintResources.CaeShareTopoGeometrySelect;
            }
            if (CurrentContext.Preselection != null)
                return HintResources.CaeShareTopoPreSelect;
            if (SelectedProblemAreas.Count > 0)
                return HintResources.CaeShareTopoComplete;
            if (ProblemAreas.Count > 0)
                return HintResources.CaeShareTopoSelect;
            return HintResources.CaeShareTopoNoProblems;
        }

        protected override string PreHint()
        {
            if (ProblemAreas.Count == 1)
                return String.Format(Resources.SingleContact, ProblemAreas.Count);
            if (ProblemAreas.Count > 0)
                return String.Format(Resources.MultipleContacts, ProblemAreas.Count);
            return String.Empty;
        }
    }
}
