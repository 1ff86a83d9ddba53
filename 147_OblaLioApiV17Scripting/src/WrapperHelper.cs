namespace OblaLio.Api.V17.Scripting
{
    /// <summary>
    /// Gives the program's own object behind a V17 wrapper, as V16's WrapperHelper is written.
    /// </summary>
    public static class WrapperHelper
    {
        /// <summary>
        /// Null and wrappers of another kind give null.
        /// </summary>
        public static OblaLio.IEvaluation RemoveWrapper(this OblaLio.Api.V17.IDocObject subject)
        {
            if (subject is OblaLio.Api.V17.DocObject)
            {
                return OblaLio.Api.V17.DocObject.Unwrap("objects", subject as OblaLio.Api.V17.DocObject);
            }
            if (subject is OblaLio.Api.V17.DocObjectGeneral)
            {
                return OblaLio.Api.V17.DocObjectGeneral.Unwrap("objects", subject);
            }

            return null;
        }

        public static OblaLio.Geometry.IPlane RemoveWrapper(this OblaLio.Api.V17.Geometry.Plane plane)
        {
            return OblaLio.Api.V17.Geometry.Plane.Unwrap("plane", plane);
        }

        public static OblaLio.Geometry.Point3D RemoveWrapper(this OblaLio.Api.V17.Geometry.Point point)
        {
            return OblaLio.Api.V17.Geometry.Point.Unwrap("point", point);
        }

        public static OblaLio.Geometry.Direction RemoveWrapper(this OblaLio.Api.V17.Geometry.Direction direction)
        {
            return OblaLio.Api.V17.Geometry.Direction.Unwrap("direction", direction);
        }

        public static OblaLio.Geometry.Matrix RemoveWrapper(this OblaLio.Api.V17.Geometry.Matrix matrix)
        {
            return OblaLio.Api.V17.Geometry.Matrix.Unwrap("matrix", matrix);
        }

        /// <summary>
        /// The V17 wrappers of the program's objects, in order (DocObjectGeneral.Wrap: null gives null).
        /// </summary>
        public static System.Collections.Generic.ICollection<OblaLio.Api.V17.IDocObject> Wrap(this System.Collections.Generic.ICollection<OblaLio.IEvaluation> evaluations)
        {
            return OblaLio.Api.V17.DocObjectGeneral.Wrap(evaluations);
        }

        /// <summary>
        /// The selection code's spelling of <see cref="Wrap(System.Collections.Generic.ICollection{OblaLio.IEvaluation})"/>.
        /// </summary>
        public static System.Collections.Generic.ICollection<OblaLio.Api.V17.IDocObject> CreateWrapper(this System.Collections.Generic.ICollection<OblaLio.IEvaluation> evaluations)
        {
            return Wrap(evaluations);
        }

        /// <summary>
        /// The V17 wrapper of a face, the other way from RemoveWrapper.
        /// </summary>
        public static OblaLio.Api.V17.IDesignFace Wrap(this OblaLio.INominalFace face)
        {
            return OblaLio.Api.V17.DesignFaceGeneral.Wrap(face);
        }
    }
}
