/*
 * Fatigue loading: zero based 0, fully reversed 1, up to non-proportional 4.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSFatigueLoadType
    {
        DS_ZERO_BASED,
        DS_FULLY_REVERSED,
        DS_SPECIFIED_LOADING_RATIO,
        DS_LOAD_SCALING_HISTORY,
        DS_NON_PROPORTIONAL,        
    }
}
