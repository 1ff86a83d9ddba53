namespace Melmedex.Common.Interop.agmTypes
{
    /// <summary>
    /// Face extension types
    /// </summary>
    public enum ansFaceExtType
    {
        /// <summary>
        /// Zero, the default, extends the face naturally.
        /// </summary>
        ANS_FACE_EXT_NATURAL = 0,
        ANS_FACE_EXT_VECTOR = 1,
    }
}
