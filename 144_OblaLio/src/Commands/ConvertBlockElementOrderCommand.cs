using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets the element order of the selected block volumes (those of selected blockings too): quadratic with midside
    /// nodes, else linear (IHexaBlocking.SetBlockElementOrder, per blocking); the blockings then refresh their block
    /// entities and block mesh.
    /// </summary>
    public class ConvertBlockElementOrderCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IEvaluation> evaluations;
        private readonly bool useMidsideNodes;

        public ConvertBlockElementOrderCommand(IInteractionWindow window, ICollection<IEvaluation> evaluations, bool useMidsideNodes)
            : base(window)
        {
            Argument.IsNotNull("evaluations", evaluations);
            this.evaluations = evaluations.ToList();
            this.useMidsideNodes = useMidsideNodes;
        }

        public string Name
        {
            get { return "Convert Block Element Order"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IEvaluation> live = evaluations.Where(e => e != null && !e.IsDeleted).ToList();
            List<IBlockVolume> volumes = live.OfType<IBlockVolume>().Concat(live.OfType<IBlocking>().SelectMany(b => b.BlockVolumes)).Where(v => v.Parent != null && !v.Parent.IsDeleted).Distinct().ToList();
            if (volumes.Count == 0)
                throw CommandException.Create(Name);
            foreach (IGrouping<IBlocking, IBlockVolume> group in volumes.GroupBy(v => v.Parent))
            {
                IHexaBlocking hexaBlocking = group.Key.GetHexaBlocking();
                if (hexaBlocking == null)
                    throw CommandException.Create(Name);
                hexaBlocking.SetBlockElementOrder(group.ToList(), useMidsideNodes);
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
