/*
 * Finds groups of duplicate faces in the given bodies and builds commands that fix the groups the
 * user picks, with a tool-panel toggle that decides whether solid faces may be removed.
 * FindProblemAreas takes each face group from FindFixHelper, wraps it as a FaceProblemArea and
 * stops early on the result limit or an interruption. Fix creates one FixDuplicateFacesCommand per
 * chosen area, and FixWrapper bundles those commands into one run with a progress popup.
 * InitializeToolOptions(true) must run before Fix, because Fix reads the toggle from the panel
 * group it creates. PostHint and PreHint choose hint text from the mode, the selection and the
 * number of problems found.
 */
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UICommands;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    class FixDuplicatesHandler : BaseFixHandler
    {
        /// <summary>
        /// The search and every fix command get this same value, so both work to the same gap.
        /// </summary>
        static double maxGap = 1E-4;
        /// <summary>
        /// Stays null until InitializeToolOptions is called with enable true.
        /// </summary>
        FixingDuplicatesPanelGroup FixDuplicatesGroup;
        public FixDuplicatesHandler(IInteractionWindow window) : base(window)
        {
        }

        /// <summary>
        /// Calls must pair: enabling builds a new group and disabling disposes it, which detaches
        /// its command handlers, so disabling first would hit a null field.
        /// </summary>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
                FixDuplicatesGroup = new FixingDuplicatesPanelGroup(optionsPanel);
            else
                FixDuplicatesGroup.Dispose();
        }

        protected override ICollection<IProblemArea> FindProblemAreas(ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated)
        {
            InitializeCheckInterrupt(out interrupted, out truncated);
            FindInterruptor findInterruptor = new FindInterruptor(this);
            List<IProblemArea> problemAreas = new List<IProblemArea>();

            // Each yielded list is one group of faces found as duplicates of each other, and it
            // becomes one problem area.
            foreach (IList<INominalFace> duplicateFaces in FindFixHelper.FindDuplicateFaces(Window, nomBodies, maxGap, findInterruptor))
            {
                problemAreas.Add(new FaceProblemArea(RootProblemArea, duplicateFaces, this));
                // When the limit check reports true, the list found so far is returned with
                // truncated set, and the search stops.
                if (CheckLimitAndRefreshDisplay(problemAreas, out truncated))
                    return problemAreas;
            }

            // The interruptor is handed to the search and read afterwards; when it records a stop,
            // the out flag marks the returned list as partial.
            if (findInterruptor.Interrupted)
            {
                interrupted = true;
                return problemAreas;
            }

            return problemAreas;
        }

        protected override FixArrayCommand FixWrapper(List<IFixCommand> commands,
            ICollection<ICollection<SelectionPoint>> excludedAreas)
        {
             // Bundles the per-area commands with the progress popup and the areas the user
             // excluded.
             return new FixAllDuplicateFacesCommandWrapper(commands, ShowPopupProgressForm, excludedAreas);
        }


        protected override IFixCommand Fix(ICollection<SelectionPoint> selectionPoints)
        {
            List<INominalFace> selection = new List<INominalFace>(SelectionPoint.Evaluations(selectionPoints).Filter<INominalFace>());

            // The toggle's value is read when the command is built, so changing the checkbox later
            // does not alter a command that already exists.
            return new FixDuplicateFacesCommand(Window, selectionPoints, maxGap, FixDuplicatesGroup.AllowRemoveSolidFace);
        }

        protected override bool IsValidSelection(IEvaluation selection)
        {

            if (!(selection is INominalFace))
                return false;

            return true;
        }

        #region AbstractInteractionHandler Members
        public override PickBoxFilter PickBoxFilter
        {
            get
            {
                // Limits picking to faces, which matches IsValidSelection.
                return PickBoxFilter.Faces;
            }
        }
        #endregion End AbstractInteractionHandler Members

        #region BaseFixHandler Members
        protected override string PostHint()
        {
            // Order matters: in geometry mode, a held Ctrl wins over an existing selection.
            // Outside that mode the order is preselection, then selected areas, then any found
            // areas. For example, in geometry mode with two faces selected and no Ctrl, the text
            // is the "complete" hint.
            if( Mode == SelectMode.SelectGeometry && ModifierKeyHelper.IsPressed(Keys.Control) == true )
                return OblaLio.Properties.HintResources.CaeDuplicateFacesGeometryCtrlSelect;
            else if( (Mode == SelectMode.SelectGeometry) && (CurrentContext.Selection.Count > 0))
                return OblaLio.Properties.HintResources.CaeDuplicateFacesComplete;
            else if (Mode == SelectMode.SelectGeometry)
                return OblaLio.Properties.HintResources.CaeDuplicateFacesGeometrySelect;

            else if (this.CurrentContext.Preselection != null)
                return OblaLio.Properties.HintResources.CaeDuplicateFacesPreSelect;

            else if (SelectedProblemAreas.Count > 0)
                return OblaLio.Properties.HintResources.CaeDuplicateFacesComplete;

            else if (ProblemAreas.Count > 0)
                return OblaLio.Properties.HintResources.CaeDuplicateFacesSelect;
                        
            return OblaLio.Properties.HintResources.CaeDuplicateFacesNoProblems;
        }

        protected override string PreHint()
        {
            // One area gives the singular text; for example, 3 areas put 3 into the plural format;
            // none gives an empty string.
            if (ProblemAreas.Count == 1)
                return Properties.HintResources.CAEDuplicateFacesPreHintSingle;
            if (ProblemAreas.Count > 0)
                return string.Format(Properties.HintResources.CAEDuplicateFacesPreHintPlural, ProblemAreas.Count);

            return string.Empty;
        }

        #endregion End BaseFixHandler Members
    }


    sealed partial class FixingDuplicatesPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        /// <summary>
        /// Starts false, so solid faces are kept unless the user checks the box.
        /// </summary>
        bool allowRemoveSolidFace = false;

        // The group holds the remove-solid-face toggle; its command handlers are attached here and removed on Dispose.
        public FixingDuplicatesPanelGroup(IDynamicToolOptionsPanel panel)
            : base(panel)
        {
            // The checkbox uses the same command name that SetCommandHandlers attaches to.
            SubItems.Add(CreateCheckBox("CaeFixingRemoveSolidFace"));
            SetCommandHandlers(true);
        }

        protected override string HeaderText
        {
            get
            {
                return Properties.Resources.CaeToolPanelGroupFix;
            }
        }

        protected override System.Drawing.Image HeaderImage
        {
            get
            {
                return Properties.ImageResources.FixOptionsHeader16;
            }
        }

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaches the handlers only on explicit disposal, so the command no longer
                // reaches this instance.
                SetCommandHandlers(false);
            }
            base.Dispose(disposing);
        }
        #endregion Dispose

        #region Command Handling
        void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("CaeFixingRemoveSolidFace", new UICommandEventHandler(caeFixingRemoveSolidFace_Execute), new EventHandler(caeFixingRemoveSolidFace_Update), add);
        }
        #endregion End Command Handling

        #region Accessors
        public bool AllowRemoveSolidFace
        {
            get
            {
                return allowRemoveSolidFace;
            }
        }

        private void caeFixingRemoveSolidFace_Execute(object sender, UICommandEventArgs e)
        {
            // Each execution flips the flag; the checkbox state follows through the Update
            // handler.
            allowRemoveSolidFace = !allowRemoveSolidFace;
        }

        private void caeFixingRemoveSolidFace_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            // Keeps the command always enabled and its check mark equal to the field.
            command.Enabled = true;
            command.Checked = allowRemoveSolidFace;
        }
        #endregion End Accessors
    }
}
