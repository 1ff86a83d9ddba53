namespace OblaLio.Api.V23.Scripting.Selection
{
    /// <summary>
    /// The type of geometry.
    /// </summary>
    public enum GeometryType
    {
        /// <summary>
        /// Cone is 0, Cylinder 1 and Plane 2. The surface kinds come first and are followed by the
        /// curve kinds starting at Circle = 5.
        /// </summary>
        Cone,
        Cylinder,
        Plane,
        /// <summary>
        /// Find toroidal faces.
        /// </summary>
        Torus,
        /// <summary>
        /// Find spherical faces.
        /// </summary>
        Sphere,
        /// <summary>
        /// Find circle curves.
        /// </summary>
        Circle,
        /// <summary>
        /// Find ellipse curves.
        /// </summary>
        Ellipse,
        /// <summary>
        /// Find helical curves.
        /// </summary>
        Helix,
        /// <summary>
        /// Find straight line curves.
        /// </summary>
        Line,
        /// <summary>
        /// Find all other types of curves.
        /// </summary>
        Curve,
    }
}
