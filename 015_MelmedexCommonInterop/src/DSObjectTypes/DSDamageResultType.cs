/*
 * Damage result kinds: Mullins at 0 and 1, PFC at 2 to 6, PDMG at 7 to 13.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSDamageResultType
    {
        kMullinsDamageVariable = 0,
        kMullinsMaximumPreviousStrainEnergy,
        kPFCMaxFailureCriteria,
        kPFCFiberTensileFailureCriterion,
        kPFCFiberCompressiveFailureCriterion,
        kPFCMatrixTensileFailureCriterion,
        kPFCMatrixCompressiveFailureCriterion,
        /// <summary>
        /// Implicit numbering continues from 6, so inserting a member above shifts every later
        /// value.
        /// </summary>
        kPDMGDamageStatus,
        kPDMGFiberTensileDamageVariable,
        kPDMGFiberCompressiveDamageVariable,
        kPDMGMatrixTensileDamageVariable,
        kPDMGMatrixCompressiveDamageVariable,
        kPDMGShearDamageVariable,
        kPDMGEnergyDissipatedPerUnitVolume,
    }
}
