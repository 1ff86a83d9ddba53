using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// The blocking tests: each test builds its shape in the part (Blocking.Test1 a cylinder, 2 a
    /// box, 3 a box with a hole, 4 a disk, 5 a rectangle, 6 a rectangle with a hole, 7 a board, 8
    /// the box as facets, 9 two boxes sharing a face, 10 a pipe junction, 11 a bike wheel hub),
    /// blocks it as the blocking tool does (multizone, 2D for sheets) and passes when the blocking
    /// is made and has a block mesh.
    /// </summary>
    public static class BlkTestingHelper
    {
        /// <summary>
        /// Runs one test in the part. createLogFile asks the blocking for its log file; keepGeometry
        /// keeps the shape and its blocking afterwards (else both are deleted); silent reports
        /// nothing (else the test's result goes to the status bar).
        /// </summary>
        public static bool RunTest(IPart part, string testName, bool createLogFile, bool keepGeometry, bool silent)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (part == null || window == null)
                return false;

            IPart master = Occurrence.GetMaster(part);
            List<INominalBody> bodies = new List<INominalBody>();
            List<IMesh> meshes = new List<IMesh>();
            IBlocking blocking = null;
            bool passed = false;
            try
            {
                bool isSheet;
                ICollection<ISolidBody> shapes = CreateShapes(testName, out isSheet);
                if (shapes == null || shapes.Count == 0 || shapes.Any(s => s == null))
                    return Report(testName, false, silent);

                if (testName == "Blocking.Test8")
                {
                    foreach (ISolidBody shape in shapes)
                    {
                        IMesh mesh = CreateFacets(master, shape);
                        if (mesh == null)
                            return Report(testName, false, silent);
                        meshes.Add(mesh);
                    }
                }
                else
                {
                    foreach (ISolidBody shape in shapes)
                        bodies.Add(NominalBody.Create(master, shape));
                }

                CreateBlockingCommand command = new CreateBlockingCommand(window, bodies, meshes, null, null,
                    isSheet ? BlockingInitType.MultiZone2D : BlockingInitType.MultiZone, MappingType.None, false, createLogFile, null);
                command.Prepare();
                command.Apply();
                command.Complete();
                blocking = command.CreatedBlocking;

                IBlockModeler blockModeler = BlockingHelper.GetBlockModeler(window);
                passed = blocking != null && blockModeler != null && blockModeler.HasBlockMesh();
            }
            catch (Exception)
            {
                passed = false;
            }
            finally
            {
                if (!keepGeometry)
                {
                    if (blocking != null && !blocking.IsDeleted)
                        blocking.Delete();
                    foreach (INominalBody body in bodies.Where(b => !b.IsDeleted))
                        body.Delete();
                    foreach (IMesh mesh in meshes.Where(m => !m.IsDeleted))
                        mesh.Delete();
                }
            }
            return Report(testName, passed, silent);
        }

        static bool Report(string testName, bool passed, bool silent)
        {
            if (!silent)
                Session.Current.StatusQueue.ReportStatus("\"" + testName + "\" " + (passed ? "passed." : "failed."),
                    passed ? StatusMessageType.Information : StatusMessageType.Error);
            return passed;
        }

        // The shapes, in metres: a size a blocking of a few blocks covers.
        static ICollection<ISolidBody> CreateShapes(string testName, out bool isSheet)
        {
            isSheet = false;
            Point3D origin = Point3D.Origin;
            switch (testName)
            {
                case "Blocking.Test1":
                    return new[] { Extrude(new[] { CircleCurve(origin, Direction.DirZ, 0.01) }, origin, Direction.DirZ, 0.04) };
                case "Blocking.Test2":
                    return new[] { Box(origin, 0.04, 0.02, 0.01) };
                case "Blocking.Test3":
                    return new[] { Extrude(Rectangle(origin, 0.04, 0.04).Concat(new[] { CircleCurve(origin, Direction.DirZ, 0.008) }).ToList(), origin, Direction.DirZ, 0.01) };
                case "Blocking.Test4":
                    return new[] { Extrude(new[] { CircleCurve(origin, Direction.DirZ, 0.02) }, origin, Direction.DirZ, 0.002) };
                case "Blocking.Test5":
                    isSheet = true;
                    return new[] { ClippingHelper.CreateTrimmedSheet(new Plane(origin, Direction.DirZ), Rectangle(origin, 0.04, 0.02)) };
                case "Blocking.Test6":
                    isSheet = true;
                    return new[] { ClippingHelper.CreateTrimmedSheet(new Plane(origin, Direction.DirZ), Rectangle(origin, 0.04, 0.04).Concat(new[] { CircleCurve(origin, Direction.DirZ, 0.008) }).ToList()) };
                case "Blocking.Test7":
                    return new[] { Box(origin, 0.1, 0.06, 0.0016) };
                case "Blocking.Test8":
                    return new[] { Box(origin, 0.04, 0.02, 0.01) };
                case "Blocking.Test9":
                    return new[] { Box(new Point3D(-0.01, 0, 0), 0.02, 0.02, 0.02), Box(new Point3D(0.01, 0, 0), 0.02, 0.02, 0.02) };
                case "Blocking.Test10":
                    // A main pipe along X and a branch along Y from its middle.
                    return new[]
                    {
                        Pipe(new Point3D(-0.04, 0, 0), Direction.DirX, 0.01, 0.008, 0.08),
                        Pipe(origin, Direction.DirY, 0.006, 0.005, 0.04)
                    };
                case "Blocking.Test11":
                    // The hub shell along Z with a spoke flange near each end.
                    return new[]
                    {
                        Pipe(new Point3D(0, 0, -0.05), Direction.DirZ, 0.012, 0.006, 0.1),
                        Pipe(new Point3D(0, 0, -0.035), Direction.DirZ, 0.03, 0.012, 0.003),
                        Pipe(new Point3D(0, 0, 0.032), Direction.DirZ, 0.03, 0.012, 0.003)
                    };
                default:
                    return null;
            }
        }

        static ITrimmedCurve CircleCurve(Point3D center, Direction normal, double radius)
        {
            return TrimmedCurve.Create(new Circle(center, normal, radius), Circle.CircleParameterization.Range);
        }

        // A rectangle in the XY plane centred on center.
        static List<ITrimmedCurve> Rectangle(Point3D center, double sizeX, double sizeY)
        {
            Point3D p0 = new Point3D(center.X - sizeX / 2, center.Y - sizeY / 2, center.Z);
            Point3D p1 = new Point3D(center.X + sizeX / 2, center.Y - sizeY / 2, center.Z);
            Point3D p2 = new Point3D(center.X + sizeX / 2, center.Y + sizeY / 2, center.Z);
            Point3D p3 = new Point3D(center.X - sizeX / 2, center.Y + sizeY / 2, center.Z);
            return new List<ITrimmedCurve> { new LineSegment(p0, p1), new LineSegment(p1, p2), new LineSegment(p2, p3), new LineSegment(p3, p0) };
        }

        static ISolidBody Box(Point3D center, double sizeX, double sizeY, double sizeZ)
        {
            return Extrude(Rectangle(center, sizeX, sizeY), center, Direction.DirZ, sizeZ);
        }

        static ISolidBody Pipe(Point3D start, Direction axis, double outerRadius, double innerRadius, double length)
        {
            return Extrude(new[] { CircleCurve(start, axis, outerRadius), CircleCurve(start, axis, innerRadius) }, start, axis, length);
        }

        static ISolidBody Extrude(ICollection<ITrimmedCurve> profile, Point3D start, Direction direction, double length)
        {
            IModel model = DefaultModeler.Modeler.CreateModel();
            return model.ExtrudeSketch(new List<ITrimmedCurve> { new LineSegment(start, start + length * direction) }, profile);
        }

        static IMesh CreateFacets(IPart part, ISolidBody shape)
        {
            TessellationInfo tessellationInfo = new TessellationInfo(GraphicsSceneContext.TessellationQuality, UserSettings.Default.MultiThreadedFaceting);
            List<Point3D> vertices = new List<Point3D>();
            List<int> indices = new List<int>();
            if (!DefaultModeler.Modeler.IndexMeshForBody(shape, tessellationInfo, vertices, indices, new List<int>(), new List<List<int>>()) || indices.Count == 0)
                return null;
            return GraphicsSceneContext.CreateMesh(part, ConnectedMesh.Create(indices.Select(i => vertices[i]).ToArray()));
        }
    }
}
