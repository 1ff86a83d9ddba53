using System;
using Geometry = OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Modeler
{
    [Serializable]
    public class TransformedBody
    {
        public TransformedBody(Body body, Geometry.Matrix transform)
        {
            // The body must not be null; the transform is not checked.
            Argument.ObjectIsNotNull("body", body);
            Body = body;
            Transform = transform;
        }

        public Body Body
        {
            get;
            private set;
        }

        public Geometry.Matrix Transform
        {
            get;
            private set;
        }
    }
}
