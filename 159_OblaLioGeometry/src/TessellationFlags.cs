namespace OblaLio.Geometry
{
    /// <summary>
    /// Named tessellation quality levels, passed where <see cref="TessellationInfo"/> takes a level.
    /// </summary>
    public static class TessellationFlags
    {
        /// <summary>
        /// The level an unset quality takes.
        /// </summary>
        public const int Normal = TessellationInfo.DefaultTessellationQuality;
    }
}
