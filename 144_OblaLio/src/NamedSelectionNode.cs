/*
 * Tree node for one named selection kept in Tag. Update shows its name and, in a second cell, a
 * label for the tool proxy attached to the selection. Select picks the stored entities, and
 * renaming runs as a session command followed by a refresh.
 */
namespace OblaLio
{
    using OblaLio.UserInterface;
    using OblaLio.Properties;
    using System.Drawing;

    using DevComponents.AdvTree;

    class NamedSelectionNode : GroupNode, IEditableNode
    {
        IInteractionContext context;

        public NamedSelectionNode(IInteractionContext context, INamedSelection namedSelection) : base()
        {
            Tag = namedSelection;
            this.context = context;

            Update(false);
        }

        // returns the associated INamedSelection
        public INamedSelection NamedSelection
        {
            get { return (INamedSelection)Tag; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                context = null;
                Tag = null;
            }

            base.Dispose(disposing);
        }

        public override void Select(IInteractionWindow window, IInteractionContext context, bool add)
        {
            if (IncubatorOptions.AdvancedGroupEntitiesSelection)
            {
                var mode = NamedGroupHelper.EntitySelectMode(add);
                NamedGroupHelper.SelectStoredEntities(window, context, NamedSelection, mode);
                return;
            }
            // Here the add flag comes from whether the Control key is down, not from the add
            // argument.
            NamedGroupHelper.SelectStoredEntities(
                window, context, NamedSelection, ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Control));
        }

        public override void Highlight()
        {
            NamedGroupHelper.Highlight(context, NamedSelection);
        }

        public override void Update(bool updateChildren)
        {
            INamedSelection ns = NamedSelection;
            // Tag is null after Dispose, so a late Update leaves the node untouched.
            if (ns == null)
            {
                return;
            }
            Text = ns.Name;
            Image = ImageResources.NamedGroupNode;

            if (Cells.Count == 1)
            {
                Cells.Add(new Cell());
            }

            string proxyToolText = GetLabelForProxy();
            // An empty label leaves the second cell's earlier text as it was.
            if (!string.IsNullOrEmpty(proxyToolText))
            {
                Cells[1].Text = proxyToolText;
            }
        }

        private string GetLabelForProxy()
        {
            // A selection with no proxy gives an empty label, so Update writes nothing.
            IToolProxy proxyTool = NamedSelection.ToolProxy;
            if (proxyTool == null)
            {
                return string.Empty;
            }

            string value = string.Empty;

            // Only a TransformTool proxy yields text: ToolType PullTool gives the pull handle
            // label and ToolType TransformTool gives the move handle label. Any other tool type,
            // and every other proxy type, returns empty.
            switch (proxyTool.ToolProxyType)
            {
                case ToolProxyType.TransformTool:
                    if (proxyTool.ToolType == typeof(PullTool))
                    {
                        value = Resources.ToolProxyPullToolHandle;
                    }
                    else if (proxyTool.ToolType == typeof(TransformTool))
                    {
                        value = Resources.ToolProxyMoveToolHandle;
                    }
                    break;
                case ToolProxyType.SelectionTool:
                    break;
                case ToolProxyType.None:
                    break;
                case ToolProxyType.ScaleTool:
                    break;
                default:
                    break;
            }

            return value;
        }

        public void SetName(string newText)
        {
            // Uses the named-selection rename command; Update afterwards refreshes Text and the
            // proxy cell.
            Session.Current.ExecuteCommand(new OblaLio.Commands.RenameNamedSelectionCommand(NamedSelection, newText));
            Update(false);
        }

        public bool AllowEdit(eTreeAction action)
        {
            return true;
        }
    }
}
