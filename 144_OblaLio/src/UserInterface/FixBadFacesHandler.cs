/*
 * Finds bad faces and bad edges on nominal bodies and makes each one its own problem area. It also
 * keeps every face and edge it finds in two running lists. FindProblemAreas takes one progress
 * step per body, asks FindFixHelper.FindBadFaces for that body's faces and edges, and stops early
 * when the problem-area limit is reached. The ToolGuideFacetsConvertToSelection command reads the
 * running lists to replace the root selection with everything found. Its handlers are attached
 * only while the tool is enabled, through the IsEnabled setter, and the tool-guide dialog gets a
 * button for the same command.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Modeler;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal class FixBadFacesHandler : BaseFixHandler
    {
        #region Constructor
        public FixBadFacesHandler(IInteractionWindow window)
            : base(window)
        {
        }
        #endregion

        /// <summary>
        /// Every bad face and edge from the latest FindProblemAreas run, across all bodies; cleared
        /// at the start of each run and read by the convert-to-selection handlers.
        /// </summary>
        List<INominalFace> problemFacesOverAll = new List<INominalFace>();
        List<INominalEdge> problemEdgesOverAll = new List<INominalEdge>();

        /// <summary>
        /// Attaches the execute and update handlers for ToolGuideFacetsConvertToSelection when add
        /// is true and detaches them when it is false; called only from the IsEnabled setter.
        /// </summary>
        protected void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("ToolGuideFacetsConvertToSelection", ToolGuideFacetsConvertToSelection_Execute, ToolGuideFacetsConvertToSelection_Update, add);
        }

        /// <summary>
        /// Replaces the root context selection with all faces from the last find, followed by all
        /// edges; nothing happens when the tool is inactive or nothing was found, so an empty find
        /// leaves the current selection as it was.
        /// </summary>
        private void ToolGuideFacetsConvertToSelection_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            if (problemFacesOverAll.Count > 0 || problemEdgesOverAll.Count > 0)
            {
                ICollection<IEvaluation> newSelection = new List<IEvaluation>();
                if (problemFacesOverAll.Count > 0)
                {
                    CollectionHelper.AddRange<IEvaluation>(newSelection, problemFacesOverAll);
                }
                if (problemEdgesOverAll.Count > 0)
                {
                    CollectionHelper.AddRange<IEvaluation>(newSelection, problemEdgesOverAll);
                }
                Window.RootContext.Selection = newSelection;
            }
        }

        /// <summary>
        /// Enables the convert-to-selection command only when the last find produced at least one
        /// face or edge; while the tool is inactive the command state is left unchanged.
        /// </summary>
        private void ToolGuideFacetsConvertToSelection_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            ((UICommand)sender).Enabled = problemFacesOverAll.Count > 0 || problemEdgesOverAll.Count > 0;
        }

        #region Find Implementation

        /// <summary>
        /// Clears the running lists, then calls FindBadFaces for each body and appends one
        /// FaceProblemArea per face and then one EdgeProblemArea per edge. InitializeCheckInterrupt
        /// resets both out flags first; CheckLimitAndRefreshDisplay sets truncated, and interrupted
        /// is set only from the interruptor after all bodies are walked.
        /// </summary>
        protected override ICollection<IProblemArea> FindProblemAreas(
            ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated)
        {
            InitializeCheckInterrupt(out interrupted, out truncated);
			FindInterruptor interruptor = new FindInterruptor(this);

            int processed = nomBodies.Count;
            List<IProblemArea> result = new List<IProblemArea>();
            using (ProgressTrackerTask progressTask = new ProgressTrackerTask(processed))
            {
                problemFacesOverAll.Clear();
                problemEdgesOverAll.Clear();
                foreach (INominalBody nomBody in nomBodies)
                {
                    progressTask.Step(string.Format(Properties.Resources.ProcessingBody, CaptionHelper.GetName(nomBody)));
                    ICollection<INominalFace> problemFaces = null;
                    ICollection<INominalEdge> problemEdges = null;
                    FindFixHelper.FindBadFaces(nomBody, out problemFaces, out problemEdges, interruptor);
                    if (problemFaces != null)
                    {
                        // The body's whole face set is added before the per-face loop, so if the
                        // limit stops the run partway, the running list can hold faces that have
                        // no problem area in the result; the same holds for edges.
                        problemFacesOverAll.AddRange(problemFaces);
                        foreach (INominalFace nomFace in problemFaces)
                        {
                            result.Add(new FaceProblemArea(RootProblemArea, CollectionHelper.Collection(nomFace), this));
                            // Returning here skips the remaining faces, edges and bodies, and also
                            // skips the interrupted check below, so interrupted keeps the value
                            // InitializeCheckInterrupt gave it.
                            if (CheckLimitAndRefreshDisplay(result, out truncated))
                            {
                                return result;
                            }
                        }
                    }
                    if (problemEdges != null)
                    {
                        problemEdgesOverAll.AddRange(problemEdges);
                        foreach (INominalEdge nomEdge in problemEdges)
                        {
                            result.Add(new EdgeProblemArea(RootProblemArea, CollectionHelper.Collection(nomEdge), this));
                            if (CheckLimitAndRefreshDisplay(result, out truncated))
                            {
                                return result;
                            }
                        }
                    }
                }
            }

            // The same interruptor was passed to every FindBadFaces call; when it reports an
            // interruption, the result goes back with interrupted set to true.
            if (interruptor.Interrupted)
            {
                interrupted = true;
                return result;
            }

            return result;
        }

        protected override IFixCommand Fix(ICollection<SelectionPoint> selectionPoints)
        {
            return null;
        }

        /// <summary>
        /// Only nominal faces pass; any other evaluation, including an edge, is rejected.
        /// </summary>
        protected override bool IsValidSelection(IEvaluation selection)
        {
            INominalFace nomFace = selection as INominalFace;
            if (nomFace == null)
            {
                return false;
            }

            return true;
        }

        #endregion

        #region Static properties and methods

        /// <summary>
        /// Restricts picking in the view to faces.
        /// </summary>
        public override PickBoxFilter PickBoxFilter
        {
            get { return PickBoxFilter.Face; }
        }

        protected override string PostHint()
        {
            return string.Empty;
        }


        protected override string PreHint()
        {
            return string.Empty;
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Skipping an unchanged value keeps the command handlers from being attached or
                // detached twice.
                if (value == IsEnabled)
                {
                    return;
                }

                base.IsEnabled = value;

                SetCommandHandlers(value);
            }
        }

        /// <summary>
        /// Adds a single button for the convert-to-selection command, whose enabled state comes
        /// from the update handler above.
        /// </summary>
        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideFacetsConvertToSelection"));
        }

        #endregion
    }
}
