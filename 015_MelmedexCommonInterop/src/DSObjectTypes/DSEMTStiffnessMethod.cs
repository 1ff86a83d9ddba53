/*
 * EMT stiffness method: none 0, program controlled 1, full 2, augmented 3.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSEMTStiffnessMethod
    {
        kEMTStiffnessMethodNone = 0,
        kEMTStiffnessMethodProgramControlled,
        kEMTStiffnessMethodFull,
        kEMTStiffnessMethodAugmented
    }
}
