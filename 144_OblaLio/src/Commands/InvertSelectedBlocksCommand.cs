using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Inverts the orientation of the given block volumes (IHexaBlocking.InvertSelectedBlocks, per blocking of the
    /// volumes); the blockings then refresh their block entities and block mesh.
    /// </summary>
    public class InvertSelectedBlocksCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IBlockVolume> volumes;

        public InvertSelectedBlocksCommand(IInteractionWindow window, ICollection<IBlockVolume> volumes)
            : base(window)
        {
            Argument.IsNotNull("volumes", volumes);
            this.volumes = volumes.ToList();
        }

        public string Name
        {
            get { return "Invert Selected Blocks"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IBlockVolume> live = volumes.Where(e => e != null && !e.IsDeleted && e.Parent != null && !e.Parent.IsDeleted).ToList();
            if (live.Count == 0)
                throw CommandException.Create(Name);
            foreach (IGrouping<IBlocking, IBlockVolume> group in live.GroupBy(e => e.Parent))
            {
                IHexaBlocking hexaBlocking = group.Key.GetHexaBlocking();
                if (hexaBlocking == null || hexaBlocking.InvertSelectedBlocks(group.ToList()) != 0)
                    throw CommandException.Create(Name);
                hexaBlocking.AddUndoAction();
                group.Key.UpdateBlockEntities();
                hexaBlocking.SetBlockMeshModified();
                hexaBlocking.UpdateBlockMesh();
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
