/*
 * Three insert methods, numbered 0 to 2: by selection, components or coordinates.
 */
namespace Melmedex.Common.Interop.agmTypes
{
    /// <summary>
    /// Insert methods
    /// </summary>
    public enum ansDefinitionType
    {
        ANS_DEF_SELECTION = 0,
        ANS_DEF_COMPONENTS = 1,
        ANS_DEF_COORDINATES = 2,
    }
}
