/*
 * Spray direction given either as 0, an angle, or 1, a vector.
 */
namespace Melmedex.Common.Interop.agmTypes
{
    public enum ansICSectorSprayDirectionOpt
    {
        SPRAY_ANGLE = 0,
        SPRAY_VECTOR = 1,
    }
}
