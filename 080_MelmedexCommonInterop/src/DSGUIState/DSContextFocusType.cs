/*
 * Defines four context-focus values numbered 1 to 4; none is zero, so a default-initialized
 * variable holds no named member.
 */
namespace Melmedex.Common.Interop.DSGUIState
{
    public enum DSContextFocusType
    {
        DS_OUTLINE_ONLY = 1,
        DS_GRAPHICS_ONLY = 2,
        DS_ALL = 3,
        DS_SEQUENCER_ONLY = 4,
    }
}
