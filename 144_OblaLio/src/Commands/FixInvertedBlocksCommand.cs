using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Fixes the inverted blocks of a blocking: the block modeler marks the blocks of negative jacobian and inverts
    /// them (IHexaBlocking.FixInvertedBlocks); the blocking then refreshes its block entities and block mesh.
    /// </summary>
    public class FixInvertedBlocksCommand : WindowCommand, ICommand
    {
        private readonly IBlocking blocking;

        public FixInvertedBlocksCommand(IInteractionWindow window, IBlocking blocking)
            : base(window)
        {
            Argument.IsNotNull("blocking", blocking);
            this.blocking = blocking;
        }

        public string Name
        {
            get { return "Fix Inverted Blocks"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IHexaBlocking hexaBlocking = blocking.IsDeleted ? null : blocking.GetHexaBlocking();
            if (hexaBlocking == null || hexaBlocking.FixInvertedBlocks() != 0)
                throw CommandException.Create(Name);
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
