/*
 * A tree node for a named script group: its text is the group's name, its icon shows the group's
 * state, and its children are nodes for the script parameters the group's script uses. The
 * constructor stores the group in Tag and runs a full Update. When asked, Update rebuilds the
 * children from the master evaluation space of the node's context and then collapses the node.
 * Renaming goes through a session command, and the node then refreshes its own text and icon
 * without rebuilding its children.
 */
namespace OblaLio
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    using DevComponents.AdvTree;

    using OblaLio.Collections;
    using OblaLio.Commands;
    using OblaLio.Properties;
    using OblaLio.UserInterface;

    internal class NamedScriptGroupNode : FolderNode, IEditableNode
    {
        public NamedScriptGroupNode(IInteractionContext context, INamedScriptGroup namedScript)
            : base(context, string.Empty)
        {
            this.Tag = namedScript;
            // Passing true builds the parameter children at once, so a new node shows its
            // parameters without a later refresh.
            this.Update(true);
        }

        public INamedScriptGroup Subject
        {
            get
            {
                return (INamedScriptGroup)this.Tag;
            }
        }

        public override void Select(IInteractionWindow window, IInteractionContext context, bool add)
        {
        }

        public override void Highlight()
        {
        }

        public override void Update(bool updateChildren)
        {
            INamedScriptGroup scriptGroup = this.Subject;
            if (scriptGroup == null)
            {
                return;
            }

            // A deleted group keeps whatever text and icon the node last had.
            if (scriptGroup.IsDeleted)
            {
                return;
            }

            this.Text = scriptGroup.Name;
            // A pending group gets a pause icon, or its outdated variant when IsOutdated is set.
            // Any other state gets the play icon.
            this.Image = scriptGroup.State == NamedScriptGroupState.Pending ?
                (scriptGroup.IsOutdated ?
                ImageResources.NamedScriptGroupPauseOutdated :
                ImageResources.NamedScriptGroupPause) :
                ImageResources.NamedScriptGroupPlay;

            // Adds a second, empty cell once, so the node lines up with two-column rows such as
            // the parameter nodes.
            if (this.Cells.Count == 1)
            {
                this.Cells.Add(new Cell());
            }

            if (updateChildren)
            {
                if (this.Context != null)
                {
                    this.UpdateChildren(this.Context.Object);
                }

                // The node is collapsed after every rebuild of its children, including the one
                // done by the constructor.
                this.Expanded = false;
            }
        }

        private void UpdateChildren(IEvalSpace space)
        {
            // Parameters are looked up on the master space, not on the occurrence passed in.
            space = Occurrence.GetMaster<IEvalSpace>(space);
            var collector = new List<NamedScriptParameterNode>();
            IDictionary<string, object> usedParameters = this.Subject.ScriptProxy.UsedParameters;

            IStoredSelectionTable parent;
            // If TryGetSingleMember yields no table, the collector stays empty and the node's
            // children are replaced with an empty list.
            if (CollectionHelper.TryGetSingleMember(space.GetChildren<IStoredSelectionTable>(), out parent))
            {
                foreach (INamedScriptParameter namedScript in parent.GetChildren<INamedScriptParameter>())
                {
                    // A parameter is listed only if its name is a key of the script's used
                    // parameters. For example, with used keys {"width"}, a parameter named "depth"
                    // gets no node.
                    if (usedParameters.ContainsKey(namedScript.Name))
                    {
                        collector.Add(new NamedScriptParameterNode(this.Context, namedScript));
                    }
                }
            }

            this.Update(collector.Cast<GroupNode>().ToList());
        }

        public void SetName(string newText)
        {
            Session.Current.ExecuteCommand(new RenameNamedScriptGroupCommand(this.Subject, newText));
            // Passes false, so a rename does not rebuild the children or collapse the node.
            this.Update(false);
        }

        public bool AllowEdit(eTreeAction action)
        {
            return true;
        }
    }
}
