namespace OblaLio.Commands.ScriptObject.V1
{
    /// <summary>
    /// Settings of the connection keys a recorded command info makes for the faces and edges it
    /// tracks. The script context sets UseShapeless while it captures the items of an API replace
    /// and gives the caller's setting back afterwards.
    /// </summary>
    public static class ReplayConnectionKeyFactory
    {
        /// <summary>
        /// True while the keys made leave out the shape of the face or edge they name.
        /// </summary>
        public static bool UseShapeless { get; set; }
    }
}
