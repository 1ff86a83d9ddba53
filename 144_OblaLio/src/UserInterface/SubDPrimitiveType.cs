namespace OblaLio.UserInterface
{
    /// <summary>
    /// Subd Primitive type.
    /// </summary>
    public enum SubDPrimitiveType
    {
        /// <summary>
        /// The SubD primitive kinds.
        /// </summary>
        Cube,
        Pyramid,
        Torus
    }
}
