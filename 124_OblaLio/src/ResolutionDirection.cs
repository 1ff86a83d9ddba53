namespace OblaLio
{
    /// <summary>
    /// Same is the zero default.
    /// </summary>
    public enum ResolutionDirection
    {
        Same,
        Opposite,

        /// <summary>
        /// The derived-geometry spelling of Same: the side along the normal (axis cross plane
        /// normal), as against Opposite.
        /// </summary>
        Normal = Same
    }
}
