/*
 * Six geometry kinds, Edge through DatumPlane, with default values 0 to 5.
 */
namespace OblaLio.UserInterface
{
    public enum ReplayBlockResultSelectionType
    {
        Edge,
        Face,
        Body,
        DatumLine,
        DatumPoint,
        DatumPlane
    }
}
