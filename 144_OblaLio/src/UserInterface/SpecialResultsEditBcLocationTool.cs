/*
 * Runs the interaction for moving an existing boundary condition to new geometry. The handler does
 * the picking, while this tool limits what can be selected, supplies hints and reports a cancel.
 * While enabled, the tool is pushed as a selection post filter, and IsValid decides for each
 * target. Support conditions defer to the support tool's check, and bodies, meshes and mesh points
 * pass. A face passes unless another condition of the same type already sits on it in the current
 * solution.
 */
using System.Linq;
using OblaLio;
using OblaLio.SpecialResultsFoundation;

namespace OblaLio.UserInterface
{
    internal class SpecialResultsEditBcLocationTool :
        BaseTool<SpecialResultsEditBcLocationHandler>,
        ISelectionPostFilter,
        IHasToolHints,
        ISupportToolComplete,
        ISpecialResultsTool
    {
        /// <summary>
        /// The condition being relocated, kept for the validity checks.
        /// </summary>
        private INominalBoundaryCondition bc;

        /// <summary>
        /// Re-picks the location of the given boundary condition; the handler does the picking.
        /// </summary>
        public SpecialResultsEditBcLocationTool(IInteractionWindow window, INominalBoundaryCondition bc)
            : base(window)
        {
            this.bc = bc;
            // The handler receives this tool as well as the window and the condition.
            Handler = new SpecialResultsEditBcLocationHandler(window, bc, this);
        }

        public override ToolSectionRequirement SectionRequirement
        {
            get { return ToolSectionRequirement.AtLeastOneObject; }
        }

        /// <summary>
        /// Raises the cancel event with empty arguments and always reports the cancel as handled.
        /// </summary>
        public override bool CancelInteraction()
        {
            OnCancel(System.EventArgs.Empty);
            return true;
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            // Enabling pushes this tool as a selection post filter and disabling pops it, so each
            // push is matched by a pop when the tool is switched off.
            set
            {
                base.IsEnabled = value;
                if (value)
                {
                    Window.PushSelectionPostFilter(this);
                }
                else
                {
                    Window.PopSelectionPostFilter(this);
                }
            }
        }

        #region ISelectionPostFilter Members

        /// <summary>
        /// With no active window, nothing is valid. A support condition is judged only by the
        /// support tool's location check, using its support type.
        /// </summary>
        public bool IsValid(IEvaluation target, bool preselection)
        {
            if (InteractionWindow.ActiveWindow == null)
                return false;

            var support = bc as ISupportCondition;
            if(support != null)
            {
                return SpecialResultsSupportBcTool.IsValidTargetForEditLocation(target, bc, support.SupportType);
            }

            var body = target as INominalBody;
            if (body != null)
            {
                return true;
            }
            var mesh = target as IMesh;
            if (mesh != null)
            {
                return true;
            }

            // A face is rejected when the current solution already has a different condition of
            // the same type on it, so two such conditions never share a face.
            var nominalFace = target as INominalFace;
            if (nominalFace != null )
            {
              
                var solution = MainForm.Instance.SpecialResults.SolutionManager.CurrentSolution;
                if (NominalBoundaryConditionHelper.SpecialResultsGetAllBCInfo(nominalFace, solution, nominalFace.GetParent<IPart>()).Any(b => b != bc && b.Type == bc.Type))
                {
                    return false;
                }
                return true;
            }

            var meshPoint = target as IMeshPoint;
            if (meshPoint != null)
                return true;

            return false;
        }

        #endregion
        /// <summary>
        /// Returning false keeps the object mini toolbar from appearing when something is selected.
        /// </summary>
        public override bool ShowObjectMiniToolbarOnSelection(IEvaluation eval)
        {
            return false;
        }

        #region IHasToolHints Members

        /// <summary>
        /// Once any face is selected, the hint prompts to complete. Otherwise it asks for a body in
        /// body-selection mode, and for faces in every other case.
        /// </summary>
        public string Hint
        {
            get
            {
                if (CurrentContext.Selection.Any(s => s is INominalFace))
                {
                    return Properties.HintResources.SrBcEditLocationComplete;
                }
                else if (Handler.IsBodySelection)
                {
                    return Properties.HintResources.SrBcEditLocationSelectBody;
                }
                return Properties.HintResources.SrBcEditLocationSelectFaces;
            }
        }
        #endregion
        protected override string CompleteCommandNameInternal
        {
            get { return "EditBcLocationCompleteToolGuide"; }
        }

        #region ISpecialResultsTool Members

        /// <summary>
        /// This tool adds no undo tool step, does not disable cut-plane datum dragging and is not
        /// in template mode.
        /// </summary>
        public bool AddUndoToolStep
        {
            get { return false; }
        }

        public bool DisableCutPlaneDatumDrag
        {
            get { return false; }
        }
        public bool IsTemplateMode
        {
            get { return false; }
        }


        #endregion
    }
}
