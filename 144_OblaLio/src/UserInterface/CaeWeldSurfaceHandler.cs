/*
 * Finds edges lying within a maximum distance of faces and offers each group as a weld problem
 * area. It also lets the user pick source edges and target faces by hand. A private mode decides
 * which kind of pick is valid: setting WeldMode keeps the window's NextSelectionAlt flag in step
 * with it, and holding Alt forces face picking. The code then reads the edges from the primary
 * selection and the faces from the secondary selection. InitializeToolOptions with enable true
 * must run before FindProblemAreas, which reads the distance from the options group it creates.
 * The static MaxEdgeDistance seeds that panel on enable and receives its value back on disable.
 */
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Modeler;
using OblaLio.UICommands;
using OblaLio.Collections;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using IProblemArea = OblaLio.UserInterface.IProblemArea;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// A guided tool to weld edges onto target faces.
    /// </summary>
    internal class CaeWeldSurfaceHandler : BaseFixHandler
    {
        /// <summary>
        /// Construct a new instance of the handler.
        /// </summary>
        /// <param name="window"></param>
        public CaeWeldSurfaceHandler(IInteractionWindow window)
            : base(window)
        { }

        #region Properties

        /// <summary>
        /// The getter reports PickTargetFaces whenever Alt is held, whatever the stored mode is, so
        /// Alt gives a temporary face pick without changing the mode.
        /// </summary>
        private ToolMode WeldMode
        {
            get
            {
                if (ModifierKeyHelper.IsPressed(Keys.Alt))
                    return ToolMode.PickTargetFaces;
                else
                    return this.mode;
            }
            set
            {
                this.mode = value;
                // Only the two declared modes change NextSelectionAlt; the flag routes the next
                // pick to the secondary selection for faces and to the primary selection for
                // edges.
                switch (value)
                {
                    case ToolMode.PickSourceEdges:
                        this.Window.NextSelectionAlt = false;
                        break;
                    case ToolMode.PickTargetFaces:
                        this.Window.NextSelectionAlt = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the tool is enabled.
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                base.IsEnabled = value;

                // Subscribing on enable and unsubscribing on disable means selection changes are
                // handled only while the tool is on.
                if (value)
                {
                    this.Window.SelectionChanged += Window_SelectionChanged;
                }
                else
                {
                    this.Window.SelectionChanged -= Window_SelectionChanged;
                }

                // The same enabled flag is passed to both tool-guide commands so their execute and
                // update handlers follow the tool's state.
                UICommandHelper.SetCommandHandlers("ToolGuideCaeWeldSelectEdges",
                                                   ToolGuideFixSelectEdges_Execute,
                                                   ToolGuideFixSelectEdges_Update,
                                                   value);
                UICommandHelper.SetCommandHandlers("ToolGuideCaeWeldSelectTargetFaces",
                                                   ToolGuideFixSelectFaces_Execute,
                                                   ToolGuideFixSelectFaces_Update,
                                                   value);
            }
        }

        /// <summary>
        /// After each selection change this re-applies NextSelectionAlt from WeldMode, which
        /// reflects the Alt key at that moment, so the next pick lands in the right selection. The
        /// update is deferred through the journal on the active view's control and runs only in
        /// geometry-selection mode.
        /// </summary>
        private void Window_SelectionChanged(object sender, SelectionEventArgs e)
        {
            JournalManager.Instance.JournalBeginInvoke((Control)this.Window.ActiveView.Host.Control, delegate
            {
                if (this.Mode == SelectMode.SelectGeometry)
                {
                    if (this.WeldMode == ToolMode.PickTargetFaces)
                        this.Window.NextSelectionAlt = true;
                    else
                        this.Window.NextSelectionAlt = false;
                }
            });
        }

        #endregion

        #region Public Methods
        /// <inheritdoc/>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            // On enable a fresh panel group is created and seeded from the static MaxEdgeDistance,
            // with a floor of zero.
            if (enable)
            {
                this.optionsGroup = new CaeWeldOptionsPanelGroup(optionsPanel, this);
                this.optionsGroup.DistanceInput.SetValue(MaxEdgeDistance);
                this.optionsGroup.DistanceInput.MinimumValue = 0;
            }
            else
            {
                // The distance is copied back before the group is disposed below, so the next
                // activation starts from the last value used.
                MaxEdgeDistance = optionsGroup.DistanceInput.Value;
            }

            // Delegates compare equal by target and method, so removing a new delegate instance
            // detaches the one added on enable; this runs before Dispose.
            if ((enable))
                this.optionsGroup.ValueChanged += new InputValueChangedEventHandler(optionsGroup_ValueChanged);
            else
                this.optionsGroup.ValueChanged -= new InputValueChangedEventHandler(optionsGroup_ValueChanged);
            if (!enable)
                this.optionsGroup.Dispose();
        }
        #endregion

        #region Private/Protected Methods
        /// <summary>
        /// Forces a rebuild only while the tool is active.
        /// </summary>
        protected override bool AlwaysForceRebuild
        {
            get
            {
                if (this.IsActive)
                    return true;
                else
                    return false;
            }
        }

        protected override void ActiveWindowChanged(object sender, ActiveWindowChangedEventArgs args)
        {
            this.UpdateProblemAreas(false);
        }

        protected override bool UpdateProblemAreasOnEntry
        {
            get
            {
                // Returns false as soon as any selected item passes IsValidEdge, so an entry
                // selection of edges is kept for manual welding instead of triggering a search. An
                // empty selection returns true.
                foreach (OblaLio.IEvaluation target in this.CurrentContext.Selection)
                {
                    if (IsValidEdge(target))
                        return false;
                }
                return true;
            }
        }

        protected override ICollection<IProblemArea> FindProblemAreas(ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated)
        {
            // Requires optionsGroup to exist, which holds only after InitializeToolOptions was
            // called with enable true.
            double maxEdgeDistance = optionsGroup.DistanceInput.Value;

            this.InitializeCheckInterrupt(out interrupted, out truncated);
            var interruptor = new OblaLio.Modeler.FindInterruptor((IInterruptibleHandler)this);

            IDesignContext context = this.Window.GetActiveContext<IDesignContext>();
            // Without a design context an empty collection is returned, with interrupted and
            // truncated left as InitializeCheckInterrupt set them.
            if (context == null)
                return EmptyCollection<IProblemArea>.Default;

            var problemAreas = new List<IProblemArea>();
            // Each pair holds a group of edges as the key and the faces they weld to as the value;
            // the interruptor lets the search stop early.
            foreach (var pair in OblaLio.Commands.FindFixHelper.FindWeldEdgesAndFaces(this.Window, context, nomBodies, maxEdgeDistance, interruptor))
            {
                var edges = pair.Key;
                var faces = pair.Value;

                var problemArea = new WeldSurfaceProblemArea(this.RootProblemArea, edges, faces, this);
                // Each pair becomes one problem area, handed to MergeProblemArea together with the
                // list being built.
                MergeProblemArea(problemArea, problemAreas);
                // When the limit check reports true, the partial list is returned with truncated
                // set by that check.
                if (CheckLimitAndRefreshDisplay(problemAreas, out truncated))
                    return problemAreas;

            }
            // The interruptor is checked only after the loop, so an interrupted search still
            // returns every area found so far.
            if (interruptor.Interrupted)
            {
                interrupted = true;
                return problemAreas;
            }
            return problemAreas;
        }

        protected override OblaLio.Commands.IFixCommand Fix(IProblemArea problemArea)
        {
            // Areas that are no longer alive produce no command.
            if (!problemArea.IsAlive)
                return null;

            // An area that supplies its own fix command is used directly; otherwise its
            // evaluations are turned into selection points and passed to the overload below.
            var fixProvider = problemArea as IProvideFixCommand;
            if (fixProvider != null)
                return fixProvider.Fix();
            else
                return this.Fix(SelectionPoint.CreateCollection(problemArea.Evals));
        }

        protected override OblaLio.Commands.IFixCommand Fix(ICollection<SelectionPoint> selectionPoints)
        {
            // The points only gate on being non-empty; the edges and faces come from the window's
            // current selection through TryGetArguments, and null is returned if those arguments
            // cannot be built.
            if (selectionPoints.Count > 0)
            {
                ICollection<INominalEdge> edges;
                ICollection<INominalFace> faces;
                if (!CreateWeldCommand.TryGetArguments(this.Window, out edges, out faces))
                    return null;

                // After a command is built the tool returns to edge picking, ready for the next
                // weld.
                this.WeldMode = ToolMode.PickSourceEdges;
                this.Window.NextSelectionAlt = false;
                return new OblaLio.Commands.FixWeldSurfaceCommand(this.Window, edges, faces);
            }
            else
                return null;
        }

        protected override bool IsValidSelection(OblaLio.IEvaluation selection)
        {
            if (selection == null)
                return false;

            // Outside geometry selection nothing is a valid pick.
            if (this.Mode != SelectMode.SelectGeometry)
                return false;

            // Because WeldMode reads the Alt key, holding Alt makes only faces valid.
            switch (this.WeldMode)
            {
                case ToolMode.PickSourceEdges:
                    return IsValidEdge(selection);
                case ToolMode.PickTargetFaces:
                    return IsValidFace(selection);
                default:
                    return false;
            }
        }


        private bool IsValidEdge(OblaLio.IEvaluation target)
        {
            INominalEdge edge = target as INominalEdge;
            if (edge == null)
                return false;

            // An edge is rejected when any face it bounds is already in the secondary (target)
            // selection, so an edge cannot be welded onto its own face. For example, if face F is
            // the target, picking one of F's edges returns false.
            List<INominalFace> previousSelection = ((IHasSelection)((IHasRootContext)this.Window).RootContext).SecondarySelection.OfType<INominalFace>().ToList();
            if (previousSelection.Count > 0 && previousSelection.ContainsAny(edge.Faces))
                return false;


            return true;
        }

        private bool IsValidFace(OblaLio.IEvaluation target)
        {
            INominalFace face = target as INominalFace;
            if (face == null)
                return false;

            // The face rule mirrors the edge rule: a face is rejected when one of its edges is
            // already in the primary edge selection.
            ICollection<INominalEdge> edges = CurrentContext.FilterSelection<INominalEdge>();
            if (edges.Count > 0 && edges.ContainsAny(face.Edges))
                return false;

            return true;
        }

        public override PickBoxFilter PickBoxFilter
        {
            get
            {
                return PickBoxFilter.Faces | PickBoxFilter.Edges;
            }
        }


        protected override string PostHint()
        {
            // Order matters. Exclude mode wins first. In geometry mode, having both selections
            // non-empty gives the complete hint before the per-mode hints. Only then do
            // problem-area counts decide.
            if (this.Mode == SelectMode.ExcludeProblems)
                return OblaLio.Properties.HintResources.CaeWeldExcludeGeometry;
            else if (this.Mode == SelectMode.SelectGeometry && this.CurrentContext.Selection.Count > 0 && this.CurrentContext.SecondarySelection.Count > 0)
                return OblaLio.Properties.HintResources.CaeWeldComplete;
            else if (this.Mode == SelectMode.SelectGeometry && this.WeldMode == ToolMode.PickSourceEdges)
                return OblaLio.Properties.HintResources.CaeWeldSelectEdges;
            else if (this.Mode == SelectMode.SelectGeometry && this.WeldMode == ToolMode.PickTargetFaces)
                return OblaLio.Properties.HintResources.CaeWeldSelectFaces;
            else if (this.SelectedProblemAreas.Count > 0)
                return OblaLio.Properties.HintResources.CaeWeldComplete;
            else if (this.ProblemAreas.Count > 0)
                return OblaLio.Properties.HintResources.CaeWeldProblemSelect;
            else
                return OblaLio.Properties.HintResources.CaeWeldNoProblems;
        }

        protected override string PreHint()
        {
            // One area gives the singular hint, more than one formats the plural hint with the
            // count, and zero gives an empty string.
            if (this.ProblemAreas.Count == 1)
                return OblaLio.Properties.HintResources.CaeWeldPreHintSingular;
            else if (this.ProblemAreas.Count > 0)
                return String.Format(OblaLio.Properties.HintResources.CaeWeldPreHintPlural, this.ProblemAreas.Count);
            else
                return String.Empty;
        }

        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            {
                // The first row pairs problem selection with edge picking, the second pairs
                // exclusion with face picking, and the complete button follows.
                List<UICommand> commands = new List<UICommand>();
                commands.Add(UICommandManager.Instance.GetUICommand("ToolGuideFixSelectProblem"));
                commands.Add(UICommandHelper.GetValidatedUICommand("ToolGuideCaeWeldSelectEdges"));
                dialog.AddButtonGroup(commands, ButtonGroupAlignment.Horizontal);
            }

            {
                List<UICommand> commands = new List<UICommand>();
                commands.Add(UICommandManager.Instance.GetUICommand("ToolGuideFixExcludeProblem"));
                commands.Add(UICommandHelper.GetValidatedUICommand("ToolGuideCaeWeldSelectTargetFaces"));
                dialog.AddButtonGroup(commands, ButtonGroupAlignment.Horizontal);
            }

            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideFixComplete"));


        }


        public void optionsGroup_ValueChanged(object sender, EventArgs e)
        {
            // The value of a numeric input that raised the event, such as a mirrored copy, is
            // pushed into the panel's distance input.
            if (optionsGroup != null)
            {
                var src = sender as INumericInputOption;
                if (src != null)
                    optionsGroup.DistanceInput.SetValue(src.Value);
            }

            // A forced rebuild makes the problem areas reflect the new distance at once.
            this.UpdateProblemAreas(true); // force rebuild
        }


        /// <summary>
        /// ToolGuideFixSelectEdges UICommand execute event handler
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The EventArgs.</param>
        private void ToolGuideFixSelectEdges_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
                return;

            // The base handler first switches to geometry selection, then the tool enters edge
            // picking and routes picks to the primary selection.
            this.ToolGuideFixSelectGeometry_Execute(sender, e);
            this.WeldMode = ToolMode.PickSourceEdges;
            this.Window.NextSelectionAlt = false;
        }

        /// <summary>
        /// ToolGuideFixSelectEdges UICommand update event handler
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The EventArgs</param>
        private void ToolGuideFixSelectEdges_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;

            UICommand command = (UICommand)sender;
            // The button is unchecked outside geometry mode, or while face picking is in effect,
            // including while Alt is held. On those early returns the base update is skipped.
            if (this.Mode != SelectMode.SelectGeometry)
            {
                command.Checked = false;
                return;
            }
            if (this.WeldMode == ToolMode.PickTargetFaces)
            {
                command.Checked = false;
                return;
            }

            command.Checked = this.WeldMode == ToolMode.PickSourceEdges;

            this.ToolGuideFixSelectGeometry_Update(sender, e);
        }

        /// <summary>
        /// ToolGuideFixSelectFaces UICommand execute event handler
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The EventArgs.</param>
        private void ToolGuideFixSelectFaces_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
                return;

            // Same as edge selection, but it enters face picking and routes picks to the secondary
            // selection.
            this.ToolGuideFixSelectGeometry_Execute(sender, e);
            this.WeldMode = ToolMode.PickTargetFaces;
            this.Window.NextSelectionAlt = true;
        }

        /// <summary>
        /// ToolGuideFixSelectFaces UICommand update event handler
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The EventArgs</param>
        private void ToolGuideFixSelectFaces_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;

            UICommand command = (UICommand)sender;
            // This mirrors the edge update: the button is unchecked outside geometry mode or while
            // in edge picking.
            if (this.Mode != SelectMode.SelectGeometry)
            {
                command.Checked = false;
                return;
            }
            if (this.WeldMode == ToolMode.PickSourceEdges)
            {
                command.Checked = false;
                return;
            }

            command.Checked = this.WeldMode == ToolMode.PickTargetFaces;

            this.ToolGuideFixSelectGeometry_Update(sender, e);
        }

        /// <summary>
        /// ToolGuideFixComplete UICommand update event handler
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The EventArgs</param>
        protected override void ToolGuideFixComplete_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;

            // In geometry mode, Complete is enabled only when both the edge selection and the face
            // selection are non-empty; other modes use the base rule.
            if (this.Mode == SelectMode.SelectGeometry && (this.WeldMode == ToolMode.PickSourceEdges || this.WeldMode == ToolMode.PickTargetFaces))
            {
                UICommand command = (UICommand)sender;
                if (this.CurrentContext.Selection.Count > 0 && this.CurrentContext.SecondarySelection.Count > 0)
                    command.Enabled = true;
                else
                    command.Enabled = false;
            }
            else
                base.ToolGuideFixComplete_Update(sender, e);
        }


        #endregion

        #region Fields

        /// <summary>
        /// This stays null until InitializeToolOptions is called with enable true.
        /// </summary>
        private CaeWeldOptionsPanelGroup optionsGroup;
        public static readonly double DefaultMaxEdgeDistance = 0.01;
        /// <summary>
        /// Being static, the last distance survives between tool sessions and is shared by every
        /// instance.
        /// </summary>
        public static double MaxEdgeDistance = DefaultMaxEdgeDistance;

        // special weld modes for selecting faces
        enum ToolMode
        {
            PickSourceEdges = 0,
            PickTargetFaces = 1,
        }
        /// <summary>
        /// The default enum value 0 is PickSourceEdges, so a new handler starts in edge picking.
        /// </summary>
        private ToolMode mode;

        #endregion

    }
}
