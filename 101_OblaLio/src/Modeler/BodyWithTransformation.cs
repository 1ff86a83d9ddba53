using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    /// <summary>
    /// A body placed in a scene by a transformation. Creating wires for the scene fills
    /// <see cref="WireRendering"/>.
    /// </summary>
    public class BodyWithTransformation
    {
        public BodyWithTransformation(ISolidBody body)
            : this(body, Matrix.Identity)
        {
        }

        public BodyWithTransformation(ISolidBody body, Matrix transformation)
        {
            Body = body;
            Transformation = transformation;
        }

        public ISolidBody Body { get; }

        public Matrix Transformation { get; }

        /// <summary>
        /// The wires created for the body, or null until they are created.
        /// </summary>
        public virtual IWireRendering WireRendering { get; set; }
    }
}
