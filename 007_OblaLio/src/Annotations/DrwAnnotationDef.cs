using OblaLio.Xml.Serialization;

namespace OblaLio.Annotations
{
    /// <summary>
    /// Attachment options for constrained dimensions. Orthogonal qualifiers are
    ///   embedded in options. Vertical - orthogonal to horizontal, aligned- parallel
    ///   to direction of dimension, aligned vertical = parallel to projection of normal
    /// </summary>
    public enum AttachmentDirection
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,

        /// <summary>
        /// Parallel to direction
        /// </summary>
        Parallel,

        /// <summary>
        /// Normal to direction
        /// </summary>
        Normal,

        /// <summary>
        /// To the right (the note leader tool's spelling; the next free number)
        /// </summary>
        Right,
    }

    /// <summary>
    /// Attachment direction type
    /// </summary>
    public enum AttachmentDirectionType
    {
        /// <summary>
        /// No attachment direction
        /// </summary>
        None = 0,

        /// <summary>
        /// Normal to curve
        /// </summary>
        Normal,

        /// <summary>
        /// Tangent to curve
        /// </summary>
        Tangent,
    }
}
