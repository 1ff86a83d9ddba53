using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Finds the overhanging facets of meshes for additive manufacturing: the facets facing down
    /// against the build direction within the overhang angle of it (ConnectedMesh.FindOverhangingTriangles).
    /// Groups of touching overhang facets whose area is under the small-area limit are left out (a
    /// limit of zero keeps all). The overhangs are shown (the facets, in red, into tempMeshes). With
    /// minimizeOverhangs each mesh is first turned so that the up direction giving the fewest
    /// overhangs becomes the build direction; with createSelection the overhang facets of each mesh
    /// become the selection; with createSupports a support strut is made from the centre of each
    /// overhang facet straight down to the bottom of the mesh.
    /// </summary>
    public sealed class MeshOverhangCommand : WindowCommand, ICommand
    {
        /// <summary>The colour the overhang facets are shown in.</summary>
        internal static readonly Color OverhangColor = Color.Red;

        private readonly ICollection<IEvaluation> targets;
        private readonly double angle;
        private readonly Direction direction;
        private readonly double minimumArea;
        private readonly bool createSelection;
        private readonly bool minimizeOverhangs;
        private readonly bool createSupports;
        private readonly ICollection<Pair<BodyDisplay, Color>> tempMeshes;

        public MeshOverhangCommand(IInteractionWindow window, ICollection<IEvaluation> targets, double angle, Direction direction, double minimumArea,
            bool createSelection, bool minimizeOverhangs, bool createSupports, ICollection<Pair<BodyDisplay, Color>> tempMeshes)
            : base(window)
        {
            Argument.IsNotNull("targets", targets);
            this.targets = targets.ToList();
            this.angle = angle;
            this.direction = direction;
            this.minimumArea = minimumArea;
            this.createSelection = createSelection;
            this.minimizeOverhangs = minimizeOverhangs;
            this.createSupports = createSupports;
            this.tempMeshes = tempMeshes ?? new List<Pair<BodyDisplay, Color>>();
        }

        /// <summary>The overhang facets found, each as a mesh point of its mesh, once the command has run.</summary>
        public ICollection<IMeshPoint> OverhangFacets { get; private set; }

        /// <summary>The support meshes made, once the command has run.</summary>
        public ICollection<IMesh> Supports { get; private set; }

        public string Name
        {
            get { return "Overhang Analysis"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            OverhangFacets = new List<IMeshPoint>();
            Supports = new List<IMesh>();
            foreach (IMesh target in targets.OfType<IMesh>().Where(m => !m.IsDeleted).ToList())
            {
                IMesh mesh = target;
                ConnectedMesh connectedMesh = MeshBodyHelper.GetConnectedMesh(mesh);
                if (connectedMesh == null || connectedMesh.FaceCount() == 0)
                    continue;
                Matrix toGlobal = MeshBodyHelper.GetMasterToGlobal(mesh);
                Direction up = toGlobal.Inverse * direction;

                if (minimizeOverhangs)
                {
                    Direction best = connectedMesh.FindMinimumOverhangingTrianglesUpDirection(angle);
                    if (!best.IsZero && best != up)
                    {
                        connectedMesh.ComputeBoundingBox();
                        Point3D center = connectedMesh.BoundingBox.Center;
                        Matrix turn = Matrix.CreateTranslation(center.Vector) * AngleHelper.CreateRotation(best, up) * Matrix.CreateTranslation(-center.Vector);
                        ConnectedMesh turned = connectedMesh.GetCopy(turn);
                        mesh = MeshBodyHelper.ReplaceMesh(mesh, turned);
                        connectedMesh = MeshBodyHelper.GetConnectedMesh(mesh) ?? turned;
                    }
                }

                int[] overhanging = connectedMesh.FindOverhangingTriangles(angle, up) ?? new int[0];
                List<int> facets = FilterSmallAreas(connectedMesh, overhanging, minimumArea);
                if (facets.Count == 0)
                    continue;

                BodyDisplay display = CreateFacetDisplay(connectedMesh, facets, toGlobal);
                if (display != null)
                    tempMeshes.Add(new Pair<BodyDisplay, Color>(display, OverhangColor));

                IMeshPoint master = MeshPoint.Create(mesh, facets.ToArray());
                if (master != null)
                    OverhangFacets.Add(Occurrence.GetEquivalentOccurrence<IMeshPoint>(mesh, master));

                if (createSupports)
                {
                    IMesh support = CreateSupports(mesh, connectedMesh, facets, up);
                    if (support != null)
                        Supports.Add(support);
                }
            }

            if (createSelection && OverhangFacets.Count > 0)
                Window.RootContext.Selection = OverhangFacets.Cast<IEvaluation>().ToList();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// The facets left when the groups of touching facets (sharing a vertex) whose area is under
        /// minimumArea are taken out; all of them when minimumArea is not positive.
        /// </summary>
        internal static List<int> FilterSmallAreas(ConnectedMesh connectedMesh, IList<int> facets, double minimumArea)
        {
            if (minimumArea <= 0.0)
                return new List<int>(facets);
            var parent = new Dictionary<int, int>();
            Func<int, int> find = null;
            find = v =>
            {
                int p;
                if (!parent.TryGetValue(v, out p) || p == v)
                    return v;
                int root = find(p);
                parent[v] = root;
                return root;
            };
            var facetVertices = new Dictionary<int, int[]>();
            foreach (int facet in facets)
            {
                ConnectedMeshFace face = connectedMesh.Faces[facet];
                int[] corners = { face.V0, face.V1, face.V2 };
                facetVertices[facet] = corners;
                foreach (int corner in corners)
                {
                    if (!parent.ContainsKey(corner))
                        parent[corner] = corner;
                }
                int a = find(corners[0]);
                foreach (int corner in corners.Skip(1))
                {
                    int b = find(corner);
                    if (a != b)
                        parent[b] = a;
                }
            }
            var areas = new Dictionary<int, double>();
            foreach (KeyValuePair<int, int[]> facet in facetVertices)
            {
                int root = find(facet.Value[0]);
                double area;
                areas.TryGetValue(root, out area);
                areas[root] = area + FacetArea(connectedMesh, facet.Value);
            }
            return facets.Where(f => areas[find(facetVertices[f][0])] >= minimumArea).ToList();
        }

        internal static double FacetArea(ConnectedMesh connectedMesh, int[] corners)
        {
            Point3D p0 = connectedMesh.Vertices[corners[0]].Position;
            Point3D p1 = connectedMesh.Vertices[corners[1]].Position;
            Point3D p2 = connectedMesh.Vertices[corners[2]].Position;
            return Vector.Cross(p1 - p0, p2 - p0).Magnitude / 2.0;
        }

        /// <summary>A display of the facets, placed in the world by toGlobal; null when there are none.</summary>
        internal static BodyDisplay CreateFacetDisplay(ConnectedMesh connectedMesh, ICollection<int> facets, Matrix toGlobal)
        {
            if (facets.Count == 0)
                return null;
            var positions = new Point3D[facets.Count * 3];
            var normals = new Direction[facets.Count];
            int i = 0;
            foreach (int facet in facets)
            {
                ConnectedMeshFace face = connectedMesh.Faces[facet];
                positions[3 * i] = toGlobal * connectedMesh.Vertices[face.V0].Position;
                positions[3 * i + 1] = toGlobal * connectedMesh.Vertices[face.V1].Position;
                positions[3 * i + 2] = toGlobal * connectedMesh.Vertices[face.V2].Position;
                normals[i] = toGlobal * face.Normal;
                i++;
            }
            BodyDisplay display = BodyDisplay.CreateBodyDisplay(false);
            display.ReadFacets(positions, normals, 1.0d);
            return display;
        }

        /// <summary>
        /// A mesh of support struts, one from the centre of each facet down (against up) to the
        /// lowest level of the mesh, each a tenth of the mesh's size across at most; null when
        /// no strut is long enough to make.
        /// </summary>
        private static IMesh CreateSupports(IMesh mesh, ConnectedMesh connectedMesh, ICollection<int> facets, Direction up)
        {
            connectedMesh.ComputeBoundingBox();
            Box box = connectedMesh.BoundingBox;
            double bottom = box.Corners.Min(c => Vector.Dot(c.Vector, up.UnitVector));
            var points = new List<Point3D>();
            double smallestFacet = double.MaxValue;
            foreach (int facet in facets)
            {
                Point3D centroid = connectedMesh.FacetCentroid(facet);
                double height = Vector.Dot(centroid.Vector, up.UnitVector) - bottom;
                if (height <= Accuracy.LinearResolution)
                    continue;
                ConnectedMeshFace face = connectedMesh.Faces[facet];
                smallestFacet = Math.Min(smallestFacet, FacetArea(connectedMesh, new[] { face.V0, face.V1, face.V2 }));
                points.Add(centroid);
                points.Add(centroid - height * up.UnitVector);
            }
            if (points.Count == 0)
                return null;
            double radius = Math.Min(Math.Sqrt(smallestFacet) / 2.0, box.Size.Magnitude / 20.0);
            Matrix toGlobal = MeshBodyHelper.GetMasterToGlobal(mesh);
            IMesh master = mesh.GetMaster();
            Point3D[] placed = points.Select(p => master.MasterTransform * p).ToArray();
            IMesh created = MeshBodyHelper.CreateMeshFromLattice(master.Parent, placed, radius);
            return created == null ? null : Occurrence.GetEquivalentOccurrence<IMesh>(mesh, created);
        }
    }
}
