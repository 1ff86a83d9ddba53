using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Matches two block vertices through the block modeler so that their mesh is periodic
    /// (IHexaBlocking.SetPeriodicNodes: the low vertex is the twin of the high one); the blocking then refreshes its
    /// block entities and block mesh.
    /// </summary>
    public class BlockMeshMatchVertexCommand : WindowCommand, ICommand
    {
        private readonly IBlockVertex highVertex;
        private readonly IBlockVertex lowVertex;

        public BlockMeshMatchVertexCommand(IInteractionWindow window, IBlockVertex highVertex, IBlockVertex lowVertex)
            : base(window)
        {
            Argument.IsNotNull("highVertex", highVertex);
            Argument.IsNotNull("lowVertex", lowVertex);
            this.highVertex = highVertex;
            this.lowVertex = lowVertex;
        }

        public string Name
        {
            get { return "Match Block Vertex"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IBlocking blocking = highVertex.IsDeleted || lowVertex.IsDeleted ? null : highVertex.Parent;
            if (blocking == null || blocking.IsDeleted || lowVertex.Parent != blocking)
                throw CommandException.Create(Name, highVertex, lowVertex);
            IHexaBlocking hexaBlocking = blocking.GetHexaBlocking();
            if (hexaBlocking == null || hexaBlocking.SetPeriodicNodes(highVertex, lowVertex) != 0)
                throw CommandException.Create(Name, highVertex, lowVertex);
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
