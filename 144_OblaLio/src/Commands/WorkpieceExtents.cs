using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
    /// <summary>
    /// The extents of the bodies and faces a workpiece is built around, measured in the workpiece's
    /// frame.
    /// </summary>
    internal static class WorkpieceExtents
    {
        /// <summary>
        /// The corners of each body's and each face's box in the frame's coordinates (the bodies as
        /// an enclosure measures them). One step of the progress a body or face.
        /// </summary>
        public static List<Point3D> GetLocalPoints(ICollection<INominalBody> bodies, ICollection<INominalFace> faces, Matrix worldToLocal, IProgressTrackerTask progressTask)
        {
            List<Point3D> points = EnclosureExtents.GetLocalPoints(bodies, null, worldToLocal, progressTask);
            if (faces != null)
            {
                foreach (INominalFace face in faces)
                {
                    Box box = face.GetBoundingBox(worldToLocal);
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
            return points;
        }
    }
}
