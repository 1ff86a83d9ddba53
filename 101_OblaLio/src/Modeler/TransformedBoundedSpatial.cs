using OblaLio.Geometry;


namespace OblaLio.Modeler
{
    /// <summary>
    /// Class that holds a bounded spatial object and a transformation.
    /// </summary>
    public class TransformedBoundedSpatial : IBoundedSpatialWithExtremePointsAndSpan
    {
        #region Data
        /// <summary>
        /// Fixed at construction, so the cached inverse never goes stale.
        /// </summary>
        private readonly Matrix trans;
        private readonly IBoundedSpatial original;
        private Matrix inverseTrans;
        #endregion

        #region Construction
        /// <summary>
        /// Wraps <paramref name="original"/> placed by <paramref name="trans"/>.
        /// </summary>
        public TransformedBoundedSpatial(IBoundedSpatial original, Matrix trans)
        {
            this.original = original;
            this.trans = trans;
        }

        /// <summary>
        /// Gets transform of Original
        /// </summary>
        public Matrix Trans { get => trans; }
        /// <summary>
        /// The inverse is computed on first use and cached, so a wrapper used only for bounding
        /// boxes never pays for inversion.
        /// </summary>
        private Matrix InverseTrans { get => inverseTrans ?? (inverseTrans = trans.Inverse); }
        /// <summary>
        /// Gets object to be transformed
        /// </summary>
        public IBoundedSpatial Original { get => original; }

        #endregion

        /// <summary>
        /// Gets Bounding box around this object with optional transformation parameter
        /// </summary>
        public Box GetBoundingBox(Matrix transf)
        {
            // Order matters: trans places the object first, then the caller's transf is applied on
            // top.
            Matrix combined = transf * trans;
            return original.GetBoundingBox(combined);
        }

        /// <summary>
        /// Projects point on the transformed object
        /// </summary>
        public Point3D ProjectPoint(Point3D point)
        {
            // The world point goes into the object's frame, is projected there, then comes back
            // through trans; skipping the last step would return a local-frame point.
            return trans * original.ProjectPoint(InverseTrans * point);
        }

        /// <summary>
        /// Determines if the transformed object contains a point
        /// </summary>
        public bool ContainsPoint(Point3D point)
        {
            return original.ContainsPoint(InverseTrans * point);
        }

        /// <summary>
        /// Determines extreme point based upon 3 direction parameters
        /// </summary>
        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            return TryGetExtremePoint(dir1, dir2, dir3, ModelerBehavior.DefaultWith3DProjection, out extremePoint);
        }

        /// <summary>
        /// Determines extreme point based upon 3 direction parameters with optional modeler behaviour flags
        /// </summary>
        /// <param name="dir1">First direction</param>
        /// <param name="dir2">Second direction</param>
        /// <param name="dir3">Third direction</param>
        /// <param name="modelerBehavior">Modeler behaviour flags</param>
        /// <param name="extremePoint">Extrem point that is dervived</param>
        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
        {
            // The cast assumes the wrapped object also implements IHasExtremePoints; any other
            // IBoundedSpatial throws InvalidCastException here rather than returning false.
            return BoundedSpatialHelper.TryGetTransformedExtremePoint((IHasExtremePoints)original, trans, InverseTrans, dir1, dir2, dir3, modelerBehavior, out extremePoint);
        }
    }
}
