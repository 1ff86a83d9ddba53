/*
 * Fatigue inputs: four local kinds at 0 to 3, two nominal kinds at 4 and 5.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSFatigueInputType
    {
        kFatInTypeLocalLinear,
        kFatInTypeLocalNeuber,
        kFatInTypeLocalEsed,
        kFatInTypeLocalPlastic,
        kFatInTypeNominalNeuber,
        kFatInTypeNominalEsed
    }
}
