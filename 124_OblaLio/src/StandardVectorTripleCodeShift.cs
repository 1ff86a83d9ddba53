/*
 * Bit shifts of the three slots in StandardVectorTripleCode, three bits apart: 0, 3 and 6.
 */
namespace OblaLio
{
    public enum StandardVectorTripleCodeShift
    {
        Primary     = 0,
        Secondary   = 3,
        Tertiary    = 6
    }
}
