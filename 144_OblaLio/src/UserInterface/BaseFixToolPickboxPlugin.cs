/*
 * Routes box picks and click picks either to problem areas or to ordinary geometry, depending on
 * the problem-area handler's SelectionMode. OnMouseDown takes a snapshot of the selected problem
 * areas, and DoSelect later merges that snapshot with the areas the pickbox hits before handing
 * the result to the handler. In Problems mode both preview and final selection go through
 * DoSelect. In ExcludedProblems mode only the final selection toggles exclusion. Geometry mode
 * runs the base pickbox behaviour, and None mode does nothing in either step. Face selection mode
 * builds a problem-area paint pickbox.
 */
namespace OblaLio.UserInterface
{
    using System.Collections.Generic;
    using System.Linq;
    using Collections;
    using Geometry;

    internal class BaseFixToolPickboxPlugin : PickboxPlugin
    {
        private readonly IProblemAreaHandler handler;
        /// <summary>
        /// Problem areas that were selected when the mouse went down; MergeSelection combines this
        /// baseline with each preview or final pick.
        /// </summary>
        private readonly List<IProblemArea> originalSelection;

        public BaseFixToolPickboxPlugin(IWindowTool tool, IProblemAreaHandler handler, PickBoxFilter pickBoxFilter)
            : base(tool, pickBoxFilter)
        {
            this.handler = handler;
            this.originalSelection = new List<IProblemArea>();
        }

        protected override IPickBox GetPickBox(ICursorRay cursorRay, Point3D startVertex, Point3D snappedStartVertex, Point3D endVertex, IPlane plane, GraphicsScene view, PickBox.MatchMethod matchMethod)
        {
            if(this.SelectionMethod == PickboxSelectionMode.Face)
            {
                IInteractionWindow window = this.Window;
                var mergeType = this.MergeType;
                // A non-null per-plugin override takes precedence over the global pickbox setting.
                PickboxFaceSelectionMethod faceSelectionMethod = overrideFaceSelectionMethod ?? PickboxSettingsManager.Instance.FaceSelectionMethod;
                var pickbox = new ProblemAreaPaintPickbox(window, window.RootContext, faceSelectionMethod, mergeType, this.handler);
                // Fed the start vertex and then the end vertex, so the returned pickbox already
                // spans the whole drag.
                pickbox.Update(startVertex);
                pickbox.Update(endVertex);
                return pickbox;
            }
            return base.GetPickBox(cursorRay, startVertex, snappedStartVertex, endVertex, plane, view, matchMethod);
        }

        public override void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            // In face mode, with problem-area selection off and Ctrl not held, every problem area
            // is deselected first, so the snapshot taken below is empty.
            if (this.SelectionMethod == PickboxSelectionMode.Face &&
                this.handler.SelectionMode == ProblemAreaSelectionMode.None &&
                !ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Control))
            {
                foreach (IProblemArea problemArea in this.handler.ProblemAreas)
                {
                    problemArea.Selected = false;
                }
            }
            // Taken anew on each mouse down. DoSelect merges against this snapshot and not against
            // the live selection, which previews in Problems mode keep rewriting during a drag.
            this.originalSelection.Clear();
            this.originalSelection.AddRange(this.handler.ProblemAreas
                .Where(area => area.Selected));
            base.OnMouseDown(eventArgs, cursorRay);
        }

        protected override System.Collections.Generic.ICollection<SelectionPoint> Upselect(System.Collections.Generic.ICollection<SelectionPoint> selection)
        {
            // A tool that implements IPickboxUpselectable decides how the picked points are
            // widened; otherwise base upselection applies.
            if (this.Tool is IPickboxUpselectable pbPluginUpselectable)
            {
                return pbPluginUpselectable.UpselectPickbox(selection);
            }
            return base.Upselect(selection);
        }

        protected override void Preview(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
        {
            // ExcludedProblems and None have no case here, so no preview is shown while exclusion
            // is being toggled.
            switch (this.handler.SelectionMode)
            {
                case ProblemAreaSelectionMode.Problems:
                    // Applies the selection live and refreshes highlighting, so the result is
                    // visible while dragging.
                    DoSelect(pickBox, pickboxSelection);
                    ((IHostWindow)Window).UpdateScenes(UpdateSceneType.Highlight, false, true);
                    break;
                case ProblemAreaSelectionMode.Geometry:
                    base.Preview(pickBox, originalSelection, pickboxSelection);
                    break;
            }
        }

        protected override void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
        {
            // None mode has no case, so releasing the pickbox selects nothing.
            switch (this.handler.SelectionMode)
            {
                case ProblemAreaSelectionMode.Problems:
                    this.DoSelect(pickBox, pickboxSelection);
                    break;
                case ProblemAreaSelectionMode.ExcludedProblems:
                    this.DoToggleExcluded(pickBox, pickboxSelection);
                    break;
                case ProblemAreaSelectionMode.Geometry:
                    base.Select(pickBox, originalSelection, pickboxSelection);
                    break;
            }
        }

        protected override void ApplyPickbox(IPickBox pickBox)
        {
            // Smart mode is switched off before every apply that goes through this class.
            pickBox.OverrideIsSmart = false;
            base.ApplyPickbox(pickBox);
        }

        protected IProblemAreaHandler Handler
        {
            get { return this.handler; }
        }

        private void DoSelect(IPickBox pickBox, IEnumerable<SelectionPoint> pickboxSelection)
        {
            if (pickBox is PaintPickBox)
            {
                return; // problem areas can't paint select
            }

            Set<IProblemArea> selection = new Set<IProblemArea>();

            // box selection (path pickbox or group selection)
            if (pickBox is IPathPickBox box)
            {
                IPart part = CurrentPartHelper.GetRootPart((IHostWindow)this.Window);
                PickBoxInfo pickBoxInfo = box.GetPickBoxInfo(part, this.Filter);

                foreach (IProblemArea problemArea in this.handler.ProblemAreas)
                {
                    // Excluded areas are never selected.
                    if (!problemArea.IsExcluded && problemArea.ProvidesBoxSelection && problemArea.IsBoxSelected(pickBoxInfo))
                    {
                        selection.Add(problemArea);
                    }
                }
            }

            // single/rectangle click
            foreach (SelectionPoint entry in pickboxSelection)
            {
                foreach (IProblemArea problemArea in this.handler.ProblemAreas)
                {
                    // An area is hit when a picked target is one of its evaluations: picking one
                    // face out of an area's three faces selects that area.
                    if (!problemArea.IsExcluded && !problemArea.ProvidesBoxSelection && problemArea.Evals.Contains(entry.Target))
                    {
                        selection.Add(problemArea);
                    }
                }
            }

            // The merge uses the mouse-down snapshot, so repeated previews within one drag don't
            // pile onto each other.
            this.handler.Select(this.MergeSelection(this.originalSelection, selection), false);
            selection.Clear();
        }

        /// <summary>
        /// Matches areas the same way DoSelect does, but excluded areas are included so that
        /// toggling can bring them back. Each collected area then has IsExcluded flipped.
        /// </summary>
        private void DoToggleExcluded(IPickBox pickBox, IEnumerable<SelectionPoint> pickboxSelection)
        {
            Set<IProblemArea> selection = new Set<IProblemArea>();

            // box selection (path pickbox or group selection)
            if (pickBox is IPathPickBox box)
            {
                IPart part = CurrentPartHelper.GetRootPart((IHostWindow)this.Window);
                PickBoxInfo pickBoxInfo = box.GetPickBoxInfo(part, this.Filter);

                foreach (IProblemArea problemArea in this.handler.ProblemAreas)
                {
                    if (problemArea.ProvidesBoxSelection && problemArea.IsBoxSelected(pickBoxInfo))
                    {
                        selection.Add(problemArea);
                    }
                }
            }

            // single/rectangle click
            foreach (SelectionPoint entry in pickboxSelection)
            {
                foreach (IProblemArea problemArea in this.handler.ProblemAreas)
                {
                    if (!problemArea.ProvidesBoxSelection && problemArea.Evals.Contains(entry.Target))
                    {
                        selection.Add(problemArea);
                    }
                }
            }

            foreach (IProblemArea problemArea in selection)
            {
                problemArea.IsExcluded = !problemArea.IsExcluded;
            }

            // An autoconstraint handler is notified once all the flips are done.
            if (this.handler is AutoconstraintHandler autoHandler)
            {
                autoHandler.ProcessExcludeBoxSelection();
            }
        }

        private ICollection<IProblemArea> MergeSelection(IEnumerable<IProblemArea> originalSelection, IEnumerable<IProblemArea> pickboxSelection)
        {
            // If LegacyBehavior.IsCurrent returns true for this threshold, add/remove merging is
            // used; otherwise the per-area toggle merge is used.
            if (LegacyBehavior.IsCurrent(1.287))
            {
                return MergeSelectionAddRemove(originalSelection, pickboxSelection);
            }
            return LegacyMergeSelectionToggle(originalSelection, pickboxSelection);
        }

        private ICollection<IProblemArea> MergeSelectionAddRemove(IEnumerable<IProblemArea> originalSelection, IEnumerable<IProblemArea> pickboxSelection)
        {
            Set<IProblemArea> selection = new Set<IProblemArea>();
            // Ctrl is checked before Shift, so holding both behaves like Ctrl alone.
            if (CtrlSelection)
            {
                // If the pick overlaps the snapshot at all, the whole pick is removed; otherwise
                // it is added. For example, with snapshot {A,B}, a Ctrl pick of {B,C} gives {A} (C
                // is not added), and a Ctrl pick of {C,D} gives {A,B,C,D}.
                if (CollectionHelper.ContainsAny(originalSelection.ToArray(), pickboxSelection.ToArray()))
                {
                    selection.AddRange(originalSelection);
                    selection.RemoveRange(pickboxSelection);
                }
                else
                {
                    selection.AddRange(originalSelection);
                    selection.AddRange(pickboxSelection);
                }
            }
            else if (ShiftSelection)
            {
                selection.AddRange(originalSelection);
                selection.AddRange(pickboxSelection);
            }
            else
            {
                // A plain pick replaces the earlier selection.
                selection.AddRange(pickboxSelection);
            }
            return selection;
        }

        private ICollection<IProblemArea> LegacyMergeSelectionToggle(IEnumerable<IProblemArea> originalSelection, IEnumerable<IProblemArea> pickboxSelection)
        {
            Set<IProblemArea> selection = new Set<IProblemArea>();
            if (CtrlSelection)
            {
                selection.AddRange(originalSelection);
                // Each picked area flips on its own: with snapshot {A,B}, a Ctrl pick of {B,C}
                // gives {A,C}.
                foreach (IProblemArea problemArea in pickboxSelection)
                {
                    // Remove reports whether the area was present; if it wasn't, the area is added
                    // instead.
                    if (!selection.Remove(problemArea))
                    {
                        selection.Add(problemArea);
                    }
                }
            }
            else if (ShiftSelection)
            {
                selection.AddRange(originalSelection);
                selection.AddRange(pickboxSelection);
            }
            else
            {
                selection.AddRange(pickboxSelection);
            }
            return selection;
        }
    }
}
