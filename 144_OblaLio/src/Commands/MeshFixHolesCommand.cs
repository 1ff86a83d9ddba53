using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Fills the holes of meshes whose boundary loops are picked (edge loops, or boundary edges
    /// standing for their loops): patched or capped, the loops of a mesh together or each
    /// separately (MeshBodyHelper.FillOption1/FillOption2). Each mesh filled is replaced by a new
    /// mesh holding its facets and the fill.
    /// </summary>
    public sealed class MeshFixHolesCommand : FixCommand
    {
        private readonly ICollection<IMeshPoint> meshPoints;
        private readonly MeshBodyHelper.FillOption1 fillOption1;
        private readonly MeshBodyHelper.FillOption2 fillOption2;
        private readonly IList<ITrimmedCurve> guideCurves;
        private readonly IProgressTrackerTask progressTracker;

        /// <summary>Fills the holes of the loops the picked mesh points give.</summary>
        public MeshFixHolesCommand(IInteractionWindow window, ICollection<SelectionPoint> selectionPoints, MeshBodyHelper.FillOption1 fillOption1,
            MeshBodyHelper.FillOption2 fillOption2, IList<ITrimmedCurve> guideCurves, IProgressTrackerTask progressTracker)
            : this(window, SelectionPoint.Evaluations(selectionPoints ?? new List<SelectionPoint>()).OfType<IMeshPoint>().ToList(), fillOption1, fillOption2, guideCurves, progressTracker)
        {
        }

        /// <summary>
        /// Fills the holes of the loops the mesh points give. The guide curves (in the master space
        /// of the mesh) go to the fill; progressTracker, when given, is stepped once a loop.
        /// </summary>
        public MeshFixHolesCommand(IInteractionWindow window, ICollection<IMeshPoint> meshPoints, MeshBodyHelper.FillOption1 fillOption1,
            MeshBodyHelper.FillOption2 fillOption2, IList<ITrimmedCurve> guideCurves, IProgressTrackerTask progressTracker)
            : base(window)
        {
            this.meshPoints = meshPoints ?? new List<IMeshPoint>();
            this.fillOption1 = fillOption1;
            this.fillOption2 = fillOption2;
            this.guideCurves = guideCurves ?? new List<ITrimmedCurve>();
            this.progressTracker = progressTracker;
            FilledMeshes = new List<IMesh>();
        }

        /// <summary>The problem areas left out of the fill, each as its selection points (recorded for replay).</summary>
        public ICollection<ICollection<SelectionPoint>> SelectionPoints { get; set; }

        /// <summary>The meshes made in place of the meshes filled, once the command has run.</summary>
        public ICollection<IMesh> FilledMeshes { get; private set; }

        public override string NameSingular
        {
            get { return "Fill Hole"; }
        }

        public override string NamePlural
        {
            get { return "Fill Holes"; }
        }

        public override string ProgressMessage
        {
            get { return "Filling holes"; }
        }

        public override void Apply()
        {
            // Boundary edges picked stand for the loops through them.
            List<IMeshPoint> loops = meshPoints.Where(p => !p.IsDeleted && p.Code == MeshPointCode.MeshEdgeLoop).ToList();
            ICollection<IMeshPoint> edgeLoops;
            if (MeshBodyHelper.GetBoundaryLoopFromSelection(meshPoints.Where(p => !p.IsDeleted && p.Code != MeshPointCode.MeshEdgeLoop).ToList(), out edgeLoops))
                loops.AddRange(edgeLoops);

            foreach (IGrouping<IMesh, IMeshPoint> group in loops.Where(p => p.Parent != null).GroupBy(p => p.Parent))
            {
                ConnectedMesh connectedMesh = MeshBodyHelper.GetConnectedMesh(group.Key);
                if (connectedMesh == null)
                    continue;

                IList<int[]> edges = group.Select(p => p.MeshHitInfoInternal.Edges).Where(e => e != null && e.Length >= 3).ToList();
                IList<double> vertices = null;
                IList<IList<int>> indices = null;
                if (!connectedMesh.FillHoles2A(edges, guideCurves, fillOption1 == MeshBodyHelper.FillOption1.Cap,
                        fillOption2 != MeshBodyHelper.FillOption2.Together, ref vertices, ref indices, progressTracker))
                    continue;

                ConnectedMesh filled = AddFacets(connectedMesh, vertices, indices);
                if (filled != null)
                    FilledMeshes.Add(MeshBodyHelper.ReplaceMesh(group.Key, filled));
            }
        }

        /// <summary>
        /// A connected mesh of the facets of the mesh and the new facets (corners into vertices, x,
        /// y, z a vertex).
        /// </summary>
        private static ConnectedMesh AddFacets(ConnectedMesh connectedMesh, IList<double> vertices, IList<IList<int>> indices)
        {
            double[] coordinates;
            int[] triangles;
            connectedMesh.IndexedMeshData(out coordinates, out triangles);

            List<Point3D> corners = new List<Point3D>(triangles.Length);
            foreach (int corner in triangles)
                corners.Add(new Point3D(coordinates[3 * corner], coordinates[3 * corner + 1], coordinates[3 * corner + 2]));
            foreach (IList<int> region in indices)
            {
                foreach (int corner in region)
                    corners.Add(new Point3D(vertices[3 * corner], vertices[3 * corner + 1], vertices[3 * corner + 2]));
            }
            return corners.Count == 0 ? null : ConnectedMesh.Create(corners.ToArray());
        }
    }
}
