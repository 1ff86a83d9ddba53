using System;
using System.IO;
using DxWrapper;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// An image about to be placed (the insert tool's preview, the projected-area preview): its encoded
    /// picture, the textured triangles it is drawn on, how opaque it is drawn, and, once placed on a face,
    /// the wrap data that lays it on that face. The texture is made from the picture on first draw.
    /// </summary>
    public class CreateImageCommandInfo : CreateImageCommandInfoInternal
    {
        public byte[] image;
        public string imageFile;
        public string caption;
        public Point3D anchor;
        public int[] colorKeys;
        public bool isVideo;
        public Texture texture;
        public float transparency;
        public double width;
        public double height;
        public Point3DTextured[] points;
        public OblaLio.Geometry.Box box;
        public RefImageWrapData wrapData;
        public Frame frame;
        public IEvaluation parent;
        public ObjectId layerId;
        public IRefImage refImage;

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

        /// <summary>
        /// The picture in an image or video file, captioned with the file's name and fully opaque.
        /// A video's frames come from playback, so its picture stays null.
        /// </summary>
        public CreateImageCommandInfo(string source)
        {
            imageFile = source;
            caption = Path.GetFileNameWithoutExtension(source);
            isVideo = RefImageHelper.IsSourceVideo(source);
            image = isVideo ? null : File.ReadAllBytes(source);
            transparency = 1f;
        }

        /// <summary>
        /// No texture has been made yet, so there is nothing to size or draw.
        /// </summary>
        public bool IsEmpty => texture == null;

        /// <summary>
        /// The texture's size in pixels; 0 while there is none.
        /// </summary>
        public int TextureWidth => texture == null ? 0 : texture.Width;

        public int TextureHeight => texture == null ? 0 : texture.Height;

        public override void ClearWrapData()
        {
            wrapData = null;
        }

        public override void DisposeGraphics()
        {
            if (texture != null)
            {
                texture.Dispose();
                texture = null;
            }
        }

        /// <summary>
        /// After the image is placed: its texture, placement and wrap are let go.
        /// </summary>
        public void Clear()
        {
            DisposeGraphics();
            ClearWrapData();
            points = null;
        }

        /// <summary>
        /// Wraps the image, at its current width and height, on the face centred at the face
        /// parameter; false when the face cannot take it.
        /// </summary>
        public bool UpdateWrapData(INominalFace face, ParamUV center, double flipUScale, double flipVScale)
        {
            wrapData = GetWrapData(face, center, width, height, flipUScale, flipVScale);
            return wrapData != null;
        }

        /// <summary>
        /// The wrap of an image of the given size on a face, centred at a face parameter. As
        /// RefImageWrapData.Update keeps them: the origin is the parameter times the face's
        /// arc-length factor, the scale is the face box span over the image size (its sign the
        /// flip), the period is the surface's. Null for a zero size.
        /// </summary>
        public static RefImageWrapData GetWrapData(INominalFace face, ParamUV location, double width, double height, double flipUScale, double flipVScale)
        {
            if (face == null || Accuracy.LengthIsZero(width) || Accuracy.LengthIsZero(height))
            {
                return null;
            }
            IFace modelerFace = face.ModelerFace;
            BoxUV boxUV = modelerFace.BoxUV;
            double factorU = 1.0;
            double factorV = 1.0;
            if (!DefaultModeler.Modeler.TryGetUVFactor(modelerFace, out factorU, out factorV))
            {
                factorU = factorV = 1.0;
            }
            ISurface surface = modelerFace.Surface;
            return new RefImageWrapData(face, boxUV,
                new ParamUV(location.U * factorU, location.V * factorV),
                new ParamUV(flipUScale * boxUV.IntervalU.Span / width, flipVScale * boxUV.IntervalV.Span / height),
                new ParamUV(factorU, factorV),
                new ParamUV(surface.ParameterizationU.Period, surface.ParameterizationV.Period));
        }

        private static double Distance(Point3DTextured a, Point3DTextured b)
        {
            double dx = b.X - a.X, dy = b.Y - a.Y, dz = b.Z - a.Z;
            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }
    }
}
