/*
 * Lock values MCAD, ECAD or NONE; an unset LockType defaults to MCAD.
 */
namespace Idf.Reader
{
    public enum LockType
    {
        MCAD,
        ECAD,
        NONE
    }
}
