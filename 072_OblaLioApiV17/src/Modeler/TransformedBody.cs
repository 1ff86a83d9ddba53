/*
 * Pairs a body with a transform matrix. The body must not be null, the transform is stored without
 * any check, and neither can change after construction.
 */
using System;
using OblaLio.Api.V17.Geometry;

namespace OblaLio.Api.V17.Modeler
{
    [Serializable]
    public class TransformedBody
    {
        public TransformedBody(Body body, Matrix transform)
        {
            Argument.ObjectIsNotNull("body", body);
            Body = body;
            Transform = transform;
        }

        public Body Body { get; private set; }

        public Matrix Transform { get; private set; }
    }
}
