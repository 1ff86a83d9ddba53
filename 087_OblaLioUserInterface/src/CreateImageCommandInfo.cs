using System;
using DxWrapper;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// An image about to be placed (the insert tool's preview, the projected-area preview): its encoded
    /// picture, the textured triangles it is drawn on, how opaque it is drawn, and, once placed on a face,
    /// the wrap data that lays it on that face. The texture is made from the picture on first draw.
    /// </summary>
    public class CreateImageCommandInfo
    {
        public byte[] image;
        public int[] colorKeys;
        public bool isVideo;
        public Texture texture;
        public float transparency;
        public double width;
        public double height;
        public Point3DTextured[] points;
        public RefImageWrapData wrapData;
        public Frame frame;
        public IEvaluation parent;

        /// <summary>
        /// The picture drawn on a list of textured triangles: the first side of the first triangle runs
        /// along the image's width, the second side along its height.
        /// </summary>
        public CreateImageCommandInfo(byte[] image, Point3DTextured[] points, float transparency)
        {
            this.image = image;
            this.points = points;
            this.transparency = transparency;
            if (points != null && points.Length >= 3)
            {
                width = Distance(points[0], points[1]);
                height = Distance(points[1], points[2]);
            }
        }

        private static double Distance(Point3DTextured a, Point3DTextured b)
        {
            double dx = b.X - a.X, dy = b.Y - a.Y, dz = b.Z - a.Z;
            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }
    }
}
