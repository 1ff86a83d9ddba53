using System.Collections.Generic;
using OblaLio.BlockModeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Moves block volumes into a block material of their blocking.
    /// </summary>
    public class AddToBlockMaterialCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IBlockVolume> blockVolumes;
        private readonly IBlockMaterial blockMaterial;

        public AddToBlockMaterialCommand(IInteractionWindow window, ICollection<IBlockVolume> blockVolumes, IBlockMaterial blockMaterial)
            : base(window)
        {
            this.blockVolumes = blockVolumes;
            this.blockMaterial = blockMaterial;
        }

        public string Name
        {
            get { return "Add To Block Material"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IBlocking blocking = blockMaterial.Parent;
            IHexaBlocking hexaBlocking = blocking.GetHexaBlocking();
            if (hexaBlocking != null && hexaBlocking.AddToBlockMaterial(blockMaterial, blockVolumes) == 0)
            {
                blocking.UpdateBlockEntities();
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
