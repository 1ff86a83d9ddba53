namespace Melmedex.Common.Interop.agmTypes
{
    /// <summary>
    /// Face classification type.
    /// </summary>
    public enum ansFaceClassification
    {
        /// <summary>
        /// Unknown is -1, so a default-initialised value reads as dangling (0), not as unknown.
        /// </summary>
        ANS_FACE_CLASSIFICATION_UNKNOWN = -1,
        ANS_FACE_CLASSIFICATION_DANGLING = 0,    // dangling face.
        ANS_FACE_CLASSIFICATION_BOUNDARY = 1,    // on the "boundary" of body, not dangling.
        ANS_FACE_CLASSIFICATION_INTERNAL = 2     // internal.
    }
}
