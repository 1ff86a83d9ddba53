/*
 * Snap render modes: full, or major or minor intersection.
 */
namespace OblaLio.UserInterface.Snap
{
    public enum RenderMode
    {
        Full,
        IntersectionMajor,
        IntersectionMinor
    }
}
