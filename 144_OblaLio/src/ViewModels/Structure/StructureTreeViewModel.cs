/*
 * Mirrors the structure panel's WinForms tree as view models and marks the nodes that lead to the
 * current preselection. Initialize subscribes to the panel's Updated event and turns on its
 * immediate updates. Each update either rebuilds Roots or asks the existing roots to refresh their
 * children. The preselection handler flags the first visible node whose evaluation is, or is a
 * parent of, the preselected one. Disposing undoes the subscription and clears Roots.
 */
using RalvoLio.ViewModels.Structure;
using System;
using System.Linq;
using System.Windows.Forms;
using OblaLio.UserInterface;

namespace OblaLio.ViewModels.Structure
{
    class StructureTreeViewModel : BaseViewModel, IStructureTreeViewModel
    {
        WatchPreselection watchPreselection = null;

        bool initialized = false;

        /// <summary>
        /// Returns at once when the requested state is already in effect. A second enable therefore
        /// cannot subscribe the handler twice, and a disable before any enable leaves the panel
        /// untouched.
        /// </summary>
        private void Initialize(bool enable)
        {
            if (enable && initialized ||
                !enable && !initialized)
            {
                return;
            }

            var structureViewPanelPanel = (MainForm.Instance.GetPanelItem(OblaLio.Panel.Structure) as StructureDockItem).structureViewPanelPanel;

            if (enable)
            {
                structureViewPanelPanel.Updated += StructureViewPanelPanel_Updated;
            }
            else
            {
                structureViewPanelPanel.Updated -= StructureViewPanelPanel_Updated;
            }

            if (enable)
            {
                structureViewPanelPanel.ImmediateUpdate = true;
            }
            else
            {
                structureViewPanelPanel.ImmediateUpdate = false;
            }

            initialized = enable;
        }

        private void StructureViewPanelPanel_Updated(object sender, System.EventArgs e)
        {
            Update();
        }

        private void PreselectionChanged(object sender, System.EventArgs e)
        {
            if (InteractionWindow.ActiveWindow == null || InteractionWindow.ActiveWindow.RootContext == null)
            {
                return;
            }
            bool found = false;
            var preselection = InteractionWindow.ActiveWindow.RootContext.Preselection;
            foreach (StructureTreeNodeViewModel topNode in Roots)
            {
                PreselectionChanged(topNode, preselection, ref found);
            }
        }

        /// <summary>
        /// Depth-first over the visible tree. An expanded node with children is never flagged
        /// itself and only passes the search down to its children. A collapsed node or leaf is
        /// checked, and the first match sets found, so every node visited after it is cleared. Each
        /// visited node gets SetPreviewing, which turns off stale flags.
        /// </summary>
        private void PreselectionChanged(StructureTreeNodeViewModel node, OblaLio.IEvaluation preselection, ref bool found)
        {
            bool isPreselected = false;

            if (node.Expanded && node.Children.Any())
            {
                foreach(StructureTreeNodeViewModel child in node.Children)
                {
                    PreselectionChanged(child, preselection, ref found);
                }
            }
            else if (!found)
            {
                var eval = node.EvaluationNode?.Evaluation;
                if (eval != null && preselection != null)
                {
                    if (preselection == eval ||
                        eval.IsParentOf(preselection))
                    {
                        found = isPreselected = true;
                    }
                }
            }

            node.SetPreviewing(isPreselected);
        }

        private void MainForm_Ready(object sender, System.EventArgs e)
        {
            Initialize(true);
        }
        #region IDisposable Support

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                Initialize(false);

                MainForm.Instance.Ready -= MainForm_Ready;

                Roots = new System.Collections.ObjectModel.ObservableCollection<IStructureTreeNodeViewModel>();
            }
        }

        #endregion

        System.Collections.ObjectModel.ObservableCollection<IStructureTreeNodeViewModel> _Roots;
        public System.Collections.ObjectModel.ObservableCollection<IStructureTreeNodeViewModel> Roots
        {
            get => _Roots;
            // Old root view models are disposed before the new collection is stored; assigning the
            // same instance does nothing.
            private set
            {
                if (_Roots != value)
                {
                    if (_Roots != null)
                    {
                        foreach (var root in _Roots)
                            ((IDisposable)root).Dispose();
                    }

                    _Roots = value;
                    Notify("Roots");
                }
            }
        }

        /// <summary>
        /// Matching is by TreeNode identity and order. If the panel's roots are the same nodes in
        /// the same order, the existing roots only refresh their children; otherwise all root view
        /// models are recreated.
        /// </summary>
        void Update()
        {
            var viewRoots = ((TreeView)MainForm.Instance.StructureView.TreeView).Nodes.Cast<TreeNode>().ToList();

            var modelRoots = Roots.Select(r => ((StructureTreeNodeViewModel)r).Node);

            if (!viewRoots.SequenceEqual(modelRoots))
            {
                Roots = new System.Collections.ObjectModel.ObservableCollection<IStructureTreeNodeViewModel>(viewRoots.Select(n => new StructureTreeNodeViewModel(n)));
            }
            else
            {
                foreach (var r in Roots)
                    ((StructureTreeNodeViewModel)r).UpdateChildren();
            }
        }
    }
}
