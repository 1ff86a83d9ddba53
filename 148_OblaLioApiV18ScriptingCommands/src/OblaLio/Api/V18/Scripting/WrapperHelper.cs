namespace OblaLio.Api.V18.Scripting
{
    /// <summary>
    /// Gives the program's own object behind a V18 wrapper, as V17's WrapperHelper is written.
    /// </summary>
    public static class WrapperHelper
    {
        /// <summary>
        /// Null and wrappers of another kind give null.
        /// </summary>
        public static OblaLio.IEvaluation RemoveWrapper(this OblaLio.Api.V18.IDocObject subject)
        {
            if (subject is OblaLio.Api.V18.DocObject)
            {
                return OblaLio.Api.V18.DocObject.Unwrap("objects", subject as OblaLio.Api.V18.DocObject);
            }
            if (subject is OblaLio.Api.V18.DocObjectGeneral)
            {
                return OblaLio.Api.V18.DocObjectGeneral.Unwrap("objects", subject);
            }

            return null;
        }

        public static OblaLio.Geometry.IPlane RemoveWrapper(this OblaLio.Api.V18.Geometry.Plane plane)
        {
            return OblaLio.Api.V18.Geometry.Plane.Unwrap("plane", plane);
        }

        public static OblaLio.Geometry.Point3D RemoveWrapper(this OblaLio.Api.V18.Geometry.Point point)
        {
            return OblaLio.Api.V18.Geometry.Point.Unwrap("point", point);
        }

        public static OblaLio.Geometry.Direction RemoveWrapper(this OblaLio.Api.V18.Geometry.Direction direction)
        {
            return OblaLio.Api.V18.Geometry.Direction.Unwrap("direction", direction);
        }
    }
}
