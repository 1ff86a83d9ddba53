using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Deletes block volumes through the block modeler (IHexaBlocking.DeleteBlocks, per blocking of the volumes), or
    /// whole blockings when blockings are given; the blockings left refresh their block entities and block mesh (cut
    /// by the clip planes given), and the selection is cleared when asked.
    /// </summary>
    public class DeleteBlocksCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IBlockVolume> volumes;
        private readonly ICollection<IBlocking> blockings;
        private readonly bool resetSelection;
        private readonly ICollection<IPlane> clipPlanes;

        public DeleteBlocksCommand(IInteractionWindow window, ICollection<IBlockVolume> volumes, bool resetSelection, ICollection<IPlane> clipPlanes = null)
            : base(window)
        {
            Argument.IsNotNull("volumes", volumes);
            this.volumes = volumes.ToList();
            this.blockings = new List<IBlocking>();
            this.resetSelection = resetSelection;
            this.clipPlanes = clipPlanes;
        }

        public DeleteBlocksCommand(IInteractionWindow window, ICollection<IBlocking> blockings, bool resetSelection, ICollection<IPlane> clipPlanes = null)
            : base(window)
        {
            Argument.IsNotNull("blockings", blockings);
            this.volumes = new List<IBlockVolume>();
            this.blockings = blockings.ToList();
            this.resetSelection = resetSelection;
            this.clipPlanes = clipPlanes;
        }

        public string Name
        {
            get { return "Delete Blocks"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IBlocking> liveBlockings = blockings.Where(b => b != null && !b.IsDeleted).ToList();
            List<IBlockVolume> live = volumes.Where(v => v != null && !v.IsDeleted && v.Parent != null && !liveBlockings.Contains(v.Parent)).ToList();
            if (liveBlockings.Count == 0 && live.Count == 0)
                throw CommandException.Create(Name);
            if (resetSelection)
                Window.RootContext.Selection = new List<IEvaluation>();
            foreach (IBlocking blocking in liveBlockings)
                blocking.Delete();
            foreach (IGrouping<IBlocking, IBlockVolume> group in live.GroupBy(v => v.Parent))
            {
                IHexaBlocking hexaBlocking = group.Key.IsDeleted ? null : group.Key.GetHexaBlocking();
                if (hexaBlocking == null || hexaBlocking.DeleteBlocks(group.ToList()) != 0)
                    throw CommandException.Create(Name);
                hexaBlocking.AddUndoAction();
                group.Key.UpdateBlockEntities();
                hexaBlocking.SetBlockMeshModified();
                hexaBlocking.UpdateBlockMesh(clipPlanes);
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
