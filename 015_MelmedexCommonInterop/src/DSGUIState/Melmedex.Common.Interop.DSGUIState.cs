/*
 * Names fixed focus values; DS_ALL's 3 equals 1 | 2, without a Flags attribute.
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
