using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// The boundary conditions panel: a tree of the active document's solutions, each with its
    /// bodies, boundary conditions and calculations.
    /// </summary>
    internal class BoundaryConditionsPanel : UserControl
    {
        readonly Session session;
        readonly BoundaryConditionsTree tree;
        readonly Flag ignoreUpdate = new Flag();

        public BoundaryConditionsPanel(Session session)
        {
            this.session = session;
            this.tree = new BoundaryConditionsTree { Dock = DockStyle.Fill };
            this.Controls.Add(this.tree);
        }

        /// <summary>
        /// The tree the panel shows.
        /// </summary>
        public BoundaryConditionsTree Tree
        {
            get { return this.tree; }
        }

        /// <summary>
        /// While set, UpdateTree leaves the tree as it is.
        /// </summary>
        public Flag IgnoreUpdate
        {
            get { return this.ignoreUpdate; }
        }

        /// <summary>
        /// True while UpdateTree expands again the nodes that were expanded before it rebuilt the tree.
        /// </summary>
        public bool RestoringNodeExpandState { get; private set; }

        /// <summary>
        /// Rebuilds the tree from the solutions of the active document. Nodes expanded before stay
        /// expanded.
        /// </summary>
        public void UpdateTree()
        {
            if (this.ignoreUpdate)
            {
                return;
            }

            var expanded = new HashSet<object>(this.tree.Nodes.Cast<Node>().Where(n => n.Expanded && n.Tag != null).Select(n => n.Tag));

            this.tree.BeginUpdate();
            try
            {
                this.tree.Nodes.Clear();
                var solutionManager = MainForm.Instance.SpecialResults.SolutionManager;
                IList<ISpecialResultsSolution> solutions = solutionManager.AllSolutions;
                IPart rootPart = solutions.Count == 0 ? null : solutions[0].Parent;
                IList<INominalBoundaryCondition> conditions = rootPart == null
                    ? new List<INominalBoundaryCondition>()
                    : System.Linq.Enumerable.ToList(rootPart.GetChildren<INominalBoundaryCondition>());

                foreach (ISpecialResultsSolution solution in solutions)
                {
                    var solutionNode = new Node(solution.Name) { Tag = solution };

                    foreach (IEvaluation body in solution.Bodies)
                    {
                        solutionNode.Nodes.Add(new SolutionBodyNode(solution, body));
                    }

                    foreach (INominalBoundaryCondition condition in conditions.Where(c => solution.Equals(c.ParentSolution)))
                    {
                        solutionNode.Nodes.Add(new BoundaryConditionNode(condition));
                    }

                    foreach (ISpecialResultsCalculation calculation in solution.GetChildren<ISpecialResultsCalculation>())
                    {
                        solutionNode.Nodes.Add(new CalculationNode(calculation));
                    }

                    this.tree.Nodes.Add(solutionNode);
                }

                this.RestoringNodeExpandState = true;
                try
                {
                    foreach (Node node in this.tree.Nodes)
                    {
                        if (expanded.Contains(node.Tag) || solutionManager.CurrentSolution == node.Tag)
                        {
                            node.Expand();
                        }
                    }
                }
                finally
                {
                    this.RestoringNodeExpandState = false;
                }
            }
            finally
            {
                this.tree.EndUpdate();
            }
        }

        /// <summary>
        /// The solution the tree's selected node belongs to; null when no node is selected.
        /// </summary>
        public static ISpecialResultsSolution GetTargetSolutionFromTreeNode()
        {
            Node node = MainForm.Instance.BoundaryConditionsFloatingPanel.Panel.Tree.SelectedNode;
            while (node != null && node.Parent != null)
            {
                node = node.Parent;
            }

            return node == null ? null : node.Tag as ISpecialResultsSolution;
        }
    }
}
