using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Merges block faces of one blocking into one (IHexaBlocking.MergeBlockFaces); the blockings then refresh their
    /// block entities and block mesh.
    /// </summary>
    public class MergeBlockFacesCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IBlockFace> faces;

        public MergeBlockFacesCommand(IInteractionWindow window, ICollection<IBlockFace> faces)
            : base(window)
        {
            Argument.IsNotNull("faces", faces);
            this.faces = faces.ToList();
        }

        public string Name
        {
            get { return "Merge Block Faces"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IBlockFace> live = faces.Where(e => e != null && !e.IsDeleted && e.Parent != null && !e.Parent.IsDeleted).ToList();
            if (live.Count == 0)
                throw CommandException.Create(Name);
            foreach (IGrouping<IBlocking, IBlockFace> group in live.GroupBy(e => e.Parent))
            {
                IHexaBlocking hexaBlocking = group.Key.GetHexaBlocking();
                if (hexaBlocking == null || hexaBlocking.MergeBlockFaces(group.ToList()) != 0)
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
