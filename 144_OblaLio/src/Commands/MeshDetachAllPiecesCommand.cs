using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Detaches the pieces of every mesh shown in the window's active part, as
    /// MeshDetachPiecesCommand does for one mesh (manifold pieces).
    /// </summary>
    public sealed class MeshDetachAllPiecesCommand : WindowCommand, ICommand
    {
        public MeshDetachAllPiecesCommand(IInteractionWindow window)
            : base(window)
        {
            CreatedMeshes = new List<IMesh>();
        }

        /// <summary>Whether a mesh the modeler can't part fails the command, rather than being left as it is.</summary>
        public bool StopOnError { get; set; }

        /// <summary>The meshes of the pieces, once the command has run.</summary>
        public ICollection<IMesh> CreatedMeshes { get; private set; }

        public string Name
        {
            get { return "Separate All"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IDesignContext context = Window.GetActiveContext<IDesignContext>();
            List<IMesh> meshes = context.RootPart.WalkChildren<IMesh>().Where(m => AppearanceHelper.IsVisible(m, Window.VisualOverrides)).ToList();
            foreach (IMesh mesh in meshes)
            {
                bool parted;
                foreach (IMesh created in MeshDetachPiecesCommand.DetachPieces(mesh, true, out parted))
                    CreatedMeshes.Add(created);
                if (!parted && StopOnError)
                    throw CommandException.Create(Name);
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
