/*
 * Distributed mass given as total mass (0) or per unit area (1).
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSDistributedMassInputType
    {
        kDistributedMassInputTotalMass,
        kDistributedMassInputMassPerUnitArea
    }
}
