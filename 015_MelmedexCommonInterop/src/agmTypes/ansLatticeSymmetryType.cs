/*
 * Symmetry options are distinct bits 1, 2, 4, 8, so H combined with D1 gives 5.
 */
namespace Melmedex.Common.Interop.agmTypes
{
    public enum ansLatticeSymmetryType
    {
        ANS_LATTICE_SYMMETRY_H = 1,
        ANS_LATTICE_SYMMETRY_V = 2,
        ANS_LATTICE_SYMMETRY_D1 = 4,
        ANS_LATTICE_SYMMETRY_D2 = 8
    }
}
