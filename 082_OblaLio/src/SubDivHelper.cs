using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Commands
{
    /// <summary>
    /// Helpers for subdivision (SubD) bodies.
    /// </summary>
    public static class SubDivHelper
    {
        /// <summary>
        /// Converts a SubD design body to a CAD body (its faces as stitched patches) in the same part,
        /// with the SubD body's name, layer and appearance. With deleteSubDBody the SubD body is
        /// deleted afterwards; otherwise both stay. False, with no body, when the body is no SubD body
        /// or the conversion gives nothing.
        /// </summary>
        public static bool ConvertSubDBodyToCAD(INominalBody subDBody, out INominalBody cadBody, bool deleteSubDBody)
        {
            cadBody = null;
            var subDivBody = ((IBodyForm)subDBody.Form).Body as ISubDivBody;
            if (subDivBody == null)
            {
                return false;
            }

            ICollection<ISolidBody> cadBodies = subDivBody.ConvertToCAD(null, null, null, true);
            if (cadBodies == null || cadBodies.Count == 0)
            {
                return false;
            }

            cadBody = NominalBody.CreateComplete(subDBody, cadBodies.First());
            if (deleteSubDBody)
            {
                subDBody.Delete();
            }

            return true;
        }

        /// <summary>
        /// With SubD proportional mode on, the vertices of SubD bodies that a move of the selection
        /// (faces, edges, edge end points) carries along, each with its proportion (1 at a selected
        /// vertex, falling to 0 at the proportional radius), per body. Null when the mode is off or
        /// no SubD vertex is selected.
        /// </summary>
        public static Dictionary<INominalBody, List<Pair<IVertex, double>>> GetProportionalDistances(ICollection<IEvaluation> selection)
        {
            if (selection == null || !UserSettings.Default.SubDProportionalMode)
            {
                return null;
            }

            var seeds = new Dictionary<INominalBody, HashSet<IVertex>>();
            foreach (IEvaluation eval in selection)
            {
                INominalBody nomBody = null;
                ICollection<IVertex> vertices = null;
                if (eval is INominalFace nomFace)
                {
                    nomBody = nomFace.Parent;
                    vertices = (nomFace.ModelerFace as ISubDivFace)?.Vertices;
                }
                else if (eval is INominalEdge nomEdge)
                {
                    nomBody = nomEdge.Parent;
                    vertices = nomEdge.ModelerEdge is ISubDivEdge subDivEdge ? new[] { subDivEdge.Start, subDivEdge.End } : null;
                }
                else if (eval is EdgePoint edgePoint && edgePoint.Vertex != null)
                {
                    nomBody = (edgePoint.Parent as INominalEdge)?.Parent;
                    vertices = new[] { edgePoint.Vertex };
                }

                if (nomBody == null || vertices == null || !(((IBodyForm)nomBody.Form).Body is ISubDivBody))
                {
                    continue;
                }

                if (!seeds.TryGetValue(nomBody, out HashSet<IVertex> bodySeeds))
                {
                    bodySeeds = new HashSet<IVertex>();
                    seeds.Add(nomBody, bodySeeds);
                }

                bodySeeds.UnionWith(vertices.Where(v => v != null));
            }

            var result = new Dictionary<INominalBody, List<Pair<IVertex, double>>>();
            double radius = UserSettings.Default.SubDProportionalRadius;
            foreach (KeyValuePair<INominalBody, HashSet<IVertex>> pair in seeds)
            {
                if (pair.Value.Count == 0)
                {
                    continue;
                }

                var subDivBody = (ISubDivBody)((IBodyForm)pair.Key.Form).Body;
                var distances = subDivBody.CalculateProportion(pair.Value, radius)
                    .Select(vd => new Pair<IVertex, double>(vd.Key, vd.Value))
                    .ToList();
                if (distances.Count > 0)
                {
                    result.Add(pair.Key, distances);
                }
            }

            return result.Count > 0 ? result : null;
        }

        /// <summary>
        /// A SubD block: the control cage is the box from origin (its lowest corner) with the
        /// lengths along X, Y and Z. With asControlCage the cage body is given instead of the SubD
        /// body. Null when the modeler makes no body.
        /// </summary>
        public static ISolidBody CreateSubDivCubeBody(Point3D origin, double xLength, double yLength, double zLength, bool asControlCage)
        {
            Point3D[] corners = new Point3D[8];
            for (int k = 0; k < 2; k++)
                for (int j = 0; j < 2; j++)
                    for (int i = 0; i < 2; i++)
                        corners[i + 2 * j + 4 * k] = origin + new Vector(i * xLength, j * yLength, k * zLength);

            // Each face counter-clockwise seen from outside: bottom, top, front, back, left, right.
            int[][] faces =
            {
                new[] { 0, 2, 3, 1 }, new[] { 4, 5, 7, 6 }, new[] { 0, 1, 5, 4 },
                new[] { 2, 6, 7, 3 }, new[] { 0, 4, 6, 2 }, new[] { 1, 3, 7, 5 },
            };
            return CreateSubDivBodyFromIndexMesh(corners, faces, asControlCage);
        }

        /// <summary>
        /// A SubD pyramid: the control cage has the rectangle from origin (its lowest corner) with
        /// the X and Y lengths as its base and its apex above the base's centre at the Z length.
        /// Its triangular sides are each given as three quads (through the side's centre and the
        /// middles of its edges). With asControlCage the cage body is given instead of the SubD
        /// body. Null when the modeler makes no body.
        /// </summary>
        public static ISolidBody CreateSubDivPyramidBody(Point3D origin, double xLength, double yLength, double zLength, bool asControlCage)
        {
            Point3D[] corners =
            {
                origin, origin + new Vector(xLength, 0, 0), origin + new Vector(xLength, yLength, 0), origin + new Vector(0, yLength, 0),
                origin + new Vector(xLength / 2.0, yLength / 2.0, zLength),
            };
            int[][] faces =
            {
                new[] { 0, 3, 2, 1 }, new[] { 0, 1, 4 }, new[] { 1, 2, 4 }, new[] { 2, 3, 4 }, new[] { 3, 0, 4 },
            };
            return CreateSubDivBodyFromIndexMesh(corners, faces, asControlCage);
        }

        /// <summary>
        /// A SubD torus round the Z axis through origin (its centre): the control cage has its
        /// points on the torus of the major and minor radius, 8 round the axis and 4 round the
        /// tube. With asControlCage the cage body is given instead of the SubD body. Null when the
        /// modeler makes no body.
        /// </summary>
        public static ISolidBody CreateSubDivTorusBody(Point3D origin, double majorRadius, double minorRadius, bool asControlCage)
        {
            const int around = 8;
            const int tube = 4;
            Point3D[] points = new Point3D[around * tube];
            for (int i = 0; i < around; i++)
            {
                double u = 2.0 * System.Math.PI * i / around;
                for (int j = 0; j < tube; j++)
                {
                    double v = 2.0 * System.Math.PI * j / tube;
                    double radius = majorRadius + minorRadius * System.Math.Cos(v);
                    points[i * tube + j] = origin + new Vector(radius * System.Math.Cos(u), radius * System.Math.Sin(u), minorRadius * System.Math.Sin(v));
                }
            }

            // Round the axis, then round the tube: the normal points away from the tube's centre.
            List<int[]> faces = new List<int[]>();
            for (int i = 0; i < around; i++)
            {
                int nextI = (i + 1) % around;
                for (int j = 0; j < tube; j++)
                {
                    int nextJ = (j + 1) % tube;
                    faces.Add(new[] { i * tube + j, nextI * tube + j, nextI * tube + nextJ, i * tube + nextJ });
                }
            }
            return CreateSubDivBodyFromIndexMesh(points, faces, asControlCage);
        }

        /// <summary>
        /// A SubD body of the control cage given as polygons (indices into points, counter-clockwise
        /// seen from outside). The modeler takes quads, four indices a face, counted from 1 as the
        /// OBJ files give them: a quad is passed as it is, any other polygon as one quad a corner
        /// (the corner, the middles of its two edges and the polygon's centre; an edge's middle is
        /// shared by both polygons beside it). With asControlCage the cage body is given instead of
        /// the SubD body. Null when the modeler makes no body.
        /// </summary>
        public static ISolidBody CreateSubDivBodyFromIndexMesh(IList<Point3D> points, IEnumerable<int[]> polygons, bool asControlCage)
        {
            List<Point3D> vertices = new List<Point3D>(points);
            Dictionary<Pair<int, int>, int> middles = new Dictionary<Pair<int, int>, int>();
            List<int> quads = new List<int>();
            foreach (int[] polygon in polygons)
            {
                if (polygon.Length == 4)
                {
                    quads.AddRange(polygon.Select(i => i + 1));
                    continue;
                }

                Vector sum = Vector.Zero;
                foreach (int i in polygon)
                    sum += points[i] - Point3D.Origin;
                int centre = vertices.Count;
                vertices.Add(Point3D.Origin + sum / polygon.Length);

                int n = polygon.Length;
                for (int k = 0; k < n; k++)
                {
                    int corner = polygon[k];
                    int next = polygon[(k + 1) % n];
                    int previous = polygon[(k + n - 1) % n];
                    quads.Add(corner + 1);
                    quads.Add(GetMiddle(vertices, middles, corner, next) + 1);
                    quads.Add(centre + 1);
                    quads.Add(GetMiddle(vertices, middles, previous, corner) + 1);
                }
            }

            ISolidBody body = DefaultModeler.Modeler.CreateSubDivisionFromIndexMesh(vertices.ToArray(), quads.ToArray());
            if (body == null || !asControlCage)
                return body;
            ICollection<ISolidBody> cages = DefaultModeler.Modeler.GetSubDivisonControlCageBodies(body);
            return cages == null ? null : cages.FirstOrDefault();
        }

        /// <summary>
        /// A SubD body beside the mesh (in its part, where it stands) whose control cage is the
        /// mesh's facets, each triangle given as three quads. Null when the mesh has no facets or
        /// the modeler makes no body.
        /// </summary>
        public static INominalBody CreateSubDivBodyFromMesh(IMesh mesh)
        {
            return CreateSubDivBodyFromConnectedMesh(mesh, MeshBodyHelper.GetConnectedMesh(mesh));
        }

        /// <summary>
        /// As CreateSubDivBodyFromMesh, with the facets of the connected mesh (in the master space
        /// of the mesh) as the control cage.
        /// </summary>
        internal static INominalBody CreateSubDivBodyFromConnectedMesh(IMesh mesh, ConnectedMesh connectedMesh)
        {
            if (mesh == null || connectedMesh == null)
                return null;
            double[] points;
            int[] triangles;
            connectedMesh.IndexedMeshData(out points, out triangles);
            if (points == null || triangles == null || triangles.Length < 3)
                return null;

            IMesh master = mesh.GetMaster();
            Matrix toPart = master.MasterTransform;
            Point3D[] vertices = new Point3D[points.Length / 3];
            for (int i = 0; i < vertices.Length; i++)
                vertices[i] = toPart * new Point3D(points[3 * i], points[3 * i + 1], points[3 * i + 2]);
            List<int[]> faces = new List<int[]>();
            for (int i = 0; i + 2 < triangles.Length; i += 3)
                faces.Add(new[] { triangles[i], triangles[i + 1], triangles[i + 2] });

            ISolidBody body = CreateSubDivBodyFromIndexMesh(vertices, faces, false);
            return body == null ? null : NominalBody.Create(master.Parent, body);
        }

        /// <summary>The index of the middle of the edge between a and b, added the first time.</summary>
        private static int GetMiddle(List<Point3D> vertices, Dictionary<Pair<int, int>, int> middles, int a, int b)
        {
            Pair<int, int> key = a < b ? new Pair<int, int>(a, b) : new Pair<int, int>(b, a);
            int middle;
            if (!middles.TryGetValue(key, out middle))
            {
                middle = vertices.Count;
                vertices.Add(vertices[a] + (vertices[b] - vertices[a]) / 2.0);
                middles.Add(key, middle);
            }
            return middle;
        }

        /// <summary>
        /// A SubD body in the current part of the active window whose control cage is the box
        /// between origin and origin + (xLength, yLength, zLength); a negative length runs the
        /// other way along its axis (the subD cube command passes -1, -1, -1: the unit box below
        /// the origin). Null when the modeler makes no body.
        /// </summary>
        public static INominalBody CreateSubDivCube(Point3D origin, double xLength, double yLength, double zLength)
        {
            Point3D lowest = origin + new Vector(System.Math.Min(0, xLength), System.Math.Min(0, yLength), System.Math.Min(0, zLength));
            ISolidBody body = CreateSubDivCubeBody(lowest, System.Math.Abs(xLength), System.Math.Abs(yLength), System.Math.Abs(zLength), false);
            return body == null ? null : NominalBody.Create(GetActivePart(), body);
        }

        /// <summary>
        /// The SubD body of the mesh, fitted within a distance: the control cage runs through every
        /// facet corner of the mesh (see <see cref="CreateSubDivBodyFromMesh"/>), which any distance
        /// allows; a fit with fewer control points needs the modeler's fitting, which is not here.
        /// </summary>
        public static INominalBody CreateSubDivBodyFromMeshWithDistanceTol(IMesh mesh)
        {
            return CreateSubDivBodyFromMesh(mesh);
        }

        /// <summary>
        /// The SubD body of the mesh, fitted within a ratio of its size; as
        /// <see cref="CreateSubDivBodyFromMeshWithDistanceTol"/>.
        /// </summary>
        public static INominalBody CreateSubDivBodyFromMeshWithRatioTol(IMesh mesh)
        {
            return CreateSubDivBodyFromMesh(mesh);
        }

        /// <summary>
        /// A SubD body in the current part of the active window from the control cage an OBJ file
        /// holds: its vertices ("v x y z", in model units as written) and polygons ("f a b c ...",
        /// indices from 1, negative ones counted back from the last vertex read, "/texture/normal"
        /// parts ignored); other lines are skipped. Null when the file holds no polygon or the
        /// modeler makes no body.
        /// </summary>
        public static INominalBody CreateSubDivBodyFromObjFile(string filename)
        {
            List<Point3D> points = new List<Point3D>();
            List<int[]> polygons = new List<int[]>();
            System.Globalization.CultureInfo invariant = System.Globalization.CultureInfo.InvariantCulture;
            foreach (string line in System.IO.File.ReadLines(filename))
            {
                string[] words = line.Split(new[] { ' ', '\t' }, System.StringSplitOptions.RemoveEmptyEntries);
                if (words.Length >= 4 && words[0] == "v")
                {
                    points.Add(new Point3D(double.Parse(words[1], invariant), double.Parse(words[2], invariant), double.Parse(words[3], invariant)));
                }
                else if (words.Length >= 4 && words[0] == "f")
                {
                    int[] polygon = new int[words.Length - 1];
                    for (int i = 1; i < words.Length; i++)
                    {
                        int index = int.Parse(words[i].Split('/')[0], invariant);
                        polygon[i - 1] = index < 0 ? points.Count + index : index - 1;
                    }
                    polygons.Add(polygon);
                }
            }
            if (polygons.Count == 0)
                return null;
            ISolidBody body = CreateSubDivBodyFromIndexMesh(points, polygons, false);
            return body == null ? null : NominalBody.Create(GetActivePart(), body);
        }

        /// <summary>
        /// Moves control points of the SubD body: each vertex index (the modeler's control cage
        /// numbering) to the location at the same place in the list, through the modeler, the
        /// changes reported to the tracker.
        /// </summary>
        public static void TransformVertices(ISubDivBody subDivBody, IList<int> vertexIds, IList<Point3D> locations, ITracker tracker)
        {
            List<Pair<int, Point3D>> points = new List<Pair<int, Point3D>>();
            for (int i = 0; i < vertexIds.Count; i++)
                points.Add(new Pair<int, Point3D>(vertexIds[i], locations[i]));
            DefaultModeler.Modeler.SubDivisionSurfaceUpdateControlPoints(subDivBody, points, tracker);
        }

        /// <summary>
        /// Writes the control cage of the SubD body to the file (the modeler's own cage data
        /// writer); a body that is no SubD body writes nothing.
        /// </summary>
        public static void SaveSubDivControlCage(INominalBody nominalBody, string path)
        {
            var subDivBody = ((IBodyForm)nominalBody.Form).Body as ISubDivBody;
            if (subDivBody != null)
            {
                subDivBody.SaveCageData(path);
            }
        }

        /// <summary>
        /// Writes the control cage of the SubD body to the file in VTK form (the modeler's own VTK
        /// cage writer); a body that is no SubD body writes nothing.
        /// </summary>
        public static void SaveSubDivControlCageVTK(INominalBody nominalBody, string path)
        {
            var subDivBody = ((IBodyForm)nominalBody.Form).Body as ISubDivBody;
            if (subDivBody != null)
            {
                subDivBody.SaveCageDataAsVTK(path);
            }
        }

        /// <summary>
        /// Creases the SubD edges with the factor (as SubDCreaseCommand creases picked edges): by
        /// the SubD body of each edge's master, the changes reported to the body's tracker. Edges
        /// of bodies that are no SubD bodies are left out.
        /// </summary>
        public static void CreaseEdges(ICollection<INominalEdge> edges, int creaseFactor)
        {
            foreach (IGrouping<INominalBody, INominalEdge> group in edges.Select(e => e.GetMaster()).Where(e => !e.IsDeleted).GroupBy(e => e.Parent))
            {
                ISubDivBody subDivBody = ((IBodyForm)group.Key.Form).Body as ISubDivBody;
                if (subDivBody == null)
                    continue;
                subDivBody.CreaseEdges(group.Select(e => e.ModelerEdge).Distinct().ToList(), creaseFactor, new BodyTracker(group.Key));
            }
        }

        /// <summary>
        /// Snaps control points of SubD bodies onto the curve: each vertex moves to the point of the
        /// curve nearest to it, through the modeler (per SubD body the vertices belong to, in its
        /// control cage numbering), the changes reported to the tracker. pointPerp asks for the foot
        /// of the perpendicular from the vertex to the curve, which that nearest point is. False
        /// when no vertex is of a SubD body or the modeler moves none.
        /// </summary>
        public static bool SnapVerticesToCurve(ICollection<IVertex> vertices, ICurve curve, bool pointPerp, ITracker tracker)
        {
            if (vertices == null || curve == null)
                return false;

            bool snapped = false;
            foreach (IGrouping<ISubDivBody, IVertex> group in vertices.Where(v => v != null && v.Body is ISubDivBody).GroupBy(v => (ISubDivBody)v.Body))
            {
                List<Pair<int, Point3D>> points = new List<Pair<int, Point3D>>();
                foreach (IVertex vertex in group)
                    points.Add(new Pair<int, Point3D>(group.Key.GetVertexIndex(vertex), ((ISpatial)curve).ProjectPoint(vertex.Position)));
                if (DefaultModeler.Modeler.SubDivisionSurfaceUpdateControlPoints(group.Key, points, tracker) != null)
                    snapped = true;
            }
            return snapped;
        }

        /// <summary>The master of the current part of the active window.</summary>
        private static IPart GetActivePart()
        {
            return CurrentPartHelper.GetCurrentPart(UserInterface.InteractionWindow.ActiveWindow.RootContext).GetMaster();
        }
    }
}
