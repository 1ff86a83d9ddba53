/*
 * Base for interference tools that lift the user's selection to whole bodies, split it into groups
 * of bodies and hand those groups to a derived class to compute interference. Enabling the tool
 * hooks the window's selection and preselection events, up-selects the current selection and
 * processes it. Each selection change rebuilds nomBodyGroups and nomBodies from scratch and asks
 * for interference only when at least two groups exist. nomBodies is shared state that
 * SetSkipPreselection walks, so the flags must be reset before the set is cleared.
 */
using OblaLio.Geometry;
using OblaLio.SessionCore;
using OblaLio.UserInterface;
using OblaLio.UICommands;
using System.Windows.Forms;
using System.Drawing;
using OblaLio.Modeler;
using System.Linq;
using OblaLio.Numeric;
using OblaLio.Commands;
using OblaLio.Collections;
using System;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    internal abstract class BaseInterferenceTool : WindowTool, IHasToolOptions, IInterferenceTool, ISelectionPostFilter
    {
        #region Fields

        /// <summary>
        /// Holds one entry per selected item. A component contributes the list of all its bodies,
        /// and a body or face contributes a one-body list; groups are not merged, so the same body
        /// can appear in several of them.
        /// </summary>
        protected readonly IList<IList<INominalBody>> nomBodyGroups = new List<IList<INominalBody>>();
        /// <summary>
        /// Every body found in the current groups, each once; SetSkipPreselection uses it to set
        /// and reset the per-body draw flag.
        /// </summary>
        protected readonly Set<INominalBody> nomBodies = new Set<INominalBody>();
        protected readonly Flag inProcessSelection = false;
        private readonly InterferenceToolHandler handler;
        private InterferenceToolOptionsPanel optionsPanel;

        #endregion // Fields

        #region Constructor

        protected BaseInterferenceTool(IInteractionWindow window)
            : base(window)
        {
            handler = new InterferenceToolHandler(window, this);
        }

        #endregion
        /// <summary>
        /// Static, so the collapse choice is shared by every interference tool instance and kept
        /// between activations.
        /// </summary>
        protected static bool collapseToParentComponent = true;
        #region Methods

        protected void InitializeUICommands(bool enable)
        {
            // Registers the toggle's execute and update handlers when enable is true and removes
            // them when it is false; IsEnabled calls this on each real change of state.
            UICommandHelper.SetCommandHandlers("InterferenceCollapseToParentComponent",
                CollapseToParentComponent, UpdateCollapseToParentComponent, enable);
        }


        protected void CollapseToParentComponent(object sender, UICommandEventArgs e)
        {
            // Only the active tool flips the shared flag.
            if (IsActive)
            {
                collapseToParentComponent = (bool)(collapseToParentComponent == false);
            }
        }

        protected virtual void UpdateCollapseToParentComponent(object sender, EventArgs e)
        {
            if (IsActive == false)
            {
                return;
            }
            (sender as UICommand).Enabled = true;
            (sender as UICommand).Checked = collapseToParentComponent;
        }

        #region IHasToolOptions Members

        UserControl IHasToolOptions.OptionsPanel
        {
            get { return null; }
        }

        string IHasToolOptions.OptionsPanelName
        {
            get { return Properties.Resources.InterferenceToolOptionsTitle; }
        }

        public event EventHandler PanelChanged;

        protected virtual void OnPanelChanged()
        {
            if (PanelChanged != null)
                PanelChanged(this, EventArgs.Empty);
        }

        #endregion

        #endregion

        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                this.optionsPanel = new InterferenceToolOptionsPanel(optionsPanel);
            }
            else
            {
                this.optionsPanel = null;
            }
        }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // Setting the same value again returns here, which keeps events and command
                // handlers from being hooked twice.
                if (value == IsEnabled)
                    return;

                base.IsEnabled = value;

                InitializeUICommands(value);

                EnableHandler(this.handler, value);

                if (value)
                {
                    if (this.CurrentContext.Selection.Count > 0)
                    {
                        using (new SetWaitCursor(true))
                        {
                            // Validation is suspended while the selection is replaced by its
                            // up-selected bodies; ProcessSelection then runs under the wait
                            // cursor.
                            using (new SetFlag(SetSelectionCommand.SuspendValidation, true, true))
                            {
                                CurrentContext.Selection = UpSelectBodies(CurrentContext.Selection);
                            }
                            ProcessSelection();
                        }
                    }
                }
                else
                {
                    // The skip flags are reset before nomBodies is cleared, since
                    // SetSkipPreselection only reaches bodies still in the set.
                    SetSkipPreselection(false);

                    nomBodyGroups.Clear();
                    nomBodies.Clear();
                    ClearIntersections();
                }

                // Events
                if (value)
                {
                    // Subscriptions follow the enable state, and the early return above keeps each
                    // handler added at most once.
                    this.Window.SelectionChanged += SelectionChanged;
                }
                else
                {
                    this.Window.SelectionChanged -= SelectionChanged;
                }

                if (value)
                    this.Window.PreselectionHitListChanged += PreselectionHitListChanged;
                else
                    this.Window.PreselectionHitListChanged -= PreselectionHitListChanged;
            }
        }

        private Set<IEvaluation> UpSelectBodies(IEnumerable<IEvaluation> evals)
        {
            // The set removes duplicates, so several faces of one body yield that body once.
            Set<IEvaluation> set = new Set<IEvaluation>();

            foreach (var ev in evals)
            {
                // A target with no body ancestor is kept as it is.
                var body = ev.GetParentOrSelf<INominalBody>();
                set.Add(body ?? ev);
            }

            return set;
        }

        public override ToolSectionRequirement SectionRequirement
        {
            get { return ToolSectionRequirement.None; }
        }

        #region Event Handlers

        protected virtual void SelectionChanged(object sender, EventArgs eventArgs)
        {
            ProcessSelection();
        }

        protected void ProcessSelection()
        {
            // Clears the flags on the bodies of the previous selection before the collections are
            // rebuilt.
            SetSkipPreselection(false);
            nomBodyGroups.Clear();
            nomBodies.Clear();
            this.AddSelectionToGroup(CurrentContext.Selection);

            // Interference needs at least two groups. For example, a component with three bodies
            // plus one separate body gives two groups and is computed, while a single body gives
            // one group and clears any old result.
            if (this.nomBodyGroups.Count > 1)
            {
                this.ComputeInterference(this.nomBodyGroups);
            }
            else
            {
                ClearIntersections();
            }

            // When intersections exist, selection drawing is skipped for the grouped bodies;
            // otherwise it is restored.
            SetSkipPreselection(HasIntersection());

            // Redraws the graphics so the new intersections, or their removal, show at once.
            this.Window.UpdateScenes(UpdateSceneType.Graphics, false, false);
        }

        public virtual bool IsValid(IEvaluation target, bool preselection)
        {
            // Faces, bodies and components pass this post filter; anything else is rejected.
            if (target is INominalFace || target is INominalBody || target is IComponent)
            {
                return true;
            }
            return false;
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            base.Render(render, pixelSize, highLight);
            return true;
        }

        public virtual void Click()
        {
            // A preselected body is used as it is, and a preselected face is replaced by its
            // parent. Any other preselection falls back to the window's own selection handling.
            var target = (CurrentContext.Preselection as INominalBody) ?? (CurrentContext.Preselection as INominalFace)?.Parent;
            if (target != null)
            {
                bool succeed;
                var temp = SelectionHelper.IncrementSelection(
                    CurrentContext.SelectionPoints,
                    true,
                    out succeed,
                    target);
                // The incremented selection points replace the context's current ones.
                CurrentContext.SelectionPoints = temp;
            }
            else
            {
                Window.HandleSelection(CurrentContext);
            }
        }

        public virtual void OnPickBoxSelect(PickBoxFilter pickBoxFilter, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
        {
            bool noChanges;
            // The Shift key state is passed on to the merge, and the merged targets are then
            // up-selected to bodies and deduplicated before becoming the new selection.
            var temp = PickboxPlugin.MergeSelection(
                this.Window.FilterSettings, pickBoxFilter, originalSelection, pickboxSelection, true, ModifierKeyHelper.IsPressed(Keys.Shift), out noChanges);
            var changedSelectionPoints = temp.Select(n => n.Target);
            var set = UpSelectBodies(changedSelectionPoints);
            CurrentContext.SelectionPoints = SelectionPoint.CreateCollection(set);
        }

        private void PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            if (e.Hitlist.Count == 0)
            {
                return;
            }
            // Retrieve all bodies and unique proxies, sort to put the parts first
            SelectionHitList list = new SelectionHitList();
            e.Hitlist.Sort();
            foreach (var hit in e.Hitlist)
            {
                if (hit.TargetEvaluation != null)
                {
                    // A hit under a body is replaced by a hit on that body. The point and distance
                    // come from the first such hit in sorted order, and later hits on the same
                    // body are dropped.
                    var target = hit.TargetEvaluation.GetParentOrSelf<INominalBody>();
                    if (target != null)
                    {
                        if (list.Contains(target))
                        {
                            continue;
                        }
                        list.Add(new SelectionHit(target, hit.ApproximatePoint, hit.DistanceAlong));
                        continue;
                    }
                }
                // Hits with no target, or whose target has no body ancestor, are kept unchanged.
                list.Add(hit);
            }
            // The event's own list is rewritten in place and sorted again, so the rebuilt hits
            // keep the list's ordering.
            e.Hitlist.Clear();
            e.Hitlist.AddRange(list);
            e.Hitlist.Sort();
        }

        #endregion

        protected void AddSelectionToGroup(IEnumerable<IEvaluation> selection)
        {
            foreach (var target in selection)
            {
                // A component contributes one group holding every body found by walking its source
                // occurrence; a component with no bodies adds nothing here.
                var comp = target as IComponent;
                if (comp != null)
                {
                    ICollection<INominalBody> bodiesInComp = new List<INominalBody>();
                    foreach (var b in comp.SourceOccurrence.WalkAllBodies)
                    {
                        bodiesInComp.Add(b);
                    }
                    if (bodiesInComp.Count > 0)
                    {
                        nomBodyGroups.Add(ListHelper.Create<INominalBody>(bodiesInComp));
                        nomBodies.AddRange(bodiesInComp);
                    }
                }

                // Independently of the component branch, a body, or anything under a body, adds a
                // single-body group.
                var nBody = target as INominalBody ?? target.GetParentOrSelf<INominalBody>();
                if (nBody != null)
                {
                    nomBodyGroups.Add(ListHelper.Create(nBody));
                    nomBodies.Add(nBody);
                }
            }
        }

        protected void SetSkipPreselection(bool set)
        {
            IInteractionWindow window = this.Window;
            // Applies the flag to each body in nomBodies; bodies no longer in the set keep
            // whatever flag they had.
            foreach (var body in nomBodies)
            {
                window.SetSkipDrawSelection(body, set);
            }
        }

        /// <summary>
        /// ProcessSelection calls this only when there are at least two groups.
        /// </summary>
        protected abstract void ComputeInterference(IList<IList<INominalBody>> bodyGroups);

        /// <summary>
        /// Called when fewer than two groups remain, and on disable, to drop any previous result.
        /// </summary>
        protected abstract void ClearIntersections();

        /// <summary>
        /// Its result decides whether ProcessSelection turns the skip flag on after each selection
        /// pass.
        /// </summary>
        protected abstract bool HasIntersection();
    }
}
