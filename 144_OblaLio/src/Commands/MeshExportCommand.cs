using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Writes meshes, where they stand, to one binary STL file (StlWriter). The document does not
    /// change; the command fails when a mesh has no facets to write.
    /// </summary>
    public sealed class MeshExportCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IMesh> meshes;
        private readonly string fileName;

        /// <summary>Writes the meshes the selection points name (a mesh, or a point of a mesh).</summary>
        public MeshExportCommand(IInteractionWindow window, ICollection<SelectionPoint> selectionPoints, string fileName)
            : this(window, SelectionPoint.Evaluations(selectionPoints ?? new List<SelectionPoint>())
                .Select(e => e as IMesh ?? (e as IMeshPoint)?.Parent).Where(m => m != null).Distinct().ToList(), fileName)
        {
        }

        public MeshExportCommand(IInteractionWindow window, ICollection<IMesh> meshes, string fileName)
            : base(window)
        {
            Argument.IsNotNull("fileName", fileName);
            this.meshes = meshes ?? new List<IMesh>();
            this.fileName = fileName;
        }

        public string Name
        {
            get { return "Export Facets"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IMesh> alive = meshes.Where(m => !m.IsDeleted).ToList();
            if (alive.Count == 0)
                return;
            if (!StlWriter.Create(fileName, alive).Write())
                throw CommandException.Create(Name);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
