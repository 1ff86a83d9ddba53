/*
 * Defines integer codes for kinds of reference probe; a member without an explicit value is one
 * more than the member before it, so the codes have gaps and some are negative.
 */
namespace Melmedex.Common.Interop.WBPostMesh
{
    public enum referenceProbeType
    {
        enumUndefined = 0,
        /// <summary>
        /// Implicitly 1; no member has the value 2.
        /// </summary>
        enumPrrsCmndOnRef,
        enumFsumCmndOnContact = 3,
        /// <summary>
        /// Implicitly 4, and the members after it run up to 11 at enumFsumCmndOnThermalSlice.
        /// </summary>
        enumPrrsCmndOnNode,
        enumFsumCmndOnEtype,
        enumFmagCmndOnRef,
        enumSum251Radiosities,
        enumPrrsCmndOnFEconstraint,
        enumFsumCmndOnMeshConnexion,
        enumFsumCmndOnStructuralSlice,
        enumFsumCmndOnThermalSlice,
        enumFsumCmndOnBeamContact = 33,
        enumFsumCmndOnStructuralRef = 1000,
        enumFsumCmndOnThermalRef = 1001,
        enumFsumCmndOnEmagRef = 1002,
        enumSum151Convections = -1,
        enumSum151Radiations = -2,
        enumSum174Forces = -3,
        enumSumElementEnergies = -22

    }
}
