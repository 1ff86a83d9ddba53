using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes a block material of block volumes through the block modeler (IHexaBlocking.CreateBlockMaterial, per
    /// blocking of the volumes), named with the first name given; the materials made and the volumes are given in the
    /// lists the caller passes. The blockings then refresh their block entities and block mesh.
    /// </summary>
    public class CreateBlockMaterialCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IBlockVolume> volumes;
        private readonly ICollection<string> names;
        private readonly ICollection<IBlockMaterial> createdMaterials;
        private readonly ICollection<IBlockVolume> blocks;

        public CreateBlockMaterialCommand(IInteractionWindow window, ICollection<IBlockVolume> volumes, ICollection<string> names)
            : base(window)
        {
            Argument.IsNotNull("volumes", volumes);
            this.volumes = volumes.ToList();
            this.names = names != null ? names.Where(n => !string.IsNullOrWhiteSpace(n)).Select(n => n.Trim()).ToList() : new List<string>();
            this.createdMaterials = new List<IBlockMaterial>();
            this.blocks = new List<IBlockVolume>();
        }

        public CreateBlockMaterialCommand(IInteractionWindow window, ICollection<IBlockVolume> volumes, ICollection<string> names, ICollection<IBlockMaterial> createdMaterials, ICollection<IBlockVolume> blocks)
            : base(window)
        {
            Argument.IsNotNull("volumes", volumes);
            this.volumes = volumes.ToList();
            this.names = names != null ? names.Where(n => !string.IsNullOrWhiteSpace(n)).Select(n => n.Trim()).ToList() : new List<string>();
            this.createdMaterials = createdMaterials ?? new List<IBlockMaterial>();
            this.blocks = blocks ?? new List<IBlockVolume>();
        }

        public string Name
        {
            get { return "Create Block Material"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IBlockVolume> live = volumes.Where(v => v != null && !v.IsDeleted && v.Parent != null && !v.Parent.IsDeleted).ToList();
            if (live.Count == 0)
                throw CommandException.Create(Name);
            foreach (IGrouping<IBlocking, IBlockVolume> group in live.GroupBy(v => v.Parent))
            {
                IHexaBlocking hexaBlocking = group.Key.GetHexaBlocking();
                IBlockMaterial material = null;
                if (hexaBlocking == null || hexaBlocking.CreateBlockMaterial(group.ToList(), ref material) != 0 || material == null)
                    throw CommandException.Create(Name, group.ToList());
                if (names.Count > 0)
                    group.Key.SetBlockMaterialName(material, names.First());
                hexaBlocking.AddUndoAction();
                group.Key.UpdateBlockEntities();
                hexaBlocking.SetBlockMeshModified();
                hexaBlocking.UpdateBlockMesh();
                createdMaterials.Add(material);
                foreach (IBlockVolume volume in group)
                    blocks.Add(volume);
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
