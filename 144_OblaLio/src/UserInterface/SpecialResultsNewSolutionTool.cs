/*
 * Interactive tool for picking the bodies of a new special-results solution. The constructor
 * passes the window and the form results to a SpecialResultsNewSolutionHandler, which provides the
 * tool-guide dialog and the completion logic. It also registers a pick-box plugin limited to
 * bodies and meshes. Enabling or disabling the tool switches the handler and also adds or removes
 * this object as a selection post filter, whose IsValid decides which picked objects are accepted.
 * The autosave command name comes from the physics type in the form results.
 */
using System;
using System.Collections.Generic;
using OblaLio.Properties;
using OblaLio.SpecialResultsFoundation;
using OblaLio.UICommands;
using OblaLio.Collections;
using System.Windows;

namespace OblaLio.UserInterface {
    internal class SpecialResultsNewSolutionTool : WindowTool, ISelectionPostFilter, IHasToolHints, IHasHudViewModelInfo, IToolGuide, ISupportToolComplete, ISpecialResultsTool {
        private INewSolutionFormResults results;

        public SpecialResultsNewSolutionTool(IInteractionWindow window, INewSolutionFormResults results)
            : base(window)
        {
            this.results = results;
            InteractionHandler = new SpecialResultsNewSolutionHandler(window, results, this);
            // CanFinishSelection is given to the plugin as its callback for deciding when a
            // pick-box selection may end.
            RegisterPlugin(new SpecialResultsNewSolutionToolPickboxPlugin(this, PickBoxFilter.Bodies | PickBoxFilter.Mesh, CanFinishSelection));
        }

        public event EventHandler Reset;

        public SpecialResultsNewSolutionHandler Handler { get { return InteractionHandler as SpecialResultsNewSolutionHandler; } }

        public override ToolSectionRequirement SectionRequirement => ToolSectionRequirement.Required;

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set {
                base.IsEnabled = value;
                // The filter is pushed on every enable and popped on every disable, so the filter
                // stack stays balanced only if the setter alternates between true and false.
                InteractionHandler.IsEnabled = value;

                if (value) {
                    ((IHasSelectionPostFilters) Window).PushSelectionPostFilter(this, true);
                } else {
                    ((IHasSelectionPostFilters) Window).PopSelectionPostFilter(this, true);
                }
            }
        }

        /// <summary>
        /// Rejects everything when there is no active interaction window. Otherwise it accepts
        /// components, nominal bodies, mesh points and meshes, and it treats preselection and
        /// selection alike because the preselection flag is ignored.
        /// </summary>
        public bool IsValid(IEvaluation target, bool preselection) {
            if (InteractionWindow.ActiveWindow == null)
                return false;

            return
                target is IComponent ||
                target is INominalBody ||
                target is IMeshPoint ||
                target is IMesh;
        }

        public override bool ShowObjectMiniToolbarOnSelection(IEvaluation eval) =>
            false;

        public string Hint => HintResources.SrSolutionToolSelectBody;

        public override bool CancelInteraction() {
            OnCancel(EventArgs.Empty);
            return true;
        }

        public bool Locked => false;

        public void InitializeToolGuideDialog(IToolGuideDialog dialog) {
            Handler.InitializeToolGuideDialog(dialog);
        }

        protected void OnReset(EventArgs args) {
            if (Reset != null) {
                Reset(this, args);
            }
        }

        /// <summary>
        /// Completion is delegated to the handler. The Handler property uses an as-cast, so it
        /// yields null if InteractionHandler is set to another type.
        /// </summary>
        public bool CanComplete => Handler.CanComplete;

        public string CompleteCommandName => Handler.CompleteCommandName;

        public void Complete() {
            Handler.Complete();
        }


        #region IAutosaveCommand

        /// <summary>
        /// Each of the four known physics types maps to its own tool name, and any other value
        /// falls back to the generic create-solution name. Example: a fluid solution form yields
        /// SrFluidSolutionTool.
        /// </summary>
        public string CommandName {
            get {
                if (results.PhysicsType == SrSolutionType.ThermalSolutionType)
                    return "SrThermalSolutionTool";
                if (results.PhysicsType == SrSolutionType.FluidSolutionType)
                    return "SrFluidSolutionTool";
                if (results.PhysicsType == SrSolutionType.StructuralSolutionType)
                    return "SrStructuralSolutionTool";
                if (results.PhysicsType == SrSolutionType.ModalSolutionType)
                    return "SrModalSolutionTool";
                return "SpecialResultsToolBarCreateNewSolution";
            }
        }

        public string ToolState => String.Empty;

        #endregion
        #region IHasToolHints Members

        public IList<UICommand> GestureHints => CollectionHelper.ToList(EmptyCollection<UICommand>.Default);

        #endregion
        public void InitializeExtendedOptions(IDynamicToolOptionsPanel panel, bool enable) {
            // Do nothing.
        }

        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable) {
            // Do nothing.
        }

        public bool AddUndoToolStep => false;

        public bool DisableCutPlaneDatumDrag => false;

        public bool IsTemplateMode => false;
        #region Private Methods
        /// <summary>
        /// A sticky pick can always finish, while a non-sticky pick may finish only when no handle
        /// is selected. Example: isSticky false with SelectedHandle set returns false.
        /// </summary>
        private bool CanFinishSelection(bool isSticky)
        {
            bool result;
            result = (isSticky) == (true);
            if (result) {
                return true;
            }
            result = (SelectedHandle) != (null);
            if (result) {
                return false;
            }
            return true;
        }
        #endregion
    }
}
