using System;
using System.Reflection;
using System.Runtime.Serialization;
using OblaLio.Core;
using OblaLio.Geometry;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The world origin plane that a face or edge click of the orient body
    /// tool snaps the body to (144 OrientBodyToWorldOriginToolHandler, internal, reached by name), which must be the
    /// plane the preview shows.
    /// </summary>
    public class OrientBodyToWorldOriginTests
    {
        [Fact]
        public void TheFirstClickSnapsToThePlaneThePreviewShows()
        {
            Type type = typeof(Bootstrapper).Assembly.GetType("OblaLio.UserInterface.OrientBodyToWorldOriginToolHandler", true);
            // The handler needs a window only to be made; the planes are those its constructor sets.
            object handler = FormatterServices.GetUninitializedObject(type);
            type.GetField("worldOriginPlanes", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(handler, new[]
            {
                PlaneFactory.CreatePlane(new Point3D(0, 0, 0), new Direction(0, 0, 1)),
                PlaneFactory.CreatePlane(new Point3D(0, 0, 0), new Direction(0, -1, 0)),
                PlaneFactory.CreatePlane(new Point3D(0, 0, 0), new Direction(1, 0, 0))
            });
            MethodInfo nextPlane = type.GetMethod("GetNextWorldOriginPlane", BindingFlags.Instance | BindingFlags.NonPublic);
            PropertyInfo shownPlane = type.GetProperty("CurrentWorldOriginPlane");

            for (int click = 0; click < 4; click++)
            {
                object shown = shownPlane.GetValue(handler);

                Assert.Same(shown, nextPlane.Invoke(handler, null));
            }
        }
    }
}
