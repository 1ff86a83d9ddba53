using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Shows or hides whole blockings: all their materials, their block entities and the blockings themselves.
    /// </summary>
    public class ShowBlockingCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IBlocking> blockings;
        private readonly bool show;

        public ShowBlockingCommand(IInteractionWindow window, ICollection<IBlocking> blockings, bool show)
            : base(window)
        {
            this.blockings = blockings;
            this.show = show;
        }

        public string Name
        {
            get { return show ? "Show Blocking" : "Hide Blocking"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (IBlocking blocking in blockings)
            {
                blocking.SetBlockMaterialsActive(blocking.BlockMaterials, show);
                if (show)
                    blocking.UpdateBlockEntities();

                blocking.SetVisible(show);
            }
            if (show)
                BlockingHelper.UpdateClipDatums(blockings);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
