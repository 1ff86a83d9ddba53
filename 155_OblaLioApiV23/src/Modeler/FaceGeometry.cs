using OblaLio.Api.V23.Geometry;
using OblaLio.Geometry;

namespace OblaLio.Api.V23.Modeler
{
    /// <summary>
    /// Describes a pair of surface and reversed flag.
    /// </summary>
    [System.Serializable]
    public struct FaceGeometry
    {
        /// <summary>
        /// The surface.
        /// </summary>
        public global::OblaLio.Api.V23.Geometry.Surface Surface { get; set; }

        /// <summary>
        /// The is reversed flag. True indicates this is opposite to the natural
        /// direction of the surface.
        /// </summary>
        public bool IsReversed { get; set; }

        /// <summary>
        /// Initializes a new instance. Only for internal use.
        /// </summary>
        /// <param name="surface">The surface.</param>
        /// <param name="reversed">True if isReversed.</param>
        public FaceGeometry(global::OblaLio.Api.V23.Geometry.Surface surface, bool reversed)
        {
            // Assigning this first sets every field before the auto-property setters run, as a
            // struct constructor must before it uses members.
            this = new FaceGeometry();
            this.Surface = surface;
            this.IsReversed = reversed;
        }
    }
}
