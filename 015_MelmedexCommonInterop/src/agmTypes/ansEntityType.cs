namespace Melmedex.Common.Interop.agmTypes
{
    /// <summary>
    /// Entity type for feature tool methods
    /// </summary>
    public enum ansEntityType
    {
        /// <summary>
        /// Zero, the default, is the point entity.
        /// </summary>
        ANS_TOOL_POINT = 0,
        ANS_TOOL_EDGE = 1,
        ANS_TOOL_FACE = 2,
        ANS_TOOL_BODY = 3,
    }
}
