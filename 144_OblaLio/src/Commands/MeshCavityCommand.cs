using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Finds the cavities of meshes: the shells of a mesh (its connected pieces of facets) that
    /// enclose a void inside it, their facets facing inwards (a negative volume). A closed shell is
    /// a cavity; with an opening limit (maxOpening above zero) a shell that is open is a cavity too
    /// when its opening (the extent of its boundary facets) is no wider than the limit. The cavities
    /// are shown (their facets, each cavity in a colour of its own, into tempMeshes).
    /// </summary>
    public sealed class MeshCavityCommand : WindowCommand, ICommand
    {
        private static readonly Color[] CavityColors = { Color.Orange, Color.DeepSkyBlue, Color.LimeGreen, Color.Magenta, Color.Gold, Color.Turquoise };

        private readonly ICollection<IEvaluation> targets;
        private readonly ICollection<Pair<BodyDisplay, Color>> tempMeshes;
        private readonly double maxOpening;

        public MeshCavityCommand(IInteractionWindow window, ICollection<IEvaluation> targets, ICollection<Pair<BodyDisplay, Color>> tempMeshes, double maxOpening)
            : base(window)
        {
            Argument.IsNotNull("targets", targets);
            this.targets = targets.ToList();
            this.tempMeshes = tempMeshes ?? new List<Pair<BodyDisplay, Color>>();
            this.maxOpening = maxOpening;
        }

        /// <summary>The cavities found, each as a mesh point of its facets, once the command has run.</summary>
        public ICollection<IMeshPoint> Cavities { get; private set; }

        public string Name
        {
            get { return "Find Cavities"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            Cavities = new List<IMeshPoint>();
            foreach (IMesh mesh in targets.OfType<IMesh>().Where(m => !m.IsDeleted))
            {
                ConnectedMesh connectedMesh = MeshBodyHelper.GetConnectedMesh(mesh);
                if (connectedMesh == null || connectedMesh.FaceCount() == 0)
                    continue;
                Matrix toGlobal = MeshBodyHelper.GetMasterToGlobal(mesh);
                foreach (int[] facets in FindCavities(connectedMesh, maxOpening))
                {
                    BodyDisplay display = MeshOverhangCommand.CreateFacetDisplay(connectedMesh, facets, toGlobal);
                    if (display != null)
                        tempMeshes.Add(new Pair<BodyDisplay, Color>(display, CavityColors[tempMeshes.Count % CavityColors.Length]));
                    IMeshPoint master = MeshPoint.Create(mesh, facets);
                    if (master != null)
                        Cavities.Add(Occurrence.GetEquivalentOccurrence<IMeshPoint>(mesh, master));
                }
            }
            ((IHostWindow)Window).UpdateScenes(UpdateSceneType.ListenerUiUpdate, false, true);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>The facets of each cavity shell of the connected mesh.</summary>
        private static IList<int[]> FindCavities(ConnectedMesh connectedMesh, double maxOpening)
        {
            var cavities = new List<int[]>();
            var done = new HashSet<int>();
            int count = connectedMesh.FaceCount();
            for (int facet = 0; facet < count; facet++)
            {
                if (done.Contains(facet))
                    continue;
                ConnectedMesh shell;
                int[] facets;
                if (!connectedMesh.ExtractShell(facet, false, false, null, out shell, out facets) || facets == null || facets.Length == 0)
                {
                    done.Add(facet);
                    continue;
                }
                done.UnionWith(facets);
                if (shell == null)
                    continue;
                using (shell)
                {
                    if (shell.Volume() >= 0.0)
                        continue;
                    if (shell.Closed() || (maxOpening > 0.0 && OpeningWidth(shell) <= maxOpening))
                        cavities.Add(facets);
                }
            }
            return cavities;
        }

        /// <summary>The extent (box diagonal) of the boundary facets of an open shell.</summary>
        private static double OpeningWidth(ConnectedMesh shell)
        {
            var corners = new List<Point3D>();
            int count = shell.FaceCount();
            for (int facet = 0; facet < count; facet++)
            {
                if (shell.IsBoundaryTriangle(facet) == 0)
                    continue;
                ConnectedMeshFace face = shell.Faces[facet];
                corners.Add(shell.Vertices[face.V0].Position);
                corners.Add(shell.Vertices[face.V1].Position);
                corners.Add(shell.Vertices[face.V2].Position);
            }
            if (corners.Count == 0)
                return 0.0;
            Box box = Box.Empty;
            foreach (Point3D corner in corners)
                box = box.Include(corner);
            return box.Size.Magnitude;
        }
    }
}
