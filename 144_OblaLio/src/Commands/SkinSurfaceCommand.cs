using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Skins a mesh with a surface bounded by curves drawn on it: the modeler fits a sheet to the
    /// mesh's facets inside the boundary curves, with the curves' start points as corners, on a grid
    /// of the sample count each way. Where a boundary curve runs along an edge of a body, the sheet
    /// meets that edge. With a smoothing tolerance above zero the mesh vertices are first drawn
    /// towards the mean of their neighbours, none further than the tolerance. The sheet becomes a
    /// body of the part; results, when given, receives it. The mesh stays.
    /// </summary>
    public sealed class SkinSurfaceCommand : WindowCommand, ICommand
    {
        private readonly IPart part;
        private readonly ICollection<ITrimmedCurve> curves;
        private readonly ICollection<INominalEdge> nomEdges;
        private readonly IMesh mesh;
        private readonly int samples;
        private readonly double smoothTolerance;
        private readonly CommandResults results;

        /// <summary>nomEdges: one a curve, the body edge the curve runs along, else null (or no list).</summary>
        public SkinSurfaceCommand(IInteractionWindow window, IPart part, ICollection<ITrimmedCurve> curves, ICollection<INominalEdge> nomEdges,
            IMesh mesh, int samples, double smoothTolerance, CommandResults results)
            : base(window)
        {
            Argument.IsNotNull("curves", curves);
            Argument.IsNotNull("mesh", mesh);
            this.part = part;
            this.curves = curves;
            this.nomEdges = nomEdges;
            this.mesh = mesh;
            this.samples = samples;
            this.smoothTolerance = smoothTolerance;
            this.results = results;
        }

        /// <summary>The body made, once the command has run.</summary>
        public INominalBody CreatedBody { get; private set; }

        public string Name
        {
            get { return "Skin Surface"; }
        }

        public void Prepare()
        {
            if (mesh.IsDeleted || curves.Count == 0 || samples < 2)
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            ConnectedMesh connectedMesh = MeshBodyHelper.GetConnectedMesh(mesh);
            if (connectedMesh == null)
                throw CommandException.Create(Name);
            double[] points;
            int[] triangles;
            connectedMesh.IndexedMeshData(out points, out triangles);
            if (points == null || points.Length < 9 || triangles == null || triangles.Length < 3)
                throw CommandException.Create(Name);

            Matrix masterToGlobal = MeshBodyHelper.GetMasterToGlobal(mesh);
            var positions = new Point3D[points.Length / 3];
            for (int i = 0; i < positions.Length; i++)
                positions[i] = masterToGlobal * new Point3D(points[3 * i], points[3 * i + 1], points[3 * i + 2]);
            if (smoothTolerance > 0)
                positions = Smooth(positions, triangles, smoothTolerance);

            List<ITrimmedCurve> boundary = curves.Where(c => c != null).ToList();
            Point3D[] corners = boundary.Select(c => c.StartPoint).ToArray();
            // Points along the boundary the sheet is trimmed to: the sample count on each curve.
            var trimPoints = new List<Point3D>();
            foreach (ITrimmedCurve curve in boundary)
            {
                for (int i = 0; i < samples; i++)
                    trimPoints.Add(curve.EvalProportion((double)i / samples).Point);
            }
            var edges = new List<IEdge>();
            var bdyCurves = new List<ITrimmedCurve>();
            if (nomEdges != null)
            {
                int index = 0;
                foreach (INominalEdge nomEdge in nomEdges)
                {
                    if (nomEdge != null && !nomEdge.IsDeleted && index < boundary.Count)
                    {
                        edges.Add(nomEdge.ModelerEdge);
                        bdyCurves.Add(boundary[index]);
                    }
                    index++;
                }
            }

            ISolidBody sheet = DefaultModeler.Modeler.CreateSheetBodyFromUntrimmedMesh(positions, triangles, corners, trimPoints.ToArray(), samples, samples,
                edges.ToArray(), new bool[edges.Count], bdyCurves.ToArray());
            IPart target = part ?? mesh.Parent;
            if (sheet == null || target == null)
                throw CommandException.Create(Name);

            INominalBody nomBody = NominalBody.Create(Occurrence.GetMaster(target), sheet);
            if (results != null)
                results.AddBodies(new List<INominalBody> { nomBody });
            CreatedBody = nomBody;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>Each vertex drawn towards the mean of its neighbours in the triangles, by at most tolerance.</summary>
        private static Point3D[] Smooth(Point3D[] positions, int[] triangles, double tolerance)
        {
            var sums = new Vector[positions.Length];
            var counts = new int[positions.Length];
            for (int i = 0; i < sums.Length; i++)
                sums[i] = Vector.Zero;
            for (int t = 0; t + 2 < triangles.Length; t += 3)
            {
                for (int k = 0; k < 3; k++)
                {
                    int a = triangles[t + k];
                    int b = triangles[t + (k + 1) % 3];
                    sums[a] += positions[b] - Point3D.Origin;
                    counts[a]++;
                    sums[b] += positions[a] - Point3D.Origin;
                    counts[b]++;
                }
            }
            var smoothed = new Point3D[positions.Length];
            for (int i = 0; i < positions.Length; i++)
            {
                if (counts[i] == 0)
                {
                    smoothed[i] = positions[i];
                    continue;
                }
                Vector move = (Point3D.Origin + sums[i] / counts[i]) - positions[i];
                if (move.Magnitude > tolerance)
                    move = move * (tolerance / move.Magnitude);
                smoothed[i] = positions[i] + move;
            }
            return smoothed;
        }
    }
}
