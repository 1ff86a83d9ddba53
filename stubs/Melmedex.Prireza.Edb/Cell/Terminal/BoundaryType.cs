// Stand-in for the electronics layout database library's BoundaryType: the boundaries a terminal is given.
namespace Melmedex.Prireza.Edb.Cell.Terminal
{
    public enum BoundaryType
    {
        PortBoundary,
        PecBoundary,
    }
}
