using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Shows or hides block materials of a blocking; the blocking stays visible while any of its volumes is active.
    /// </summary>
    public class ShowBlockMaterialCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IBlockMaterial> blockMaterials;
        private readonly bool show;

        public ShowBlockMaterialCommand(IInteractionWindow window, ICollection<IBlockMaterial> blockMaterials, bool show)
            : base(window)
        {
            this.blockMaterials = blockMaterials;
            this.show = show;
        }

        public string Name
        {
            get { return show ? "Show Block Material" : "Hide Block Material"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IBlocking blocking = blockMaterials.First().Parent;
            blocking.SetBlockMaterialsActive(blockMaterials, show);

            bool visible = show;
            if (!show)
            {
                visible = blocking.BlockVolumes.Any(blockVolume => blockVolume.IsActive);
            }
            AppearanceHelper.SetVisible(blocking, visible);

            if (show)
            {
                ICollection<IBlocking> blockings = new List<IBlocking>();
                foreach (IBlockMaterial blockMaterial in blockMaterials)
                {
                    if (blockMaterial.IsActive && blockMaterial.Parent != null)
                    {
                        blockings.AddUnique(blockMaterial.Parent);
                    }
                }
                BlockingHelper.UpdateClipDatums(blockings);
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
