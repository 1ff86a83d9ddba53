/*
 * Turns tool-option choices into block conversion commands applied to the current selection.
 * UpdateElementShape and UpdateElementOrder each do nothing while the tool is inactive or the
 * selection is empty. Otherwise they run a single conversion command through the current session.
 */
namespace OblaLio.UserInterface
{
    using BlockModeler;
    using Commands;
    using ElementShapeType = OblaLio.ElementShapeType;
    using System.Linq;

    internal class BlockingPropertiesOptionsHandler : BaseToolHandler
    {
        private readonly IInteractionWindow window;

        public BlockingPropertiesOptionsHandler(IInteractionWindow window) : base (window)
        {
            this.window = window;
        }

        public void UpdateBlockType(ConvertBlockType convertBlockType)
        {
            if (!this.IsActive)
                return;
        }

        public void UpdateElementShape(ElementShapeType shapeType)
        {
            if (!this.IsActive)
                return;

            // The selection is read from the root context of the window passed to the constructor,
            // at the moment the option changes.
            var selection = ((IHasSelection)((IHasRootContext)this.window).RootContext).Selection;

            if (!selection.Any())
                return;

            Session.Current.ExecuteCommand(new ConvertBlockElementShapeCommand(this.Window, selection, shapeType, false));
        }

        public void UpdateElementOrder(bool hasMidsideNode)
        {
            if (!this.IsActive)
                return;

            var selection = ((IHasSelection)((IHasRootContext)this.window).RootContext).Selection;

            if (!selection.Any())
                return;

            // hasMidsideNode is passed straight to the order conversion command for every selected
            // item.
            Session.Current.ExecuteCommand(new ConvertBlockElementOrderCommand(this.Window, selection, hasMidsideNode));
        }
    }
}
