using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Converts a 2D blocking to 3D (the scripts' SolidifyBlocking): the blocking engine's twod_to_threed into the material of the blocking's first block that has one (else its first material); then its block mesh is brought up to date.
    /// </summary>
    public sealed class Convert2DTo3DCommand : WindowCommand, ICommand
    {
        private readonly IBlocking blocking;

        public Convert2DTo3DCommand(IInteractionWindow window, IBlocking blocking)
            : base(window)
        {
            Argument.IsNotNull("blocking", blocking);
            this.blocking = blocking;
        }

        public string Name
        {
            get { return "Convert 2D To 3D"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var hexaBlocking = blocking.IsDeleted ? null : blocking.GetHexaBlocking();
            if (hexaBlocking == null || hexaBlocking.BlockingDimension != 2)
                throw CommandException.Create(Name);
            IBlockMaterial material = blocking.BlockVolumes.Select(v => v.BlockMaterial).FirstOrDefault(m => m != null) ?? blocking.BlockMaterials.FirstOrDefault();
            if (hexaBlocking.Convert2DTo3D(material == null ? string.Empty : material.Name) != 0)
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
