using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// The extents of the bodies and meshes an enclosure is built around, measured in the
    /// enclosure's frame.
    /// </summary>
    internal static class EnclosureExtents
    {
        /// <summary>
        /// The points that bound the bodies and meshes in the frame's coordinates: the corners of
        /// each body's box in the frame, and each mesh vertex. One step of the progress a body or
        /// mesh.
        /// </summary>
        public static List<Point3D> GetLocalPoints(ICollection<INominalBody> bodies, ICollection<IMesh> meshes, Matrix worldToLocal, IProgressTrackerTask progressTask)
        {
            var points = new List<Point3D>();
            if (bodies != null)
            {
                foreach (INominalBody body in bodies)
                {
                    Box box = body.GetBoundingBox(worldToLocal);
                    if (!box.IsEmpty)
                    {
                        Point3D min = box.Min, max = box.Max;
                        for (int i = 0; i < 8; i++)
                            points.Add(new Point3D((i & 1) == 0 ? min.X : max.X, (i & 2) == 0 ? min.Y : max.Y, (i & 4) == 0 ? min.Z : max.Z));
                    }
                    if (progressTask != null)
                        progressTask.Step();
                }
            }
            if (meshes != null)
            {
                foreach (IMesh mesh in meshes)
                {
                    MeshDisplay display = GraphicsSceneContext.GetMeshDisplay(mesh);
                    if (display != null && display.ConnectedMesh != null)
                    {
                        Matrix masterToGlobal = mesh.MasterTransform;
                        IMeshOcc meshOcc = mesh as IMeshOcc;
                        if (meshOcc != null)
                            masterToGlobal = masterToGlobal * meshOcc.TransformFromMaster;
                        Matrix toLocal = worldToLocal * masterToGlobal;

                        double[] coordinates;
                        int[] triangles;
                        display.ConnectedMesh.IndexedMeshData(out coordinates, out triangles);
                        for (int i = 0; i + 2 < coordinates.Length; i += 3)
                            points.Add(toLocal * new Point3D(coordinates[i], coordinates[i + 1], coordinates[i + 2]));
                    }
                    if (progressTask != null)
                        progressTask.Step();
                }
            }
            return points;
        }
    }
}
