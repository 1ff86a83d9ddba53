/*
 * Shows a part component whose source part is not loaded as a childless leaf, drawn in italics
 * with the incomplete-document colour and offering one menu entry to replace the component. Its
 * name and icon come from UnloadedPartComponentPresenter, and its tooltip is the path of the
 * document that the master definition's source points to. Components dropped near its top or
 * bottom edge are moved or copied before or after it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Commands;

namespace OblaLio
{
    internal class UnloadedPartComponentNode : EvaluationNode<IPartComponent>
    {
        #region Constructors

        public UnloadedPartComponentNode(StructureTreeView treeView, IPartComponent obj)
            : base(treeView, obj)
        {
        }

        #endregion

        #region Overrides

        public override ICollection<IEvaluation> GetChildren()
        {
            return EmptyCollection<IEvaluation>.Default;
        }

        public override bool CanHaveChildren
        {
            get { return false; }
        }

        public override void MenuOpening(MenuEventArgs e, int index)
        {
            e.InsertMenuItem(index++, "ReplaceComponent");
        }

        public override Color IntrinsicForeColor
        {
            get { return MultiSelectTreeView.IncompleteDocForeColor; }
        }

        #region Update

        protected override bool UpdateCore(UpdateChildren updateChildren, IPartComponent evaluation, IInteractionContext nativeContext)
        {
            base.UpdateCore(updateChildren, evaluation, nativeContext);

            // A component with a source occurrence is loaded, so after the base update this node
            // returns false and leaves its text, font and colour unchanged.
            if (evaluation.SourceOccurrence != null)
            {
                return false;
            }

            NodeFont = StructureViewPanel.ItalicFont;
            ForeColor = MultiSelectTreeView.IncompleteDocForeColor;

            string text, displayText, description;
            new UnloadedPartComponentPresenter().GetName(evaluation, out text, out displayText, out description);
            Text = text;

            // The master occurrence's definition source is read as a moniker. The tooltip is set
            // only when that moniker has an inter-document relationship; otherwise the previous
            // tooltip stays.
            InterDocRelationship docRelationship =
                (Occurrence.GetMaster(evaluation).Definition.Source as IMoniker).InterDocRelationship;
            if (docRelationship != null)
            {
                ToolTipText = DocManager.Instance.GetDocumentPath(docRelationship.TargetDocument);
            }

            // Any leftover child nodes are reconciled against an empty list when the node is
            // expanded or a full child update is requested.
            if(IsExpanded || updateChildren == UpdateChildren.Yes)
                UpdateNodes(TreeView, this, nativeContext, Nodes, EmptyCollection<IEvaluation>.Default, updateChildren == UpdateChildren.Yes);
                
            return true;
        }

        public override int GetImage(out int overlayIndex)
        {
            return new UnloadedPartComponentPresenter().GetImage(
                Evaluation, State, out overlayIndex);
        }

        #endregion

        /// <summary>
        /// Works only when the dragged node's selection evaluation is a component. Only points
        /// within 3 pixels of the edges count: with Top 100 and Bottom 120, Y below 103 means
        /// before and Y above 117 means after, and anything in between returns false.
        /// </summary>
        public override bool Drop(TreeNode draggedNode, ICollection<TreeNode> selectedNodes, Point? targetPoint)
        {
            List<ICommand> commands = new List<ICommand>();
            if (!targetPoint.HasValue)
                return false;

            if (((draggedNode as EvaluationNodeBase).GetEvaluationForSelection() as IComponent) != null)
            {
                Point pt = targetPoint.Value;

                DragDropCode code = DragDropCode.Nothing;
                if (pt.Y < Bounds.Top + 3)
                    code = DragDropCode.BeforeEvaluation;
                // If the node is so short that both tests hold, after wins because it is tested
                // second.
                if (pt.Y > Bounds.Bottom - 3)
                    code = DragDropCode.AfterEvaluation;

                if (code != DragDropCode.Nothing)
                {
                    IPart parentPart = Evaluation.Parent;
                    foreach (EvaluationNodeBase node in Walk.Filter<EvaluationNodeBase>(selectedNodes))
                    {
                        foreach (IEvaluation eval in node.GetEvaluationsForDragDrop())
                        {
                            // Each dragged evaluation becomes a move into this component's parent
                            // part relative to this component, or a copy while Control is held.
                            commands.Add(new MoveOrCopyObjectCommand((IStructureView)TreeView.StructureView, eval, parentPart, Evaluation, code, ModifierKeyHelper.IsPressed(Keys.Control)));
                        }
                    }
                    if (commands.Count > 0)
                    {
                        // All the commands run as one combined command named after the first.
                        Session.Current.ExecuteCommand(CommandArrayCommand.MakeCommandFromCommands(commands, commands[0].Name));
                        return true;
                    }
                    return false;
                }
            }

            return false;
        }
        #endregion
    }
}
