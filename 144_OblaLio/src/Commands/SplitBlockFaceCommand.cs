using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Splits a block face between block vertices picked on its edges (two vertices, or two pairs) through the block
    /// modeler (IHexaBlocking.SplitUnstructBlockFace); the blocking then refreshes its block entities and block mesh.
    /// </summary>
    public class SplitBlockFaceCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IBlockVertex> vertices;

        public SplitBlockFaceCommand(IInteractionWindow window, ICollection<IBlockVertex> vertices)
            : base(window)
        {
            Argument.IsNotNull("vertices", vertices);
            this.vertices = vertices.ToList();
        }

        public string Name
        {
            get { return "Split Block Face"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IBlockVertex> live = vertices.Where(v => v != null && !v.IsDeleted && v.Parent != null && !v.Parent.IsDeleted).ToList();
            IBlocking blocking = live.Select(v => v.Parent).FirstOrDefault();
            if (live.Count < 2 || live.Any(v => v.Parent != blocking))
                throw CommandException.Create(Name);
            IHexaBlocking hexaBlocking = blocking.GetHexaBlocking();
            if (hexaBlocking == null || hexaBlocking.SplitUnstructBlockFace(live) != 0)
                throw CommandException.Create(Name, live);
            hexaBlocking.AddUndoAction();
            blocking.UpdateBlockEntities();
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
