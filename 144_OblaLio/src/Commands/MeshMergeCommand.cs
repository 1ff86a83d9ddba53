using System.Collections.Generic;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Merges meshes into one: the mesh modeler unites the first mesh with the others, each where
    /// it stands, gluing within the unite tolerance. The merged mesh takes the place of the first;
    /// the others are deleted unless the originals are kept (then the merged mesh is a new mesh
    /// beside them).
    /// </summary>
    public sealed class MeshMergeCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IMesh> meshes;
        private readonly bool keepOriginal;
        private readonly double uniteTolerance;

        /// <summary>Merges the meshes the selection points name.</summary>
        public MeshMergeCommand(IInteractionWindow window, ICollection<ISelectionPoint> selectionPoints, bool keepOriginal, double uniteTolerance = 0.0)
            : this(window, (selectionPoints ?? new List<ISelectionPoint>()).Select(p => p.Target).ToList(), keepOriginal, uniteTolerance)
        {
        }

        /// <summary>Merges the meshes among the evaluations.</summary>
        public MeshMergeCommand(IInteractionWindow window, ICollection<IEvaluation> evaluations, bool keepOriginal, double uniteTolerance = 0.0)
            : base(window)
        {
            meshes = (evaluations ?? new List<IEvaluation>()).OfType<IMesh>().Distinct().ToList();
            this.keepOriginal = keepOriginal;
            this.uniteTolerance = uniteTolerance;
        }

        /// <summary>The merged mesh, once the command has run; null when nothing was merged.</summary>
        public IMesh ResultMesh { get; private set; }

        public string Name
        {
            get { return "Merge Facets"; }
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
            List<IMesh> tools = alive.Skip(1).ToList();
            ConnectedMesh merged = MeshBodyHelper.BooleanMeshes(target, tools, BooleanOperation.Unite, uniteTolerance);
            if (merged == null)
                throw CommandException.Create(Name);

            if (keepOriginal)
            {
                ResultMesh = MeshBodyHelper.AddMesh(target, merged);
                return;
            }
            ResultMesh = MeshBodyHelper.ReplaceMesh(target, merged);
            foreach (IMesh tool in tools)
                tool.GetMaster().Delete();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
