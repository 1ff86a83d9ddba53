using System;
using System.Reflection;
using OblaLio.Geometry;
using OblaLio.Modeler;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A face placed away from its master (TransformedFace) answers
    /// containment for the point in its master's space, compares with a plain surface and with
    /// another placed face in the right frame, and gives the points where it meets a surface once
    /// placed.
    /// </summary>
    public class TransformedFaceTests
    {
        /// <summary>A master face over the plane <paramref name="plane"/>, with the given priority.</summary>
        static IFace FaceOn(Plane plane, int priority, Func<MethodInfo, object[], object> more = null)
        {
            return Fake.Of<IFace>((m, a) =>
            {
                switch (m.Name)
                {
                    case "get_Priority": return priority;
                    case "get_SurfaceType": return plane.SurfaceType;
                    case "SurfaceCreateTransformedCopy": return plane.SurfaceCreateTransformedCopy((Matrix)a[0]);
                    case "GetGeometry": return plane;
                    case "ProjectPointToSurface": return plane.ProjectPointToSurface((Point3D)a[0]);
                    default: return more?.Invoke(m, a);
                }
            });
        }

        [Fact]
        public void APlacedFaceAnswersContainmentForThePointInItsMastersSpace()
        {
            var asked = new Point3D[1];
            var master = Fake.Of<IFace>((m, a) =>
            {
                if (m.Name == "GetContainment")
                    asked[0] = (Point3D)a[0];
                return null;
            });

            new TransformedFace(master, Matrix.CreateTranslation(10, 0, 0)).GetContainment(new Point3D(11, 0, 0));

            Assert.Equal(new Point3D(1, 0, 0), asked[0]);
        }

        [Fact]
        public void APlacedFaceMatchesThePlaneItLiesOn()
        {
            var face = new TransformedFace(FaceOn(new Plane(Point3D.Origin, Direction.DirZ), 1), Matrix.CreateTranslation(0, 0, 5));

            Assert.Equal(GeometryComparison.Equal, face.CompareGeometry(new Plane(new Point3D(0, 0, 5), Direction.DirZ)));
        }

        [Fact]
        public void TwoFacesPlacedOnTheSamePlaneMatch()
        {
            // Both faces lie on the world plane y = 5: one a master turned a quarter about Z, the
            // other a master moved along Y.
            var world = new Plane(new Point3D(0, 5, 0), Direction.DirY);
            Matrix turn = Matrix.CreateRotation(Direction.DirY, -Direction.DirX);
            Matrix shift = Matrix.CreateTranslation(0, 5, 0);
            var turned = new TransformedFace(FaceOn((Plane)world.CreateTransformedCopy(turn.Inverse), 0), turn);
            var shifted = new TransformedFace(FaceOn((Plane)world.CreateTransformedCopy(shift.Inverse), 1), shift);

            Assert.Equal(GeometryComparison.Equal, turned.CompareGeometry(shifted));
        }

        [Fact]
        public void APlacedFaceMeetsASurfaceWhereBothLie()
        {
            var masterPlane = new Plane(Point3D.Origin, Direction.DirZ);
            var master = FaceOn(masterPlane, 1, (m, a) =>
            {
                if (m.Name != "IntersectSurface")
                    return null;
                // The master meets the surface, moved into its space, along x = 1.
                var found = new SurfaceSurfaceIntersection(masterPlane, (ISurface)a[0]);
                found.AddPoint(new Point3D(1, 2, 0));
                return found;
            });
            var face = new TransformedFace(master, Matrix.CreateTranslation(0, 0, 5));

            ISurfaceSurfaceIntersection meeting = face.IntersectSurface(new Plane(new Point3D(1, 0, 0), Direction.DirX));

            foreach (ISurfaceSurfaceIntPoint point in meeting.IntersectionPoints)
            {
                Assert.Equal(new Point3D(1, 2, 5), point.First.Point);
                Assert.Equal(new Point3D(1, 2, 5), point.Second.Point);
            }
            Assert.Single(meeting.IntersectionPoints);
        }
    }
}
