using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Checks and fixes the unstructured blocks of a blocking (IHexaBlocking.CheckFixBlocks, the engine's renew
    /// check_unstruct); the blocking then refreshes its block entities and block mesh.
    /// </summary>
    public class CheckFixBlocksCommand : WindowCommand, ICommand
    {
        private readonly IBlocking blocking;

        public CheckFixBlocksCommand(IInteractionWindow window, IBlocking blocking)
            : base(window)
        {
            Argument.IsNotNull("blocking", blocking);
            this.blocking = blocking;
        }

        public string Name
        {
            get { return "Check and Fix Blocks"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IHexaBlocking hexaBlocking = blocking.IsDeleted ? null : blocking.GetHexaBlocking();
            if (hexaBlocking == null || hexaBlocking.CheckFixBlocks() != 0)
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
