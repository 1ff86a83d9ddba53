/*
 * Handler for a fatal-topology repair tool that limits picking to edges and words its hints from
 * the area counts. The body search steps a progress tracker per body and checks for a cancel and
 * for the result limit on each step. Fix returns a FixFatalTopologyCommand built from the
 * fatalTopology collection, whatever selection points it receives.
 */
using System;
using System.Collections.Generic;
using OblaLio.Core;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.Properties;
using OblaLio.Connect;
using OblaLio.Journal;

using Resources = OblaLio.Properties.Resources;
using HintResources = OblaLio.Properties.HintResources;

namespace OblaLio.UserInterface
{
    internal class FixFatalTopologyHandler : BaseFixHandler
    {
        /// <summary>
        /// Handed as it is to each command that Fix creates.
        /// </summary>
        private ICollection<IEvaluation> fatalTopology = new System.Collections.ObjectModel.Collection<IEvaluation>();

        public FixFatalTopologyHandler(IInteractionWindow window) : base(window)
        {
        }

        protected override bool UpdateProblemAreasOnEntry
        {
            // The search on entry is skipped when the current selection already holds any edge.
            get
            {
                // don't update if there is an edge selection 
                foreach (IEvaluation item in CurrentContext.Selection)
                    if (IsValidSelection(item))
                        return false;

                return true;
            }
        }

        protected override ICollection<IProblemArea> FindProblemAreas(ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated)
        {
            InitializeCheckInterrupt(out interrupted, out truncated);

            FindInterruptor interruptor = new FindInterruptor(this);
            List<IProblemArea> problemAreas = new List<IProblemArea>();
            using (ProgressTrackerTask progress = new ProgressTrackerTask(nomBodies.Count, false))
            {
                foreach (INominalBody nomBody in nomBodies)
                {
                    progress.Step(String.Format(Resources.ProcessingBody, CaptionHelper.GetName(nomBody, true)));

                    // A cancel is checked after the progress step, so the current body has already
                    // been counted as a step when the loop breaks with interrupted set.
                    if (interruptor.Check())
                    {
                        interrupted = true;
                        break;
                    }

                    if (CheckLimitAndRefreshDisplay(problemAreas, out truncated))
                        return problemAreas;
                }
            }
            return problemAreas;
        }

        protected override IFixCommand Fix(ICollection<SelectionPoint> selectionPoints)
        {
            return new FixFatalTopologyCommand(Window, fatalTopology);
        }

        protected override bool IsValidSelection(IEvaluation selection)
        {
            return selection is INominalEdge;
        }

        public override PickBoxFilter PickBoxFilter
        {
            get { return PickBoxFilter.Edge; }
        }

        protected override string PreHint()
        {
            // One area gives the singular hint and more give the plural hint with the count; with
            // no areas the hint is empty.
            if (ProblemAreas.Count == 1)
                return HintResources.CaeRemoveEdgesPreHintSingle;

            if (ProblemAreas.Count > 0)
                return String.Format(HintResources.CaeRemoveEdgesPreHintPlural, ProblemAreas.Count);

            return String.Empty;
        }

        protected override string PostHint()
        {
            // Checked in order: a preselection first, then selected areas, then any found areas,
            // and otherwise the no-problems hint.
            if (CurrentContext.Preselection != null)
                return HintResources.CaeRemoveEdgesPreSelect;

            if (SelectedProblemAreas.Count > 0)
                return HintResources.CaeRemoveEdgesComplete;

            if (ProblemAreas.Count > 0)
                return HintResources.CaeRemoveEdgesSelect;

            return HintResources.CaeRemoveEdgesNoProblems;
        }
    }
}
