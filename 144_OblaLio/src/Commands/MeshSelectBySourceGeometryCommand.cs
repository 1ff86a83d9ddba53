using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Finds the facets of meshes that lie on source geometry (faces, bodies, meshes or mesh
    /// points): a facet whose centre is within the faceting deviation of the mesh settings (the
    /// distance a mesh made from the geometry keeps to it) of a source is on it. Selection is a
    /// mesh point of the facets found on each mesh; the document does not change.
    /// </summary>
    public sealed class MeshSelectBySourceGeometryCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IEvaluation> sources;
        private readonly ICollection<IMesh> meshes;

        public MeshSelectBySourceGeometryCommand(IInteractionWindow window, ICollection<IEvaluation> sources, ICollection<IMesh> meshes)
            : base(window)
        {
            this.sources = sources ?? new List<IEvaluation>();
            this.meshes = meshes ?? new List<IMesh>();
            Selection = new List<IEvaluation>();
        }

        /// <summary>The mesh points of the facets found, once the command has run.</summary>
        public ICollection<IEvaluation> Selection { get; private set; }

        public string Name
        {
            get { return "Select Facets by Source Geometry"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            double tolerance = UserSettings.Default.MeshSettings.Deviation;
            if (tolerance <= 0)
                tolerance = Accuracy.FitTolerance;
            List<IEvaluation> alive = sources.Where(s => !s.IsDeleted).ToList();

            List<IEvaluation> selection = new List<IEvaluation>();
            foreach (IMesh mesh in meshes.Where(m => !m.IsDeleted))
            {
                ConnectedMesh connectedMesh = MeshBodyHelper.GetConnectedMesh(mesh);
                if (connectedMesh == null)
                    continue;
                Matrix toWorld = MeshBodyHelper.GetMasterToGlobal(mesh);
                List<int> facets = new List<int>();
                for (int facet = 0; facet < connectedMesh.FaceCount(); facet++)
                {
                    Point3D centre = toWorld * connectedMesh.FacetCentroid(facet);
                    if (alive.Any(source => IsOn(source, centre, tolerance)))
                        facets.Add(facet);
                }
                IMeshPoint meshPoint = facets.Count == 0 ? null : MeshPoint.Create(mesh, facets.ToArray());
                if (meshPoint != null)
                    selection.Add(Occurrence.GetEquivalentOccurrence<IMeshPoint>(mesh, meshPoint));
            }
            Selection = selection;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>Whether the point (in the world) lies within tolerance of the source.</summary>
        private static bool IsOn(IEvaluation source, Point3D point, double tolerance)
        {
            IMesh mesh = source as IMesh ?? (source as IMeshPoint)?.Parent;
            if (mesh != null)
            {
                ConnectedMesh connectedMesh = MeshBodyHelper.GetConnectedMesh(mesh);
                if (connectedMesh == null)
                    return false;
                Matrix toWorld = MeshBodyHelper.GetMasterToGlobal(mesh);
                Point3D closest = toWorld * connectedMesh.ClosestPoint(toWorld.Inverse * point, false);
                return (closest - point).Magnitude <= tolerance;
            }
            ISpatial spatial = source as ISpatial;
            return spatial != null && (spatial.ProjectPoint(point) - point).Magnitude <= tolerance;
        }
    }
}
