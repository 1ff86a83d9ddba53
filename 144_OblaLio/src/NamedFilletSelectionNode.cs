/*
 * Tree node for one named fillet selection, held in Tag. Update shows its name, adds a second cell
 * and turns off drag and drop. Select chooses the stored entities through NamedGroupHelper, and
 * renaming goes through a session command followed by a refresh.
 */
namespace OblaLio
{
    using OblaLio.UserInterface;
    using OblaLio.Properties;
    using System.Drawing;

    using DevComponents.AdvTree;

    class NamedFilletSelectionNode : GroupNode, IEditableNode
    {
        IInteractionContext context;

        public NamedFilletSelectionNode(IInteractionContext context, INamedFilletSelection namedFilletSelection) : base()
        {
            Tag = namedFilletSelection;
            this.context = context;

            Update(false);
        }

        // returns the associated INamedFilletSelection
        public INamedFilletSelection NamedFilletSelection
        {
            get { return (INamedFilletSelection)Tag; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                context = null;
                // Clearing Tag makes NamedFilletSelection return null after disposal.
                Tag = null;
            }

            base.Dispose(disposing);
        }

        public override void Select(IInteractionWindow window, IInteractionContext context, bool add)
        {
            // With the option on, add is turned into a select mode for the mode overload;
            // otherwise the bool add is passed straight through.
            if (IncubatorOptions.AdvancedGroupEntitiesSelection)
            {
                var mode = NamedGroupHelper.EntitySelectMode(add);
                NamedGroupHelper.SelectStoredEntities(window, context, NamedFilletSelection, mode);
                return;
            }
            NamedGroupHelper.SelectStoredEntities(window, context, NamedFilletSelection, add);
        }

        public override void Highlight()
        {
            NamedGroupHelper.Highlight(context, NamedFilletSelection);
        }

        public override void Update(bool updateChildren)
        {
            // The fillet selection is read through the INamedSelection type; only its Name is used
            // here.
            INamedSelection ns = NamedFilletSelection;

            Text = ns.Name;
            Image = ImageResources.NamedGroupNode;
            DragDropEnabled = false; // there is no sense in dragging fillet selections into the structure hierarchy

            // The second cell is added only while the node has one cell, so repeated Updates never
            // add more.
            if (Cells.Count == 1)
            {
                Cells.Add(new Cell());
            }
        }

        public void SetName(string newText)
        {
            Session.Current.ExecuteCommand(new OblaLio.Commands.RenameNamedSelectionCommand(NamedFilletSelection, newText));
            Update(false);
        }

        public bool AllowEdit(eTreeAction action)
        {
            return true;
        }
    }
}
