/*
 * Pitch values sit below 0x10 and families at multiples of 0x10, so one of each can be ORed:
 * FixedPitch|FamilyModern gives 0x31.
 */
namespace DxWrapper
{
    namespace Direct3D
    {
        public enum PitchAndFamily
        {
            FamilyDoNotCare = 0,
            /// <summary>
            /// Shares zero with FamilyDoNotCare, so the two compare equal.
            /// </summary>
            DefaultPitch = 0,
            FixedPitch = 1,
            VariablePitch = 2,
            MonoFont = 8,

            FamilyRoman = 0x10,
            FamilySwiss = 0x20,
            FamilyModern = 0x30,
            FamilyScript = 0x40,
            FamilyDecorative = 0x50,
        }
    }
}
