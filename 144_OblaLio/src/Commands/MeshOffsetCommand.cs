using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Offsets a mesh, or the areas of its mesh points, along the vertex normals by the distance
    /// the pull last gave (Update); the offset mesh takes the place of the mesh.
    /// </summary>
    public sealed class MeshOffsetCommand : ContextCommand, ICommand
    {
        private readonly IMesh mesh;
        private readonly IList<IMeshPoint> meshPoints;
        private double distance;

        /// <summary>Offsets the areas of the mesh points (all of one mesh).</summary>
        public MeshOffsetCommand(IRootContext context, IList<IMeshPoint> meshPoints)
            : base(context)
        {
            Argument.IsNotNull("meshPoints", meshPoints);
            this.meshPoints = meshPoints;
            mesh = meshPoints.Select(p => p.Parent).FirstOrDefault(m => m != null);
        }

        /// <summary>Offsets the whole mesh.</summary>
        public MeshOffsetCommand(IRootContext context, IMesh mesh)
            : base(context)
        {
            Argument.IsNotNull("mesh", mesh);
            this.mesh = mesh;
        }

        /// <summary>The offset mesh, once the command has run.</summary>
        public IMesh ResultMesh { get; private set; }

        public string Name
        {
            get { return "Offset Facets"; }
        }

        /// <summary>Sets the distance of the offset (negative: inwards).</summary>
        public void Update(double distance)
        {
            this.distance = distance;
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            if (mesh == null || mesh.IsDeleted)
                return;
            ConnectedMesh connectedMesh = MeshBodyHelper.GetConnectedMesh(mesh);
            if (connectedMesh == null)
                return;

            ConnectedMesh offset;
            if (meshPoints == null)
            {
                offset = connectedMesh.Clone(true);
                offset.Offset(distance);
            }
            else
            {
                HashSet<int> facets = new HashSet<int>(meshPoints.Where(p => !p.IsDeleted).SelectMany(p => p.GetAllFacets()));
                if (facets.Count == 0)
                    return;
                HashSet<int> vertices = new HashSet<int>();
                foreach (int facet in facets)
                {
                    for (int corner = 0; corner < 3; corner++)
                        vertices.Add(connectedMesh.GetVertexIndex(facet, corner));
                }
                offset = connectedMesh.Offset(vertices.ToArray(), distance, facets);
            }
            ResultMesh = MeshBodyHelper.ReplaceMesh(mesh, offset);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
