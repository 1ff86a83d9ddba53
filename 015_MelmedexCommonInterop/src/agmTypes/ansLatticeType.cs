/*
 * Lattice arrangement: 0 rectangular, which is the default, or 1 hexagonal.
 */
using System;

namespace Melmedex.Common.Interop.agmTypes
{
    /// <summary>
    /// Array types.      
    /// </summary>
    public enum ansLatticeType
    {
        ANS_LATTICE_RECTANGULAR = 0,
        ANS_LATTICE_HEXAGONAL = 1
    }
}
