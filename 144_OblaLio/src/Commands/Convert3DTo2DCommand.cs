using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Converts a 3D blocking to 2D (the scripts' DetachBlockFaces): the blocking engine's threed_to_twod over the blocking's live families; then its block mesh is brought up to date.
    /// </summary>
    public sealed class Convert3DTo2DCommand : WindowCommand, ICommand
    {
        private readonly IBlocking blocking;

        public Convert3DTo2DCommand(IInteractionWindow window, IBlocking blocking)
            : base(window)
        {
            Argument.IsNotNull("blocking", blocking);
            this.blocking = blocking;
        }

        public string Name
        {
            get { return "Convert 3D To 2D"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var hexaBlocking = blocking.IsDeleted ? null : blocking.GetHexaBlocking();
            if (hexaBlocking == null || hexaBlocking.BlockingDimension != 3)
                throw CommandException.Create(Name);
            if (hexaBlocking.Convert3DTo2D() != 0)
                throw CommandException.Create(Name);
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
