using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Merges blockings into the first of them (IHexaBlocking.MergeBlockings, each other blocking in turn): each
    /// blocking merged gives its bodies and meshes to the first and is deleted; the first then refreshes its block
    /// entities and block mesh.
    /// </summary>
    public class MergeBlockingsCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IBlocking> blockings;

        public MergeBlockingsCommand(IInteractionWindow window, ICollection<IBlocking> blockings)
            : base(window)
        {
            Argument.IsNotNull("blockings", blockings);
            this.blockings = blockings.ToList();
        }

        public string Name
        {
            get { return "Merge Blockings"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IBlocking> live = blockings.Where(b => b != null && !b.IsDeleted).Distinct().ToList();
            if (live.Count < 2)
                throw CommandException.Create(Name);
            IBlocking target = live[0];
            IHexaBlocking hexaBlocking = target.GetHexaBlocking();
            if (hexaBlocking == null)
                throw CommandException.Create(Name);
            foreach (IBlocking other in live.Skip(1))
            {
                if (other.GetHexaBlocking() == null || hexaBlocking.MergeBlockings(other) != 0)
                    throw CommandException.Create(Name, other);
                List<INominalBody> bodies = other.Bodies.ToList();
                List<IMesh> meshes = other.Meshes.ToList();
                other.Delete();
                target.AddGeometry(bodies, meshes);
            }
            hexaBlocking.AddUndoAction();
            target.UpdateBlockEntities();
            hexaBlocking.SetBlockMeshModified();
            hexaBlocking.UpdateBlockMesh();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
