/*
 * Tree node for one face group. The group lives in Tag, and Update copies its name into the node
 * text. Select, highlight and rename go through NamedGroupHelper and a session command.
 */
namespace OblaLio
{
    using OblaLio.UserInterface;
    using OblaLio.Properties;
    using DevComponents.AdvTree;
    using System.Drawing;

    class FaceGroupNode : GroupNode, IEditableNode
    {
        IInteractionContext context;

        public FaceGroupNode(IInteractionContext context, IFaceGroup faceGroup) : base()
        {
            Tag = faceGroup;
            this.context = context;

            // Fills Text and Image at construction, so the node shows the group name before any
            // later refresh.
            Update(false);
        }

        // returns the associated IFaceGroup
        public IFaceGroup FaceGroup
        {
            get { return (IFaceGroup)Tag; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the context is released; Tag keeps the face group.
                context = null;
            }

            base.Dispose(disposing);
        }

        public override void Select(IInteractionWindow window, IInteractionContext context, bool add)
        {
            // Uses the context argument, not the stored field; the window argument is not used.
            NamedGroupHelper.SelectFaceGroup(context, FaceGroup, add);
        }

        public override void Highlight()
        {
            NamedGroupHelper.Highlight(context, FaceGroup);
        }

        public override void Update(bool updateChildren)
        {
            IFaceGroup fg = FaceGroup;

            Text = fg.Name;
            Image = ImageResources.NamedGroupNode;
        }

        public void SetName(string newText)
        {
            // Rename runs through the session as a command; Update then reloads Text from the
            // renamed group.
            Session.Current.ExecuteCommand(new OblaLio.Commands.RenameFaceGroupCommand(FaceGroup, newText));
            Update(false);
        }

        public bool AllowEdit(eTreeAction action)
        {
            return true;
        }
    }
}
