/*
 * Lists the workpiece shapes Box, Cylinder and Sphere, used by the workpiece body aspect.
 */
namespace OblaLio
{
    public enum WorkpieceType
    {
        Box,
        Cylinder,
        Sphere
    }
}
