using System.Collections.Generic;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Intersects meshes: the mesh modeler keeps of the first mesh what lies inside all the others,
    /// each where it stands. The result takes the place of the first mesh and the others are
    /// deleted, unless the originals are kept (then the result is a new mesh beside them).
    /// </summary>
    public sealed class MeshIntersectCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IMesh> meshes;
        private readonly bool keepOriginal;

        /// <summary>Intersects the meshes the selection points name.</summary>
        public MeshIntersectCommand(IInteractionWindow window, ICollection<ISelectionPoint> selectionPoints, bool keepOriginal)
            : base(window)
        {
            meshes = (selectionPoints ?? new List<ISelectionPoint>()).Select(p => p.Target).OfType<IMesh>().Distinct().ToList();
            this.keepOriginal = keepOriginal;
        }

        /// <summary>The intersection, once the command has run; null when nothing was intersected.</summary>
        public IMesh ResultMesh { get; private set; }

        public string Name
        {
            get { return "Intersect Facets"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IMesh> alive = meshes.Where(m => !m.IsDeleted).ToList();
            if (alive.Count < 2)
                return;

            IMesh target = alive[0];
            List<IMesh> others = alive.Skip(1).ToList();
            ConnectedMesh result = MeshBodyHelper.BooleanMeshes(target, others, BooleanOperation.Intersect, 0.0);
            if (result == null)
                throw CommandException.Create(Name);

            if (keepOriginal)
            {
                ResultMesh = MeshBodyHelper.AddMesh(target, result);
                return;
            }
            ResultMesh = MeshBodyHelper.ReplaceMesh(target, result);
            foreach (IMesh other in others)
                other.GetMaster().Delete();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
