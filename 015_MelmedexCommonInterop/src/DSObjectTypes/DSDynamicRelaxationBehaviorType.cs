/*
 * Dynamic relaxation phases: 0 normal only, 1 relaxation only, 2 both.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSDynamicRelaxationBehaviorType
    {
        kDynNormalPhaseOnly = 0,
        kDynDynamicRelaxationPhaseOnly,
        kDynBoth
    }
}
