using System.Collections.Generic;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Converts meshes to solid bodies: each mesh's facets become the faces of a body (with
    /// mergeFaces, facets lying in one surface are merged into one face), in the mesh's part at its
    /// placement, named as the mesh; the mesh is deleted.
    /// </summary>
    public sealed class MeshToSolidCommand : WindowCommand, ICommand
    {
        /// <summary>
        /// The facet count over the meshes from which the conversion asks the user first (chosen:
        /// the conversion makes a face of each facet without mergeFaces).
        /// </summary>
        private const int HighFacetCount = 100000;

        private readonly ICollection<IMesh> meshes;
        private readonly bool mergeFaces;

        /// <summary>Converts the meshes among the evaluations.</summary>
        public MeshToSolidCommand(IInteractionWindow window, ICollection<IEvaluation> evaluations, bool mergeFaces)
            : base(window)
        {
            meshes = (evaluations ?? new List<IEvaluation>()).OfType<IMesh>().Distinct().ToList();
            this.mergeFaces = mergeFaces;
            CreatedBodies = new List<INominalBody>();
        }

        /// <summary>The bodies made, once the command has run.</summary>
        public ICollection<INominalBody> CreatedBodies { get; private set; }

        public string Name
        {
            get { return "Convert to Solid"; }
        }

        /// <summary>Whether the meshes among the evaluations have HighFacetCount facets or more together.</summary>
        public static bool HasHighFacetCount(ICollection<IEvaluation> evaluations)
        {
            int count = 0;
            foreach (IMesh mesh in (evaluations ?? new List<IEvaluation>()).OfType<IMesh>())
            {
                ConnectedMesh connectedMesh = MeshBodyHelper.GetConnectedMesh(mesh);
                if (connectedMesh != null)
                    count += connectedMesh.FaceCount();
            }
            return count >= HighFacetCount;
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (IMesh mesh in meshes.Where(m => !m.IsDeleted))
            {
                IMesh master = mesh.GetMaster();
                ConnectedMesh connectedMesh = MeshBodyHelper.GetConnectedMesh(master);
                if (connectedMesh == null)
                    continue;

                IBodyRendering bodyRendering = null;
                ISolidBody body = connectedMesh.ConvertToSolid(master.MasterTransform, mergeFaces, null, ref bodyRendering);
                if (body == null)
                    throw CommandException.Create(Name);

                INominalBody nomBody = NominalBody.Create(master.Parent, body);
                string name;
                if (master.TryGetName(out name))
                    CaptionHelper.SetName(nomBody, name);
                CreatedBodies.Add(Occurrence.GetEquivalentOccurrence<INominalBody>(mesh, nomBody));
                master.Delete();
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
