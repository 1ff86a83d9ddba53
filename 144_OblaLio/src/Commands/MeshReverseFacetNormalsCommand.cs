using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Turns the facets of the meshes selected in the window's design context the other way
    /// round (each facet's corners reversed, so its normal points the other way). Each mesh is
    /// replaced by a new mesh of the reversed facets.
    /// </summary>
    public sealed class MeshReverseFacetNormalsCommand : WindowCommand, ICommand
    {
        public MeshReverseFacetNormalsCommand(IInteractionWindow window)
            : base(window)
        {
            ReversedMeshes = new List<IMesh>();
        }

        /// <summary>The meshes made in place of the meshes reversed, once the command has run.</summary>
        public ICollection<IMesh> ReversedMeshes { get; private set; }

        public string Name
        {
            get { return "Reverse Facet Normals"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IDesignContext context = Window.GetActiveContext<IDesignContext>();
            foreach (IMesh mesh in context.Selection.OfType<IMesh>().Where(m => !m.IsDeleted).Distinct().ToList())
            {
                ConnectedMesh connectedMesh = MeshBodyHelper.GetConnectedMesh(mesh);
                if (connectedMesh == null)
                    continue;
                ConnectedMesh reversed = connectedMesh.Clone(true);
                for (int facet = 0; facet < reversed.FaceCount(); facet++)
                    reversed.ReverseTriangle(facet);
                for (int vertex = 0; vertex < reversed.VertexCount(); vertex++)
                    reversed.ReverseVertexNormal(vertex);
                ReversedMeshes.Add(MeshBodyHelper.ReplaceMesh(mesh, reversed));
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
