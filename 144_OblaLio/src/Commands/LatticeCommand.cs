using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Turns the selected bodies (or the bodies of the selected faces) into lattice-filled shells for
    /// additive manufacturing: each body becomes a faceted shell, its walls of the shell thickness
    /// inward, its hollow filled with a cube lattice of the inner lattice density (the cell side) and
    /// struts of the lattice radius (MeshShellCommand); a tetrahedral lattice of the body's volume,
    /// its cells of the tetrahedral lattice density, struts of the lattice radius, is made beside it
    /// as a mesh of the same part.
    /// </summary>
    public sealed class LatticeCommand : WindowCommand, ICommand
    {
        private readonly double latticeRadius;
        private readonly double shellThickness;
        private readonly double innerLatticeDensity;
        private readonly double tetLatticeDensity;

        public LatticeCommand(IInteractionWindow window, double latticeRadius, double shellThickness, double innerLatticeDensity, double tetLatticeDensity)
            : base(window)
        {
            this.latticeRadius = latticeRadius;
            this.shellThickness = shellThickness;
            this.innerLatticeDensity = innerLatticeDensity;
            this.tetLatticeDensity = tetLatticeDensity;
            ResultMeshes = new List<IMesh>();
        }

        /// <summary>The shells and the tetrahedral lattices made, once the command has run.</summary>
        public ICollection<IMesh> ResultMeshes { get; private set; }

        public string Name
        {
            get { return "Lattice"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<INominalBody> bodies = new List<INominalBody>();
            foreach (IEvaluation item in Window.RootContext.Selection)
            {
                INominalBody body = item as INominalBody ?? (item is INominalFace ? ((INominalFace)item).Parent : null);
                if (body != null && !body.IsDeleted && ThinHelper.CanShell(body) && !bodies.Contains(body))
                    bodies.Add(body);
            }
            if (bodies.Count == 0)
                throw CommandException.Create(Name);

            // The tetrahedral lattices are made from the bodies before the shells take their place.
            var tetLattices = new List<IMesh>();
            if (tetLatticeDensity > 0.0 && latticeRadius > 0.0)
            {
                foreach (INominalBody body in bodies)
                {
                    IMesh tetLattice = CreateTetLattice(body);
                    if (tetLattice != null)
                        tetLattices.Add(tetLattice);
                }
            }

            var shell = new MeshShellCommand(Window, bodies.Cast<IEvaluation>().ToList(), null, -shellThickness, innerLatticeDensity, 2.0 * latticeRadius, 0.0,
                MeshInfillType.RegularCube, false, null, false, false, true);
            shell.Apply();
            if (shell.ResultMeshes.Count == 0)
                throw CommandException.Create(Name);
            foreach (IMesh mesh in shell.ResultMeshes)
                ResultMeshes.Add(mesh);
            foreach (IMesh mesh in tetLattices)
                ResultMeshes.Add(mesh);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// The struts of the edges of the tetrahedra that fill the body (cells of the tetrahedral
        /// lattice density), as a mesh in the body's part; null when the body can't be faceted or
        /// filled.
        /// </summary>
        private IMesh CreateTetLattice(INominalBody body)
        {
            INominalBody master = Occurrence.GetMaster(body);
            List<Point3D> vertices = new List<Point3D>();
            List<int> indices = new List<int>();
            if (!DefaultModeler.Modeler.IndexMeshForBody(master.Form.Body, new TessellationInfo(Accuracy.LinearResolution * 10.0, 15.0, 0.0, 0.0),
                    vertices, indices, new List<int>(), new List<List<int>>()) || indices.Count == 0)
                return null;
            ConnectedMesh bodyMesh = ConnectedMesh.Create(indices.Select(i => vertices[i]).ToArray());
            int inside = 0;
            ConnectedMesh tets = bodyMesh.CreateTetMesh(tetLatticeDensity, false, ref inside);
            if (tets == null)
                return null;
            var points = new List<Point3D>();
            int edgeCount = tets.EdgeCount();
            for (int edge = 0; edge < edgeCount; edge++)
            {
                points.Add(tets.Vertices[tets.FacetBodyEdgeStartVertexIndex(edge)].Position);
                points.Add(tets.Vertices[tets.FacetBodyEdgeEndVertexIndex(edge)].Position);
            }
            IMesh created = MeshBodyHelper.CreateMeshFromLattice(master.Parent, points.ToArray(), latticeRadius);
            return created == null ? null : Occurrence.GetEquivalentOccurrence<IMesh>(body, created);
        }
    }
}
