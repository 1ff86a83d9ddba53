/*
 * Lattice axis X, Y or Z as 1 to 3; the default 0 matches none.
 */
namespace Melmedex.Common.Interop.agmTypes
{
    /// <summary>
    /// Lattice arrangements types.      
    /// </summary>
    public enum ansLatticeAxisOrientation
    {
        ANS_LATTICE_AXIS_ORIENTATION_X = 1,
        ANS_LATTICE_AXIS_ORIENTATION_Y = 2,
        ANS_LATTICE_AXIS_ORIENTATION_Z = 3
    }
}
