using System;
using Matrix = OblaLio.Api.V13.Geometry.Matrix;

namespace OblaLio.Api.V13.Modeler
{
    /// <summary>
    /// A body with the placement it is rendered at (Body.GetHiddenLineImage); the body itself is not
    /// transformed.
    /// </summary>
    [Serializable]
    public class TransformedBody
    {
        public TransformedBody(Body body, Matrix transform)
        {
            // The body must not be null; the transform is not checked.
            Argument.ObjectIsNotNull("body", body);
            Body = body;
            Transform = transform;
        }

        public Body Body { get; private set; }

        public Matrix Transform { get; private set; }
    }
}
