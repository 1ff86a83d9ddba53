using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Converts the simple meshes among the evaluations (meshes shown from their facets only) to
    /// connected meshes (GraphicsSceneContext.ConvertMeshToConnected); meshes already connected stay
    /// as they are.
    /// </summary>
    public sealed class MeshToConnectedCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IMesh> meshes;

        public MeshToConnectedCommand(IInteractionWindow window, ICollection<IEvaluation> evaluations)
            : base(window)
        {
            meshes = (evaluations ?? new List<IEvaluation>()).OfType<IMesh>().Distinct().ToList();
        }

        public string Name
        {
            get { return "Convert to Connected Facets"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (IMesh mesh in meshes.Where(m => !m.IsDeleted && GraphicsSceneContext.GetMeshDisplay(m) != null))
            {
                if (!GraphicsSceneContext.ConvertMeshToConnected(mesh))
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
