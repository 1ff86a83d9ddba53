using System.Collections.Generic;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Subtracts meshes from a mesh: the mesh modeler takes the other meshes (the cutters), each
    /// where it stands, out of the first (the target). The result takes the place of the target
    /// unless the original is kept (then it is a new mesh beside it); the cutters are deleted
    /// unless they are kept.
    /// </summary>
    public sealed class MeshSubtractCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IMesh> meshes;
        private readonly bool keepOriginal;
        private readonly bool keepCutter;

        /// <summary>The first mesh the selection points name is the target, the others the cutters.</summary>
        public MeshSubtractCommand(IInteractionWindow window, ICollection<ISelectionPoint> selectionPoints, bool keepOriginal, bool keepCutter)
            : base(window)
        {
            meshes = (selectionPoints ?? new List<ISelectionPoint>()).Select(p => p.Target).OfType<IMesh>().Distinct().ToList();
            this.keepOriginal = keepOriginal;
            this.keepCutter = keepCutter;
        }

        /// <summary>The target with the cutters taken out, once the command has run; null when nothing was subtracted.</summary>
        public IMesh ResultMesh { get; private set; }

        public string Name
        {
            get { return "Subtract Facets"; }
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
            List<IMesh> cutters = alive.Skip(1).ToList();
            ConnectedMesh result = MeshBodyHelper.BooleanMeshes(target, cutters, BooleanOperation.Subtract, 0.0);
            if (result == null)
                throw CommandException.Create(Name);

            ResultMesh = keepOriginal ? MeshBodyHelper.AddMesh(target, result) : MeshBodyHelper.ReplaceMesh(target, result);
            if (!keepCutter)
            {
                foreach (IMesh cutter in cutters)
                    cutter.GetMaster().Delete();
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
