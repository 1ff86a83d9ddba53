using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Thickens a mesh sheet into a solid: the mesh modeler offsets the facets by the thickness
    /// (a negative thickness offsets the other way, both ways with offsetBoth) and closes the
    /// sides, within the fit tolerance; with fixIntersections the self-intersections the offset
    /// makes are mended. The thickened mesh takes the place of the mesh.
    /// </summary>
    public sealed class MeshThickenCommand : WindowCommand, ICommand
    {
        private readonly IMesh mesh;
        private readonly double thickness;
        private readonly bool fixIntersections;
        private readonly bool offsetBoth;

        /// <summary>Thickens the mesh the selection point names (a mesh, or a point of a mesh).</summary>
        public MeshThickenCommand(IInteractionWindow window, ISelectionPoint target, double thickness, bool fixIntersections, bool offsetBoth)
            : base(window)
        {
            mesh = target.Target as IMesh ?? (target.Target as IMeshPoint)?.Parent;
            this.thickness = thickness;
            this.fixIntersections = fixIntersections;
            this.offsetBoth = offsetBoth;
        }

        /// <summary>Whether a mesh the modeler can't thicken fails the command, rather than being left as it is.</summary>
        public bool StopOnError { get; set; }

        /// <summary>The thickened mesh, once the command has run; null when nothing was thickened.</summary>
        public IMesh ResultMesh { get; private set; }

        public string Name
        {
            get { return "Thicken Facets"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            if (mesh == null || mesh.IsDeleted)
                return;
            ResultMesh = MeshBodyHelper.ApplyToMeshBody(mesh, meshBody =>
                !MeshBodyHelper.Failed(meshBody.ThickenSheet(thickness, offsetBoth, Accuracy.FitTolerance))
                && (!fixIntersections || !MeshBodyHelper.Failed(meshBody.FixSelfIntersections(null))));
            if (ResultMesh == null && StopOnError)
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
