using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Aligns block vertices to a reference line or plane through the block modeler
    /// (IHexaBlocking.AlignBlockVertices, per blocking of the vertices); the blockings then refresh their block
    /// entities and block mesh.
    /// </summary>
    public class AlignBlockVerticesCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IBlockVertex> vertices;
        private readonly ICollection<IEvaluation> referenceObjects;
        private readonly AlignVerticesType type;

        public AlignBlockVerticesCommand(IInteractionWindow window, ICollection<IBlockVertex> vertices, ICollection<IEvaluation> referenceObjects, AlignVerticesType type)
            : base(window)
        {
            Argument.IsNotNull("vertices", vertices);
            this.vertices = vertices.ToList();
            this.referenceObjects = referenceObjects != null ? referenceObjects.ToList() : new List<IEvaluation>();
            this.type = type;
        }

        public string Name
        {
            get { return "Align Block Vertices"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IBlockVertex> live = vertices.Where(v => v != null && !v.IsDeleted && v.Parent != null && !v.Parent.IsDeleted).ToList();
            List<IEvaluation> references = referenceObjects.Where(r => r != null && !r.IsDeleted).ToList();
            if (live.Count == 0 || references.Count == 0)
                throw CommandException.Create(Name);
            foreach (IGrouping<IBlocking, IBlockVertex> group in live.GroupBy(v => v.Parent))
            {
                IHexaBlocking hexaBlocking = group.Key.GetHexaBlocking();
                if (hexaBlocking == null || hexaBlocking.AlignBlockVertices(group.ToList(), references, type) != 0)
                    throw CommandException.Create(Name, group.ToList());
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
