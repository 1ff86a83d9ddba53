namespace OblaLio.Api.V22.Unsupported
{
    /// <summary>
    /// Unsupported matrix methods, as V19's and V23's (through V23's).
    /// </summary>
    public static class MatrixMethods
    {
        /// <summary>
        /// The mirror transformation in the plane.
        /// </summary>
        public static Geometry.Matrix GetMirror(Geometry.Plane mirrorPlane)
        {
            if (mirrorPlane == null)
                throw new System.ArgumentNullException("mirrorPlane");
            return new Geometry.Matrix(V23.Unsupported.MatrixMethods.GetMirror(mirrorPlane.Inner));
        }
    }
}
