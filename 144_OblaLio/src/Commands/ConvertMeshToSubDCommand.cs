using System.Collections.Generic;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Converts meshes, or faces, to SubD bodies. A mesh is first reduced by the mesh modeler as
    /// far as the fit tolerance allows (the largest distance of the reduced facets from the mesh;
    /// no reduction for a tolerance of zero or less), then its facets become the control cage of a
    /// SubD body beside it (SubDivHelper); the mesh is deleted unless kept. A face becomes the
    /// SubD body of its control cage (the modeler's cage of the face) in its body's part.
    /// </summary>
    public sealed class ConvertMeshToSubDCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IMesh> meshes;
        private readonly ICollection<INominalFace> faces;
        private readonly double tolerance;
        private readonly bool keepOriginal;

        /// <summary>The meshes converted; keepSource keeps them as keepOriginal does.</summary>
        public ConvertMeshToSubDCommand(IInteractionWindow window, ICollection<IMesh> meshes, double tolerance, bool keepOriginal, bool keepSource)
            : base(window)
        {
            this.meshes = (meshes ?? new List<IMesh>()).Where(m => m != null).Distinct().ToList();
            faces = new List<INominalFace>();
            this.tolerance = tolerance;
            this.keepOriginal = keepOriginal || keepSource;
            CreatedBodies = new List<INominalBody>();
        }

        /// <summary>The faces converted; they are kept.</summary>
        public ConvertMeshToSubDCommand(IInteractionWindow window, ICollection<INominalFace> faces, double tolerance)
            : base(window)
        {
            meshes = new List<IMesh>();
            this.faces = (faces ?? new List<INominalFace>()).Where(f => f != null).Distinct().ToList();
            this.tolerance = tolerance;
            keepOriginal = true;
            CreatedBodies = new List<INominalBody>();
        }

        /// <summary>The SubD bodies made, once the command has run.</summary>
        public ICollection<INominalBody> CreatedBodies { get; private set; }

        public string Name
        {
            get { return "Convert Mesh to SubD"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (IMesh mesh in meshes)
            {
                if (mesh.IsDeleted)
                    continue;
                INominalBody body = SubDivHelper.CreateSubDivBodyFromConnectedMesh(mesh, Reduce(mesh));
                if (body == null)
                    continue;
                CreatedBodies.Add(Occurrence.GetEquivalentOccurrence<INominalBody>(mesh, body));
                if (!keepOriginal)
                    mesh.GetMaster().Delete();
            }

            foreach (INominalFace face in faces)
            {
                if (face.IsDeleted)
                    continue;
                INominalFace master = Occurrence.GetMaster(face);
                ISolidBody cage = DefaultModeler.Modeler.CreateSubDivisionCrtlCageBody(master.ModelerFace);
                ICollection<ISolidBody> subDivBodies = cage == null ? null : DefaultModeler.Modeler.GetSubDivisionBodyFromControlCage(cage);
                ISolidBody subDivBody = subDivBodies == null ? null : subDivBodies.FirstOrDefault();
                if (subDivBody == null)
                    continue;
                INominalBody body = NominalBody.Create(master.Parent.Parent, subDivBody);
                CreatedBodies.Add(Occurrence.GetEquivalentOccurrence<INominalBody>(face, body));
            }
        }

        /// <summary>The facets of the mesh reduced within the tolerance (as they are for none).</summary>
        private ConnectedMesh Reduce(IMesh mesh)
        {
            ConnectedMesh connectedMesh = MeshBodyHelper.GetConnectedMesh(mesh);
            if (connectedMesh == null || tolerance <= 0.0)
                return connectedMesh;
            using (IMeshModel meshModel = DefaultModeler.MeshModeler.CreateModel())
            using (IMeshBody meshBody = MeshBodyHelper.CreateMeshBodyFromConnectedMesh(meshModel, connectedMesh, OblaLio.Geometry.Matrix.Identity))
            {
                if (meshBody == null || MeshBodyHelper.Failed(meshBody.Reduce(0, tolerance, false, null)))
                    return connectedMesh;
                return MeshBodyHelper.CreateConnectedMesh(meshBody) ?? connectedMesh;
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
