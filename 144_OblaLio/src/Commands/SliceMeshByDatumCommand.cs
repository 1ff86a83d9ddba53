using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Slices meshes by the plane of a datum: each mesh is cut in two halves, closed over the cut
    /// when cap is set (with points inside the cap when addInteriorPoints is set). The halves
    /// replace the mesh and are the command's results.
    /// </summary>
    public sealed class SliceMeshByDatumCommand : ICommand
    {
        private readonly ICollection<IMesh> meshes;
        private readonly IDatum datum;
        private readonly CommandResults results;
        private readonly bool cap;
        private readonly bool addInteriorPoints;

        public SliceMeshByDatumCommand(ICollection<IMesh> meshes, IDatum datum, CommandResults results, bool cap, bool addInteriorPoints)
        {
            Argument.IsNotNull("meshes", meshes);
            Argument.IsNotNull("datum", datum);
            this.meshes = meshes;
            this.datum = datum;
            this.results = results ?? new CommandResults();
            this.cap = cap;
            this.addInteriorPoints = addInteriorPoints;
        }

        /// <summary>The first mesh made, once the command has run; null when nothing was sliced.</summary>
        public IMesh ResultMesh { get; private set; }

        public string Name
        {
            get { return "Split Facets"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var created = new List<IMesh>();
            foreach (IMesh mesh in this.meshes.Where(m => m != null && !m.IsDeleted).ToList())
            {
                IMesh master = Occurrence.GetMaster(mesh);
                // The facets are cut where they stand in the world and the halves are made in the
                // master part's space.
                IMeshOcc meshOcc = mesh as IMeshOcc;
                Matrix partToWorld = meshOcc != null ? meshOcc.TransformFromMaster : Matrix.Identity;
                IPlane plane = this.datum.Plane;
                using (IMeshModel meshModel = DefaultModeler.MeshModeler.CreateModel())
                using (IMeshBody body = MeshBodyHelper.CreateMeshBody(meshModel, mesh, master.MasterTransform * partToWorld))
                {
                    if (body == null)
                        continue;
                    IMeshBody otherHalf;
                    IMeshModelerError error = body.SectionSolid(plane.Origin, plane.DirZ, this.cap, this.addInteriorPoints, out otherHalf);
                    if (error != null && error.Type != MeshModelerErrorType.None)
                        continue;
                    var halves = new List<IMesh>();
                    foreach (IMeshBody half in new[] { body, otherHalf })
                    {
                        IMesh halfMesh = CreateMesh(master, half, partToWorld.Inverse);
                        if (halfMesh != null)
                            halves.Add(halfMesh);
                    }
                    if (otherHalf != null)
                        otherHalf.Dispose();
                    if (halves.Count == 0)
                        continue;
                    master.Delete();
                    created.AddRange(halves);
                }
            }
            if (created.Count == 0)
                throw CommandException.Create(Name);
            foreach (IMesh mesh in created)
                this.results.AddMesh(mesh);
            ResultMesh = created[0];
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }

        /// <summary>
        /// A mesh beside the source holding the facets of the mesh body, moved by the transform;
        /// null when it has none.
        /// </summary>
        private static IMesh CreateMesh(IMesh source, IMeshBody meshBody, Matrix transform)
        {
            if (meshBody == null)
                return null;
            float[] vertices;
            int[] facets;
            IMeshModelerError error = meshBody.GetMesh(out vertices, out facets);
            if (error != null && error.Type != MeshModelerErrorType.None || facets == null || facets.Length < 3)
                return null;
            var points = new Point3D[facets.Length];
            for (int i = 0; i < facets.Length; i++)
            {
                int v = 3 * facets[i];
                points[i] = transform * new Point3D(vertices[v], vertices[v + 1], vertices[v + 2]);
            }
            return GraphicsSceneContext.CreateMesh(source.Parent, ConnectedMesh.Create(points), source);
        }
    }
}
