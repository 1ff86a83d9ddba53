/*
 * A radial menu page with three commands that select edges related to a given edge: its first
 * loop, its second loop and its tangent chain. Each update handler sets its command's state only
 * while the page is visible or an update is being forced. Each execute handler collects the edges
 * through GetLoop and merges them into the window's selection according to the Control and Shift
 * state. Hovering a sector highlights the edges that sector would select, relying on sector
 * indexes matching the EdgeLoop values in command order.
 */
using System;
using System.Collections.Generic;
using OblaLio.UserInterface;
using OblaLio.UICommands;
using OblaLio.Collections;

namespace OblaLio
{
    public class EdgeRadialMenuPage : SimpleRadialMenuPage
    {
        readonly IInteractionWindow window;
        readonly INominalEdge nomEdge;
        /// <summary>
        /// When set, CanUpdate is true even while the page is hidden, so the update handlers can
        /// run during the forced idle pass before the menu appears.
        /// </summary>
        Flag forceUpdate = false;

        public EdgeRadialMenuPage(IInteractionWindow window, INominalEdge nomEdge)
            : base(GetCommands(), false)
        {
            this.window = window;
            this.nomEdge = nomEdge;
        }

        /// <summary>
        /// Values are in the same order as GetCommands, so a sector index cast to EdgeLoop picks
        /// the loop of the command in that sector: 0 LoopOne, 1 LoopTwo, 2 TangentLoop.
        /// </summary>
        private enum EdgeLoop
        {
            LoopOne,
            LoopTwo,
            TangentLoop,
        }

        private static IList<UICommand> GetCommands()
        {
            return new UICommand[]
            {
                UICommandManager.Instance.GetUICommand("RadialMenuSelectEdgeLoopOne"),
                UICommandManager.Instance.GetUICommand("RadialMenuSelectEdgeLoopTwo"),
                UICommandManager.Instance.GetUICommand("RadialMenuSelectTangentEdges"),
            };
        }

        public override void ShowAnimated(System.Windows.Forms.IWin32Window owner, System.Drawing.Point location, bool animate)
        {
            //Force the update events for the commands before showing 
            //so tooltips are not blank on some of these
            using (new SetFlag(forceUpdate, true, true))
            {
                // The idle pass runs while forceUpdate is set, so the update handlers below fill
                // in command state even though the page is not yet Visible.
                UICommandManager.Instance.DoOnIdle(updateQuickAccess: true, unattended: false);
            }
            base.ShowAnimated(owner, location, animate);
        }

        protected override void SetHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("RadialMenuSelectEdgeLoopOne", radialMenuSelectEdgeLoopOne_Execute, radialMenuSelectEdgeLoopOne_Update, add);
            UICommandHelper.SetCommandHandlers("RadialMenuSelectEdgeLoopTwo", radialMenuSelectEdgeLoopTwo_Execute, radialMenuSelectEdgeLoopTwo_Update, add);
            UICommandHelper.SetCommandHandlers("RadialMenuSelectTangentEdges", radialMenuSelectTangentEdges_Execute, radialMenuSelectTangentEdges_Update, add);
        }

        private void radialMenuSelectEdgeLoopOne_Execute(object sender, UICommandEventArgs e)
        {
            var selection = GetLoop(EdgeLoop.LoopOne);
            if (selection.Count == 0)
                return;

            // NextSelectionAlt routes the loop into the secondary selection points instead of the
            // primary ones; the tangent command has no such branch and always writes the primary
            // selection.
            if (window.NextSelectionAlt)
                window.RootContext.SecondarySelectionPoints = MergeSelection( window.RootContext.SecondarySelectionPoints, new CollectionConverter<INominalEdge, IEvaluation>(selection), window.ControlSelection, window.ShiftSelection);
            else
                window.RootContext.SelectionPoints = MergeSelection( window.RootContext.SelectionPoints, new CollectionConverter<INominalEdge, IEvaluation>(selection), window.ControlSelection, window.ShiftSelection);
        }

        private void radialMenuSelectEdgeLoopOne_Update(object sender, EventArgs e)
        {
            if (!CanUpdate)
                return;

            ((UICommand)sender).Enabled = true;
        }

        private void radialMenuSelectEdgeLoopTwo_Execute(object sender, UICommandEventArgs e)
        {
            var selection = GetLoop(EdgeLoop.LoopTwo);
            if (selection.Count == 0)
                return;

            if (window.NextSelectionAlt)
                window.RootContext.SecondarySelectionPoints = MergeSelection( window.RootContext.SecondarySelectionPoints, new CollectionConverter<INominalEdge, IEvaluation>(selection), window.ControlSelection, window.ShiftSelection);
            else
                window.RootContext.SelectionPoints = MergeSelection( window.RootContext.SelectionPoints, new CollectionConverter<INominalEdge, IEvaluation>(selection), window.ControlSelection, window.ShiftSelection);
        }

        private void radialMenuSelectEdgeLoopTwo_Update(object sender, EventArgs e)
        {
            if (!CanUpdate)
                return;

            ((UICommand)sender).Enabled = true;
        }

        private void radialMenuSelectTangentEdges_Execute(object sender, UICommandEventArgs e)
        {
            var selection = GetLoop(EdgeLoop.TangentLoop);
            if (selection.Count == 0)
                return;
            window.RootContext.SelectionPoints = MergeSelection( window.RootContext.SelectionPoints, new CollectionConverter<INominalEdge, IEvaluation>(selection), window.ControlSelection, window.ShiftSelection);
        }

        private void radialMenuSelectTangentEdges_Update(object sender, EventArgs e)
        {
            if (!CanUpdate)
                return;

            UICommand uiCommand = sender as UICommand;
            var tangentChain = GetLoop( EdgeLoop.TangentLoop );
            // The tangent command stays disabled unless the chain has more than one edge, so a
            // chain of one edge or none leaves it off. The chain is recomputed on every update
            // while the page is visible.
            uiCommand.Enabled = tangentChain.Count > 1;
        }

        private bool CanUpdate
        {
            get { return Visible || forceUpdate; }
        }


        /// <summary>
        /// Control toggles: if every edge is already selected, the whole group goes to
        /// IncrementSelection; otherwise it is added. Shift always adds. With neither key, the
        /// result is a fresh collection of just these edges. For example, with edges a and b
        /// selected, Control on loop {a, b} takes the IncrementSelection branch, while loop {a, c}
        /// is added.
        /// </summary>
        private ICollection<SelectionPoint> MergeSelection(ICollection<SelectionPoint> currentSelection, ICollection<IEvaluation> evals, bool ctrlSelection, bool shiftSelection)
        {
            if (ctrlSelection)
            {
                if (CollectionHelper.ContainsAll<IEvaluation>(SelectionPoint.Evaluations(currentSelection), evals))
                {
                    bool _;
                    return SelectionHelper.IncrementSelection(currentSelection, true, evals, out _);
                }
                else
                    return SelectionHelper.AddToSelection(currentSelection, evals);
            }
            else if (shiftSelection)
            {
                return SelectionHelper.AddToSelection(currentSelection, evals);
            }
            else
            {
                return SelectionPoint.CreateCollection(evals, null);
            }
        }

        private ICollection<INominalEdge> GetLoop(EdgeLoop loop)
        {
            // Starts as the shared empty collection, which is what an unmatched EdgeLoop value
            // returns; the execute handlers return early on it.
            ICollection<INominalEdge> loopEdges = EmptyCollection<INominalEdge>.Default;
            switch (loop)
            {
                case EdgeLoop.LoopOne:
                    loopEdges = ConnectivityHelper.GetLoopEdges( nomEdge, 0 );
                    break;
                case EdgeLoop.LoopTwo:
                    loopEdges = ConnectivityHelper.GetLoopEdges(nomEdge, 1);
                    break;
                case EdgeLoop.TangentLoop:
                    loopEdges = ConnectivityHelper.GetTangentChain(nomEdge);
                    break;
                default:
                    break;
            }
            return loopEdges;
        }

        protected override void MenuSectorHover(RadialMenuSelectionEventArgs e)
        {
            var sector = e.SectorIndex;
            if (sector == -1)
            {
                // Index -1 means no sector is under the pointer, so the earlier highlight is
                // cleared.
                window.RootContext.ClearHighlight();
            }
            else
            {
                // An index past TangentLoop reaches the default branch of GetLoop, so the
                // highlight becomes empty.
                window.RootContext.Highlight = new CollectionConverter<INominalEdge, IEvaluation>(GetLoop((EdgeLoop)sector));
            }
        }
    }
}
