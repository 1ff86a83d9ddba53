namespace OblaLio.Api.V16
{
    /// <summary>
    /// Defines methods of projection, as V19's: the projections of the standard views.
    /// </summary>
    public static class ViewProjection
    {
        private const double root2 = 1.4142135623730951;
        private const double root3 = 1.7320508075688772;
        private const double root6 = 2.449489742783178;

        /// <summary>
        /// Inverts the mapping of a frame at the origin, so world coordinates are taken into the view's
        /// axes.
        /// </summary>
        private static Geometry.Matrix CreateProjection(OblaLio.Geometry.Direction dirX, OblaLio.Geometry.Direction dirY)
        {
            return Geometry.Matrix.Wrap(OblaLio.Geometry.Matrix.CreateTransformToFrame(OblaLio.Geometry.Point3D.Origin, dirX, dirY).Inverse);
        }

        /// <summary>
        /// An orthographic top view projection.
        /// </summary>
        public static readonly Geometry.Matrix Top = CreateProjection(OblaLio.Geometry.Direction.DirX, OblaLio.Geometry.Direction.DirY);

        /// <summary>
        /// An orthographic bottom view projection.
        /// </summary>
        public static readonly Geometry.Matrix Bottom = CreateProjection(OblaLio.Geometry.Direction.DirX, -OblaLio.Geometry.Direction.DirY);

        /// <summary>
        /// An orthographic front view projection.
        /// </summary>
        public static readonly Geometry.Matrix Front = CreateProjection(OblaLio.Geometry.Direction.DirX, OblaLio.Geometry.Direction.DirZ);

        /// <summary>
        /// An orthographic back view projection.
        /// </summary>
        public static readonly Geometry.Matrix Back = CreateProjection(-OblaLio.Geometry.Direction.DirX, OblaLio.Geometry.Direction.DirZ);

        /// <summary>
        /// An orthographic left view projection.
        /// </summary>
        public static readonly Geometry.Matrix Left = CreateProjection(-OblaLio.Geometry.Direction.DirY, OblaLio.Geometry.Direction.DirZ);

        /// <summary>
        /// An orthographic right view projection.
        /// </summary>
        public static readonly Geometry.Matrix Right = CreateProjection(OblaLio.Geometry.Direction.DirY, OblaLio.Geometry.Direction.DirZ);

        /// <summary>
        /// A trimetric view projection.
        /// </summary>
        public static readonly Geometry.Matrix Trimetric = Geometry.Matrix.Wrap(OblaLio.Geometry.Matrix.CreateRotation(new OblaLio.Geometry.Direction(root3 / 2, -1.0 / 4.0, root3 / 4), new OblaLio.Geometry.Direction(0.5, root3 / 4, -3.0 / 4)));

        /// <summary>
        /// An isometric view projection.
        /// </summary>
        public static readonly Geometry.Matrix Isometric = Geometry.Matrix.Wrap(OblaLio.Geometry.Matrix.CreateRotation(new OblaLio.Geometry.Direction(1 / root2, -1 / root6, 1 / root3), new OblaLio.Geometry.Direction(1 / root2, 1 / root6, -1 / root3)));
    }
}
