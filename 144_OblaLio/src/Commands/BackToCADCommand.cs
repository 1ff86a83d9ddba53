using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Skins meshes back into CAD (auto skin): the modeler fits CAD bodies to the facets of each
    /// mesh, meeting the edges of the supplemental bodies where the mesh reaches them. The bodies
    /// made go into the mesh's part, where the mesh stands, with its name; the mesh stays. A mesh
    /// the modeler can't skin is a bad item, and its facets are kept (with the mesh's colour) as a
    /// temporary mesh to show. With stopOnError a mesh that can't be skinned fails the command.
    /// </summary>
    public sealed class BackToCADCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IMesh> meshes;
        private readonly ICollection<INominalBody> supplementalBodies;

        public BackToCADCommand(IInteractionWindow window, ICollection<IMesh> meshes, ICollection<INominalBody> supplementalBodies)
            : base(window)
        {
            this.meshes = (meshes ?? new List<IMesh>()).Where(m => m != null).Distinct().ToList();
            this.supplementalBodies = (supplementalBodies ?? new List<INominalBody>()).Where(b => b != null).ToList();
            CreatedBodies = new List<INominalBody>();
            BadItems = new List<IEvaluation>();
            TempMeshes = new List<Pair<BodyDisplay, Color>>();
        }

        /// <summary>Whether a mesh that can't be skinned fails the command.</summary>
        public bool StopOnError { get; set; }

        /// <summary>The CAD bodies made, once the command has run.</summary>
        public ICollection<INominalBody> CreatedBodies { get; private set; }

        /// <summary>The meshes that could not be skinned.</summary>
        public ICollection<IEvaluation> BadItems { get; private set; }

        /// <summary>The facets of the bad meshes, each with the mesh's colour, to show.</summary>
        public ICollection<Pair<BodyDisplay, Color>> TempMeshes { get; private set; }

        public string Name
        {
            get { return "Auto Skin"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IEdge> boundaryEdges = new List<IEdge>();
            foreach (INominalBody body in supplementalBodies.Where(b => !b.IsDeleted))
                boundaryEdges.AddRange(Occurrence.GetMaster(body).Form.Body.Edges);

            foreach (IMesh mesh in meshes)
            {
                if (mesh.IsDeleted)
                    continue;
                MeshDisplay display = GraphicsSceneContext.GetMeshDisplay(mesh);
                ConnectedMesh connectedMesh = display == null ? null : display.ConnectedMesh;
                ISolidBody[] cadBodies = null;
                int badQuads;
                int missingBsplines;
                int patches;
                if (connectedMesh == null
                    || !DefaultModeler.Modeler.CreateCADFromMesh(connectedMesh, true, false, null, new string[0], null, null, null, boundaryEdges,
                        out cadBodies, out badQuads, out missingBsplines, out patches)
                    || cadBodies == null || cadBodies.Length == 0)
                {
                    BadItems.Add(mesh);
                    if (display != null)
                        TempMeshes.Add(new Pair<BodyDisplay, Color>(display, AppearanceHelper.GetColor(mesh)));
                    if (StopOnError)
                        throw CommandException.Create(Name);
                    continue;
                }

                IMesh master = mesh.GetMaster();
                string name;
                bool named = master.TryGetName(out name);
                foreach (ISolidBody cadBody in cadBodies.Where(b => b != null))
                {
                    cadBody.Transform(master.MasterTransform);
                    INominalBody created = NominalBody.Create(master.Parent, cadBody);
                    if (named)
                        CaptionHelper.SetName(created, name);
                    CreatedBodies.Add(Occurrence.GetEquivalentOccurrence<INominalBody>(mesh, created));
                }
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
